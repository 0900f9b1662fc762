/*
 * Returns 0 when a request to the table URL gets any response within 5000 ms, and 1 on any
 * exception.
 */
using System;
using System.Net;

public static class InternetChecker
{
    public static Int32 CheckInternetAccess()
    {
        Int32 status;
        Uri uri = new Uri(StringTable.jv(1120509238));
        WebRequest request = WebRequest.Create(uri);
        request.Timeout = 5000;

        try { using (request.GetResponse()) status = 0; }
        catch { status = 1; }

        return status;
    }
}
