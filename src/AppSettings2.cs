/*
 * Holds the program's shared settings as public static fields that any code can read or overwrite,
 * with no locking, so the last write wins. Text and address values come from StringTable.jv
 * lookups in the static initializers, which run before the fields are first used. The remaining
 * fields start empty, null, zero or DateTime.MinValue. ClientDataMapper fills the client fields,
 * and MailSender reads the SMTP and address fields each time it is constructed. EnsureDataFolder
 * derives DataFolderPath from ClientFolderName, so a value changed here takes effect at the next
 * call that reads it.
 */
using System;
using System.IO;

public static class AppSettings2
{
    public static String ClientId = String.Empty;
    /// <summary>
    /// To address for the one- and two-argument MailSender constructors; CopyClientData overwrites
    /// it with the profile's Usuário value.
    /// </summary>
    public static String RecipientEmail = String.Empty;
    public static String ClientName = String.Empty;
    /// <summary>
    /// Holds the value returned by AesCrypto.Decrypt for the profile's CNPJ, not the profile's
    /// stored form.
    /// </summary>
    public static String ClientCnpj = String.Empty;
    public static String CompanyName = String.Empty;
    public static String TradeName = String.Empty;
    public static String Street = String.Empty;
    public static String AddressNumber = String.Empty;
    public static String District = String.Empty;
    public static String City = String.Empty;
    public static String State = String.Empty;
    public static String PostalCode = String.Empty;
    public static String Telephone = String.Empty;
    public static String Mobile = String.Empty;
    /// <summary>
    /// With no initializer, this and the other DateTime fields read as DateTime.MinValue until
    /// something assigns them.
    /// </summary>
    public static DateTime LastBackupTime;
    public static DateTime NextBackupTime;
    public static int BackupRetryCount;
    /// <summary>
    /// String fields without an initializer, here and further down, start as null rather than
    /// String.Empty, so calling a member such as Length on them before assignment throws.
    /// </summary>
    public static String BackupFolder;
    public static int BackupIntervalDays;
    public static String BackupFileName;
    public static String BackupStatus;
    public static String ReportTitle;
    public static String ReportFooter;
    public static String ReportHeader;
    public static String ReportDate;
    public static String ReportAuthor;
    public static String ReportNotes;
    public static String ReportVersion;
    public static String ClientCode = String.Empty;

    /// <summary>
    /// This and the later StringTable.jv initializers run once, in declaration order, during type
    /// initialization; each number selects one table entry.
    /// </summary>
    public static String WelcomeMessage = StringTable.jv(1120525027);

    public static String ReminderMessage = StringTable.jv(1120525106);

    public static String ErrorMessage = StringTable.jv(1120525189);

    public static String ConfirmMessage = StringTable.jv(1120525258);

    public static String CancelMessage = StringTable.jv(1120525298);

    public static String LoginLabel = StringTable.jv(1120524541);

    public static String PasswordLabel = StringTable.jv(1120524701);

    public static String EmailLabel = StringTable.jv(1120524747);

    public static String InvoiceLabel = StringTable.jv(1120527872);

    public static String PaymentLabel = StringTable.jv(1120527923);

    public static String DueDateLabel = StringTable.jv(1120528022);

    public static String AmountLabel = StringTable.jv(1120528099);

    public static String StatusLabel = StringTable.jv(1120527389);

    public static String NoteLabel = StringTable.jv(1120527511);

    public static String ReferenceLabel = StringTable.jv(1120527844);

    public static String DetailsText = String.Empty;

    public static String observacoesText = StringTable.jv(1120527179);

    public static String ExtraText = String.Empty;

    public static int SelectedIndex = 0;

    public static String TitleText = String.Empty;

    public static String sloganText = String.Empty;

    public static String HeaderText = String.Empty;

    public static String PrefixText = String.Empty;

    public static String SuffixText = String.Empty;

    public static String horarioText = String.Empty;

    public static String instagramLink = String.Empty;

