/*
 * Sends one email over SMTP per object: each constructor builds a client from AppSettings2's host,
 * port and credentials with SSL on, formats a body from its arguments and sends synchronously. The
 * overloads differ in body layout and in which AppSettings2 address receives the mail:
 * RecipientEmail, SupportEmail or AdminEmail. After construction, callers read LastResult, and for
 * the thirteen-argument overload also LastError, to see the outcome; some overloads set neither.
 * Send failures are caught inside, but in every overload except the first, address parsing happens
 * outside the try, so a bad address throws from the constructor.
 */
using System;
using System.Net;
using System.Net.Mail;

public sealed class MailSender
{
    /// <summary>
    /// Holds a table text for success or failure, or the exception message in the thirteen-argument
    /// overload; the three-, four- and seventeen-argument overloads never assign it.
    /// </summary>
    public String LastResult = String.Empty;

    #region MyRegion

    /// <summary>
    /// Assigned only by the thirteen-argument overload, and only when sending throws; every other
    /// overload leaves it empty.
    /// </summary>
    public String LastError = String.Empty;

    #endregion MyRegion

    /// <summary>
    /// From and To are set inside the try here, so an empty or malformed SenderEmail or
    /// RecipientEmail sets the failure text instead of throwing.
    /// </summary>
    public MailSender(String message)
    {
        SmtpClient client = new SmtpClient();
        NetworkCredential credentials = new NetworkCredential();
        MailMessage mail = new MailMessage();

        client.Host = AppSettings2.SmtpHost;
        client.Port = AppSettings2.SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        // Must come before the Credentials assignment: setting UseDefaultCredentials resets
        // Credentials, so reversing the order would leave the client without the configured login.
        client.UseDefaultCredentials = false;
        credentials.UserName = AppSettings2.SmtpUserName;
        credentials.Password = AppSettings2.SmtpPassword;
        client.Credentials = credentials;

        mail.Subject = AppSettings2.MailSubject;
        // The message follows a fixed table prefix with no separator added.
        mail.Body = StringTable.jv(1120519811) + message;

        try
        {
            mail.From = new MailAddress(AppSettings2.SenderEmail);
            mail.To.Add(AppSettings2.RecipientEmail);
            // LastResult gets the success text only after Send returns without throwing.
            client.Send(mail); LastResult = StringTable.jv(1120519849);
        }
        catch { LastResult = StringTable.jv(1120519891); }
    }

    /// <summary>
    /// Sends to RecipientEmail with its own table subject rather than MailSubject; the body puts
    /// senderName between two table strings, followed by the message.
    /// </summary>
    public MailSender(String message, String senderName)
    {
        SmtpClient client = new SmtpClient();
        NetworkCredential credentials = new NetworkCredential();
        MailMessage mail = new MailMessage();

        client.Host = AppSettings2.SmtpHost;
        client.Port = AppSettings2.SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        credentials.UserName = AppSettings2.SmtpUserName;
        credentials.Password = AppSettings2.SmtpPassword;
        client.Credentials = credentials;

        // Outside the try: an invalid SenderEmail or RecipientEmail throws from the constructor,
        // and LastResult stays empty.
        mail.From = new MailAddress(AppSettings2.SenderEmail);
        mail.Subject = StringTable.jv(1120519985);
        mail.Body = StringTable.jv(1120520041) + senderName + StringTable.jv(1120520048) + message;
        mail.To.Add(AppSettings2.RecipientEmail);

        // The failure text is the same entry as in the one-argument overload, but the success text
        // differs.
        try { client.Send(mail); LastResult = StringTable.jv(1120520088); }
        catch { LastResult = StringTable.jv(1120519891); }
    }

    /// <summary>
    /// Sends to SupportEmail with each value after a table label; the outcome isn't recorded, so
    /// LastResult stays empty either way.
    /// </summary>
    public MailSender(String value1, String value2, String value3)
    {
        SmtpClient client = new SmtpClient();
        NetworkCredential credentials = new NetworkCredential();
        MailMessage mail = new MailMessage();

        client.Host = AppSettings2.SmtpHost;
        client.Port = AppSettings2.SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        credentials.UserName = AppSettings2.SmtpUserName;
        credentials.Password = AppSettings2.SmtpPassword;
        client.Credentials = credentials;

        mail.From = new MailAddress(AppSettings2.SenderEmail);
        mail.Subject = AppSettings2.MailSubject;
        mail.Body = StringTable.jv(1120520154) + value1 + StringTable.jv(1120520165) + value2 + StringTable.jv(1120519178) + value3;
        mail.To.Add(AppSettings2.SupportEmail);

        // With the empty catch, a failed send leaves no trace in this object.
        try { client.Send(mail); }
        catch { }
    }

