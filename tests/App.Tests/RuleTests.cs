/*
 * Exercises the CNPJ rule, the time-of-day greeting, mail failure reporting and the internet
 * check. The mail tests aim AppSettings2 at a loopback port with no listener, so every send fails
 * at once. The internet check goes through a local fake HTTP proxy.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

public class RuleTests
{
    [Fact]
    public void CnpjRule()
    {
        // Only this number is valid. Changing its last digit, dropping one digit (13 characters)
        // or putting a letter in it must each be rejected.
        Assert.True(CnpjValidator.IsValidCnpj("11222333000181"));
        Assert.False(CnpjValidator.IsValidCnpj("11222333000182"));
        Assert.False(CnpjValidator.IsValidCnpj("1122233300018"));
        Assert.False(CnpjValidator.IsValidCnpj("1122233300a181"));
    }

    [Fact]
    public void GreetingOpensWithTheGreetingForTheCurrentHour()
    {
        string greeting = GreetingProvider.GetGreeting();
        int hour = DateTime.Now.Hour;
        // Hours 0–11 expect "Bom Dia", 12–17 "Boa Tarde" and 18–23 "Boa Noite". For example, hour
        // 12 fails the first test and passes the second, so it gives "Boa Tarde".
        Assert.StartsWith(hour < 12 ? "Bom Dia" : hour < 18 ? "Boa Tarde" : "Boa Noite", greeting);
    }

    static void PointMailAtAClosedPort()
    {
        // Port 0 has the system choose a free port. Stopping the listener after reading the port
        // leaves a loopback port that refuses connections.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        AppSettings2.SmtpPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        AppSettings2.SmtpHost = "127.0.0.1";
        AppSettings2.SenderEmail = "sender@example.com";
        AppSettings2.AdminEmail = "admin@example.com";
    }

    [Fact]
    public void RegistrationMailThatCannotBeSentSetsLastError()
    {
        PointMailAtAClosedPort();
        // The assertions come right after construction, so the constructor itself makes the send
        // attempt and records its outcome.
        MailSender mail = new MailSender("11222333000181", "Empresa Ltda", "Empresa", "Rua", "10", "Centro", "Cidade", "SP", "01000-000", "(11) 99999-0000", "contato@empresa.com.br", 123, "board");
        Assert.Equal(StringTable.jv(1120518675), mail.LastError);
        Assert.NotEqual(string.Empty, mail.LastResult);
        Assert.DoesNotContain(StringTable.jv(1120519619), mail.LastResult);
    }

    [Fact]
    public void MessageToAnEmptyRecipientGivesTheFailureStatus()
    {
        PointMailAtAClosedPort();
        AppSettings2.RecipientEmail = string.Empty;
        // This constructor overload mails RecipientEmail, cleared just above.
        MailSender mail = new MailSender("not authorised");
        Assert.Equal(StringTable.jv(1120519891), mail.LastResult);
    }

    [Fact]
    public void InternetCheckGivesZeroWhenAnsweredAndOneWhenNot()
    {
        IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // Plays an HTTP proxy that answers every request with an empty 200. It is a background
        // thread so it cannot keep the test process alive.
        new Thread(() =>
        {
            try
            {
                while (true)
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        System.IO.StreamReader reader = new System.IO.StreamReader(stream);
                        // Reads the request headers up to the blank line that ends them, before
                        // answering.
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                        byte[] answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                        stream.Write(answer, 0, answer.Length);
                    }
            }
            catch (Exception) { }
        }) { IsBackground = true }.Start();
        try
        {
            // The checker's request goes through the default proxy, so it reaches the loopback
            // listener instead of the internet.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            Assert.Equal(0, ConnectivityChecker.CheckInternetConnection());
            // With the listener stopped, the proxy refuses connections and the check must report
            // 1. Stopping also makes the pending accept throw, which ends the thread's loop.
            listener.Stop();
            Assert.Equal(1, ConnectivityChecker.CheckInternetConnection());
        }
        finally
        {
            listener.Stop();
            // The default proxy is process-wide, so it is put back even when an assertion fails.
            WebRequest.DefaultWebProxy = defaultProxy;
        }
    }
}
