/*
 * Builds a Portuguese greeting line from the local clock: a greeting chosen by hour, then the
 * time, then the weekday and date.
 */
using System;

  public static class GreetingProvider

    {       // Retorna texto de Saudência e data do dia, var_SaudaAtualizada

        public static string GetGreeting()
        {
            string cumprimento;
            DateTime agora = DateTime.Now;
            // Hour 11 gives Bom Dia, hours 12 to 17 give Boa Tarde, and 18 or later gives Boa
            // Noite.
            if (agora.Hour < 12) { cumprimento = "Bom Dia"; }
            else if (agora.Hour < 18) { cumprimento = "Boa Tarde"; }
            else { cumprimento = "Boa Noite"; }

            string hora = agora.ToString("HH:mm:ss", new System.Globalization.CultureInfo("pt-BR"));

            // Uses the current culture for the weekday name, unlike the pt-BR time above.
            string data = agora.ToString("dddd, dd/MM/yyyy");
             string var_saudAtualizada = cumprimento + " - " + hora + " - " + data + " - JOANA PEREIRA";


            return var_saudAtualizada;
        }
}