    /// <summary>
    /// Follows the three-argument pattern with four labelled values, also sent to SupportEmail with
    /// no result recorded.
    /// </summary>
    public MailSender(String value1, String value2, String value3, String value4)
    {
        SmtpClient client = new SmtpClient();
        NetworkCredential credentials = new NetworkCredential();
        MailMessage mail = new MailMessage();

        client.Host = AppSettings2.SmtpHost;
        client.Port = AppSettings2.SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        credentials.UserName = AppSettings2.SmtpUserName;
        credentials.Password = AppSettings2.SmtpPassword;
        client.Credentials = credentials;
        mail.From = new MailAddress(AppSettings2.SenderEmail);
        mail.Subject = AppSettings2.MailSubject;
        mail.Body = StringTable.jv(1120519189) + value1 + StringTable.jv(1120519227) + value2 + StringTable.jv(1120520165) + value3 + StringTable.jv(1120519256) + value4;
        mail.To.Add(AppSettings2.SupportEmail);

        try { client.Send(mail); }
        catch { }
    }

    /// <summary>
    /// Sends to SupportEmail and records success or failure in LastResult.
    /// </summary>
    public MailSender(String value1, String value2, String value3, String value4, String value5)
    {
        SmtpClient client = new SmtpClient();
        NetworkCredential credentials = new NetworkCredential();
        MailMessage mail = new MailMessage();

        client.Host = AppSettings2.SmtpHost;
        client.Port = AppSettings2.SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        credentials.UserName = AppSettings2.SmtpUserName;
        credentials.Password = AppSettings2.SmtpPassword;
        client.Credentials = credentials;
        mail.From = new MailAddress(AppSettings2.SenderEmail);
        mail.Subject = AppSettings2.MailSubject;
        // value4 and value5 are joined with nothing between them.
        mail.Body = StringTable.jv(1120519266) + value1 + StringTable.jv(1120519308) + value2 + StringTable.jv(1120519322) + value3 + StringTable.jv(1120519335) + value4 + value5;
        mail.To.Add(AppSettings2.SupportEmail);

        try { client.Send(mail); LastResult = StringTable.jv(1120519373); }
        catch { LastResult = StringTable.jv(1120519402); }
    }

    /// <summary>
    /// Sends to AdminEmail; the values are joined by one repeated table separator, so the body
    /// reads value1, separator, value2 and so on, with no separator at either end.
    /// </summary>
    public MailSender(String value1, String value2, String value3, String value4, String value5, String value6)
    {
        SmtpClient client = new SmtpClient();
        NetworkCredential credentials = new NetworkCredential();
        MailMessage mail = new MailMessage();

        client.Host = AppSettings2.SmtpHost;
        client.Port = AppSettings2.SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        credentials.UserName = AppSettings2.SmtpUserName;
        credentials.Password = AppSettings2.SmtpPassword;
        client.Credentials = credentials;
        mail.From = new MailAddress(AppSettings2.SenderEmail);
        mail.Subject = AppSettings2.MailSubject;
        mail.Body = value1 + StringTable.jv(1120519492) + value2 + StringTable.jv(1120519492) + value3 + StringTable.jv(1120519492) + value4 + StringTable.jv(1120519492) + value5 + StringTable.jv(1120519492) + value6;
        mail.To.Add(AppSettings2.AdminEmail);

        try { client.Send(mail); LastResult = StringTable.jv(1120519373); }
        catch { LastResult = StringTable.jv(1120519402); }
    }

    /// <summary>
    /// Sends to AdminEmail with value1 as the whole body, using success and failure texts shared
    /// with the eight-argument overload.
    /// </summary>
    public MailSender(String value1, String value2, String value3, String value4, String value5, String value6, String value7)
    {
        SmtpClient client = new SmtpClient();
        NetworkCredential credentials = new NetworkCredential();
        MailMessage mail = new MailMessage();

        client.Host = AppSettings2.SmtpHost;
        client.Port = AppSettings2.SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        credentials.UserName = AppSettings2.SmtpUserName;
        credentials.Password = AppSettings2.SmtpPassword;
        client.Credentials = credentials;
        mail.From = new MailAddress(AppSettings2.SenderEmail);
        mail.Subject = AppSettings2.MailSubject;
        mail.Body = value1;
        mail.To.Add(AppSettings2.AdminEmail);

        try { client.Send(mail); LastResult = StringTable.jv(1120519516); }
        catch { LastResult = StringTable.jv(1120519551); }
    }

