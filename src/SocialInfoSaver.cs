/// <summary>
/// Métodos para gravação dos campos do MakerBrowser
/// </summary>
public sealed class SocialInfoSaver
{

    public SocialInfoSaver()
    {
    }
    /// <summary>
    /// Copies the seven social fields from AppSettings2 into a SocialInfo and writes it via
    /// SocialInfoStore. This is the reverse of SocialLinksMapper.CopySocialLinks.
    /// </summary>
    public static void SaveSocialInfo()
    {

       SocialInfoStore makerBrowserJson = new SocialInfoStore();
        SocialInfo dados = new SocialInfo
        {
            Instagram = AppSettings2.instagramLink,
            Facebook = AppSettings2.facebookLink,
            Site = AppSettings2.siteLink,
            Detalhes = AppSettings2.detalhesText,
            HorarioFuncionamento = AppSettings2.horarioText,
            Observacoes = AppSettings2.observacoesText,
            Slogan = AppSettings2.sloganText

        };
        // Write errors are rethrown by SocialInfoStore and propagate from here.
        makerBrowserJson.SaveSocialInfo(dados);
    }

}
