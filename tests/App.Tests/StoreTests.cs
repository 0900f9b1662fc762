/*
 * Round-trips the company profile, social links and start parameters through their files. Each
 * test first points AppSettings2.DataFolderPath at a new empty temporary folder. It then saves
 * from AppSettings2, clears the fields, loads and copies back, and checks the values again. Some
 * tests end by aiming at a folder that does not exist, to show that a failed write throws.
 */
using System;
using System.IO;
using Xunit;

// AppSettings2 and the current folder are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StoreTests
{
    internal static string FreshDataFolder()
    {
        // A GUID in "N" format (32 hex digits) keeps tests from sharing files. The trailing
        // separator lets a name be appended directly, as the tests do with "missing".
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(folder);
        AppSettings2.DataFolderPath = folder;
        return folder;
    }

    [Fact]
    public void CompanyProfileRoundTripsWithTheCnpjEncrypted()
    {
        FreshDataFolder();
        AppSettings2.RecipientEmail = "contato@empresa.com.br";
        AppSettings2.ClientCnpj = "11222333000181";
        AppSettings2.CompanyName = "Empresa Ltda";
        AppSettings2.TradeName = "Empresa";
        AppSettings2.Street = "Rua das Flores";
        AppSettings2.AddressNumber = "10";
        AppSettings2.District = "Centro";
        AppSettings2.City = "São Paulo";
        AppSettings2.State = "SP";
        AppSettings2.PostalCode = "01000-000";
        AppSettings2.Mobile = "(11) 99999-0000";
        CompanyProfileSaver.SaveCompanyProfile();
        // Clearing everything first means the later assertions can only pass if the values came
        // back from the file.
        AppSettings2.RecipientEmail = AppSettings2.ClientCnpj = AppSettings2.CompanyName = AppSettings2.TradeName = AppSettings2.Street = AppSettings2.AddressNumber = AppSettings2.District = AppSettings2.City = AppSettings2.State = AppSettings2.PostalCode = AppSettings2.Mobile = string.Empty;

        CompanyProfile profile = new CompanyProfileStore().LoadProfile();
        ClientDataMapper.CopyClientData(profile);

        // The loaded profile must not hold the plain CNPJ, yet CopyClientData must restore it. So
        // the stored value is transformed on save and reversed on copy.
        Assert.NotEqual("11222333000181", profile.CNPJ);
        Assert.Equal(
            new[] { "contato@empresa.com.br", "11222333000181", "Empresa Ltda", "Empresa", "Rua das Flores", "10", "Centro", "São Paulo", "SP", "01000-000", "(11) 99999-0000" },
            new[] { AppSettings2.RecipientEmail, AppSettings2.ClientCnpj, AppSettings2.CompanyName, AppSettings2.TradeName, AppSettings2.Street, AppSettings2.AddressNumber, AppSettings2.District, AppSettings2.City, AppSettings2.State, AppSettings2.PostalCode, AppSettings2.Mobile });

        // A write that fails reaches the caller instead of passing for a save.
        AppSettings2.DataFolderPath += "missing" + Path.DirectorySeparatorChar;
        Assert.Throws<DirectoryNotFoundException>(() => CompanyProfileSaver.SaveCompanyProfile());
    }

    [Fact]
    public void MissingProfileFileGivesABlankProfile()
    {
        FreshDataFolder();
        CompanyProfile profile = new CompanyProfileStore().LoadProfile();
        // Concatenation treats null as empty, so this passes when all four fields are empty or
        // null.
        Assert.Equal(string.Empty, profile.CNPJ + profile.Usuário + profile.RasaoSoc + profile.Celular);
    }

    [Fact]
    public void SocialLinksRoundTrip()
    {
        FreshDataFolder();
        AppSettings2.instagramLink = "@empresa";
        AppSettings2.facebookLink = "fb.com/empresa";
        AppSettings2.siteLink = "empresa.com.br";
        AppSettings2.detalhesText = "Detalhes";
        AppSettings2.horarioText = "8h às 18h";
        AppSettings2.observacoesText = "Observações";
        AppSettings2.sloganText = "Slogan";
        SocialInfoSaver.SaveSocialInfo();
        AppSettings2.instagramLink = AppSettings2.facebookLink = AppSettings2.siteLink = AppSettings2.detalhesText = AppSettings2.horarioText = AppSettings2.observacoesText = AppSettings2.sloganText = string.Empty;

        SocialLinksMapper.CopySocialLinks(new SocialInfoStore().LoadSocialInfo());

        Assert.Equal(
            new[] { "@empresa", "fb.com/empresa", "empresa.com.br", "Detalhes", "8h às 18h", "Observações", "Slogan" },
            new[] { AppSettings2.instagramLink, AppSettings2.facebookLink, AppSettings2.siteLink, AppSettings2.detalhesText, AppSettings2.horarioText, AppSettings2.observacoesText, AppSettings2.sloganText });

        // Same failure check as for the profile, but for the social info file.
        AppSettings2.DataFolderPath += "missing" + Path.DirectorySeparatorChar;
        Assert.Throws<DirectoryNotFoundException>(() => SocialInfoSaver.SaveSocialInfo());
    }

    [Fact]
    public void StartParametersAreWrittenWithDefaultsThenRoundTrip()
    {
        string before = Environment.CurrentDirectory;
        // SettingsFile works with "InitParameters.json" relative to the current folder, so the
        // test runs inside its own fresh folder.
        Environment.CurrentDirectory = FreshDataFolder();
        try
        {
            // With no file present, loading writes one with defaults: checkboxes false and Licenca
            // null.
            AppSettings defaults = SettingsFile.LoadSettings();
            Assert.True(File.Exists("InitParameters.json"));
            Assert.False(defaults.CbxSlogan || defaults.CbxSite);
            Assert.Null(defaults.Licenca);

            SettingsFile.SaveSettings(new AppSettings { CbxSlogan = true, CbxObservacoes = true, Licenca = "ABC" });
            AppSettings loaded = SettingsFile.LoadSettings();
            // CbxSite was left at its default in the saved object, so it must still load as false.
            Assert.True(loaded.CbxSlogan && loaded.CbxObservacoes && !loaded.CbxSite);
            Assert.Equal("ABC", loaded.Licenca);
        }
        finally
        {
            // The current folder is process-wide, so it is restored even when an assertion fails.
            Environment.CurrentDirectory = before;
        }
    }
}