    /// <summary>
    /// Uses the same separated layout as the six-argument overload and also sends to AdminEmail;
    /// value5 is formatted by DateTime.ToString with the current culture, so its text varies with
    /// machine settings.
    /// </summary>
    public MailSender(String value1, String value2, String value3, String value4, DateTime value5, String value6, String value7, String value8)
    {
        SmtpClient client = new SmtpClient();
        NetworkCredential credentials = new NetworkCredential();
        MailMessage mail = new MailMessage();

        client.Host = AppSettings2.SmtpHost;
        client.Port = AppSettings2.SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        credentials.UserName = AppSettings2.SmtpUserName;
        credentials.Password = AppSettings2.SmtpPassword;
        client.Credentials = credentials;
        mail.From = new MailAddress(AppSettings2.SenderEmail);
        mail.Subject = AppSettings2.MailSubject;
        mail.Body = value1 + StringTable.jv(1120519492) + value2 + StringTable.jv(1120519492) + value3 + StringTable.jv(1120519492) + value4 + StringTable.jv(1120519492) + value5.ToString() + StringTable.jv(1120519492) + value6 + StringTable.jv(1120519492) + value7 + StringTable.jv(1120519492) + value8;
        mail.To.Add(AppSettings2.AdminEmail);

        try { client.Send(mail); LastResult = StringTable.jv(1120519516); }
        catch { LastResult = StringTable.jv(1120519551); }
    }

    /// <summary>
    /// Sends thirteen separated values to AdminEmail; value12 is an int rendered with ToString.
    /// </summary>
    public MailSender(String value1, String value2, String value3, String value4, String value5, String value6, String value7,
    String value8, String value9, String value10, String value11, int value12, String value13)
    {
        SmtpClient client = new SmtpClient();
        NetworkCredential credentials = new NetworkCredential();
        MailMessage mail = new MailMessage();

        client.Host = AppSettings2.SmtpHost;
        client.Port = AppSettings2.SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        credentials.UserName = AppSettings2.SmtpUserName;
        credentials.Password = AppSettings2.SmtpPassword;
        client.Credentials = credentials;
        mail.From = new MailAddress(AppSettings2.SenderEmail);
        mail.Subject = AppSettings2.MailSubject;
        mail.Body = value1 + StringTable.jv(1120519492) + value2 + StringTable.jv(1120519492) + value3 + StringTable.jv(1120519492) + value4 + StringTable.jv(1120519492) + value5 + StringTable.jv(1120519492) + value6 + StringTable.jv(1120519492) + value7 + StringTable.jv(1120519492) + value8 +
        StringTable.jv(1120519492) + value9 + StringTable.jv(1120519492) + value10 + StringTable.jv(1120519492) + value11 + StringTable.jv(1120519492) + value12.ToString() + StringTable.jv(1120519492) + value13;
        mail.To.Add(AppSettings2.AdminEmail);

        try
        {
            // On success, LastResult gets two table texts joined by Environment.NewLine.
            client.Send(mail); LastResult = StringTable.jv(1120519619)
                + Environment.NewLine + StringTable.jv(1120519678);
        }
        catch (Exception ex)
        {
            // On failure, LastError gets a fixed table text while LastResult holds the exception's
            // own message, so a caller can show the cause.
            LastError = StringTable.jv(1120518675);
            LastResult = ex.Message;
        }
    }

    /// <summary>
    /// Sends to SupportEmail a body in which each of the seventeen values follows its own table
    /// label; value17 is formatted with the current culture.
    /// </summary>
    public MailSender(String value1, String value2, String value3, String value4, String value5, String value6, String value7,
    String value8, String value9, String value10, String value11, String value12, String value13, String value14, String value15, String value16, DateTime value17)
    {
        SmtpClient client = new SmtpClient();
        NetworkCredential credentials = new NetworkCredential();
        MailMessage mail = new MailMessage();

        client.Host = AppSettings2.SmtpHost;
        client.Port = AppSettings2.SmtpPort;
        client.EnableSsl = true;
        client.DeliveryMethod = SmtpDeliveryMethod.Network;
        client.UseDefaultCredentials = false;
        credentials.UserName = AppSettings2.SmtpUserName;
        credentials.Password = AppSettings2.SmtpPassword;
        client.Credentials = credentials;
        mail.From = new MailAddress(AppSettings2.SenderEmail);
        mail.Subject = AppSettings2.MailSubject;
        mail.Body = StringTable.jv(1120518694) + value1 + StringTable.jv(1120518706) + value2 + StringTable.jv(1120518745) + value3 + StringTable.jv(1120518752) + value4 + StringTable.jv(1120518798) + value5 + StringTable.jv(1120518800) + value6 + StringTable.jv(1120519256) + value7 + StringTable.jv(1120518844) + value8 + StringTable.jv(1120518877) + value9 + StringTable.jv(1120518909) + value10 + StringTable.jv(1120518938) + value11 +
        StringTable.jv(1120518950) + value12 + StringTable.jv(1120518962) + value13 + StringTable.jv(1120519007) + value14 + StringTable.jv(1120519023) + value15 + StringTable.jv(1120519035) + value16 + StringTable.jv(1120519051) + value17.ToString();
        mail.To.Add(AppSettings2.SupportEmail);

        // No result is stored, so a caller can't tell from this object whether the mail went out.
        try { client.Send(mail); }
        catch { }
    }
}
