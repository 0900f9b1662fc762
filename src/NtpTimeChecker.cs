/*
 * Asks public NTP servers how far the local clock is off. It shuts the WPF application down when
 * the corrected date differs from the local date.
 */
using GuerrillaNtp;
using System;
using System.Windows;

public sealed class NtpTimeChecker
{

    public NtpTimeChecker()
    {
    }

    public static TimeSpan GetNtpOffset()
    {

        var urls = new[] { "time.windows.com", "time.nist.gov", "a.ntp.br", "time.google.com" };
        // Servers are tried in order and the first answer wins. A failure or a 5-second timeout
        // moves on to the next server.
        foreach (var url in urls)
        {
            try
            {

                using (var ntpClient = new NtpClient(url, 123))
                {
                    ntpClient.Timeout = TimeSpan.FromSeconds(5);
                    var ntpData = ntpClient.Query();
                    return ntpData.CorrectionOffset;
                }
            }

            catch (Exception ) { }
        }
        // All servers failed, and a zero offset makes CheckExpiration pass.
        return TimeSpan.Zero;

    }

    public static void CheckExpiration()
    {
        // ----------------------------------------
        // Verificação de data com base no relógio da internet
        // ----------------------------------------
        TimeSpan diferencaRelogio = GetNtpOffset();

        DateTime dataInternet = DateTime.Now + diferencaRelogio;
        // Only the calendar day is compared. At 23:50 local with a +15 minute offset, the
        // corrected date is the next day, so the app closes.
        if (dataInternet.Date != DateTime.Now.Date)
        {
            MessageBox.Show("Fora da licença !" + Environment.NewLine + "Acerte data e hora para executar o aplicativo.", "Frase Fácil", MessageBoxButton.OK, MessageBoxImage.Information);
            Application.Current.Shutdown();
            return;
        }
    }
 }
