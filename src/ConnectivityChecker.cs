 public static class ConnectivityChecker
{
      /// <summary>
      /// Returns 0 when a response arrives within five seconds and 1 on any failure, including HTTP
      /// error statuses.
      /// </summary>
      public static int CheckInternetConnection()
      {
          // Tenta conectar em um site confiável para verificar a internet
          var request = System.Net.WebRequest.Create("http://www.google.com");
          request.Timeout = 5000;
          try
          {
              using (var response = request.GetResponse())
              {
                  return 0;  // Conectado
              }
          }
          catch
          {
              return 1;  // Não conectado

          }
      }
}