    public static String facebookLink = StringTable.jv(1120527237);

    public static String siteLink = String.Empty;

    public static String detalhesText = String.Empty;

    public static String SignatureText = String.Empty;

    public static String ApplicationName = StringTable.jv(1120527293);

    public static DateTime LastLoginTime;

    public static int MaxAttempts = 0;

    public static DateTime ExpiryTime;

    public static int Version = 1;

    public static DateTime CreatedTime;

    public static String ProfileName = String.Empty;

    public static int SendCount = 0;

    public static int RowCount;

    public static String ContactName = String.Empty;

    public static DateTime ModifiedTime;

    public static int ColumnCount;

    public static int FailCount = 0;

    public static String ProductLabel = StringTable.jv(1120527355);

    public static String ProductNote = String.Empty;

    public static String ServiceLabel = StringTable.jv(1120526358);

    public static String StatusMessage = StringTable.jv(1120526370);

    public static String SupportLabel = StringTable.jv(1120526515);

    public static String ClientNotes = String.Empty;

    public static String ReplyAddressLabel = StringTable.jv(1120526574);

    /// <summary>
    /// To address for the three-, four-, five- and seventeen-argument MailSender constructors.
    /// </summary>
    public static String SupportEmail = StringTable.jv(1120526566);

    public static String ContactEmail = StringTable.jv(1120526596);

    /// <summary>
    /// Null until EnsureDataFolder assigns it.
    /// </summary>
    public static String DataFolderPath;

    public static String ExportFolderPath;

    /// <summary>
    /// To address for the six-, seven-, eight- and thirteen-argument MailSender constructors.
    /// </summary>
    public static String AdminEmail = StringTable.jv(1120526634);

    public static String SenderEmail = StringTable.jv(1120526596);

    /// <summary>
    /// Both credential fields are read when a MailSender is constructed, so a change affects only
    /// objects built afterwards.
    /// </summary>
    public static String SmtpUserName = StringTable.jv(1120526665);

    public static String SmtpPassword = StringTable.jv(1120526665);

    public static String SmtpHost = StringTable.jv(1120526716);

    /// <summary>
    /// Every MailSender constructor pairs this port with EnableSsl; on port 587 SmtpClient secures
    /// the connection with STARTTLS.
    /// </summary>
    public static int SmtpPort = 587;

    /// <summary>
    /// Subject for every MailSender constructor except the two-argument one, which uses its own
    /// table text.
    /// </summary>
    public static String MailSubject = StringTable.jv(1120518573);

    public static String MailNote = String.Empty;

    public static String SuccessMessage = StringTable.jv(1120526727);

    public static String FailureMessage = StringTable.jv(1120526753);

    /// <summary>
    /// EnsureDataFolder places this name under the Personal folder, so set it before that call.
    /// </summary>
    public static String ClientFolderName = StringTable.jv(1120526805);

    public static String ReportFolderName = StringTable.jv(1120526822);

    public static int CurrentVersion = 4;

    public static String LogFilePath;

    public static int NewVersion = 0;

    public static int WarningCount = 0;

    #region MyRegion

    /// <summary>
    /// Builds the path as the Personal folder, a separator, ClientFolderName, then a trailing
    /// separator, and stores it in DataFolderPath. Changing ClientFolderName first changes the folder
    /// that gets created.
    /// </summary>
    public static void EnsureDataFolder()
    {
        // Personal resolves to the user's Documents folder on Windows; the same table string goes
        // both before and after the folder name.
        AppSettings2.DataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + StringTable.jv(1120529935) + AppSettings2.ClientFolderName + StringTable.jv(1120529935);
        if (!Directory.Exists(AppSettings2.DataFolderPath))
        {
            // CreateDirectory also creates any missing parent folders, and it throws if the path
            // can't be created, for example without write access.
            Directory.CreateDirectory(AppSettings2.DataFolderPath);
        }
    }

    #endregion MyRegion
}
