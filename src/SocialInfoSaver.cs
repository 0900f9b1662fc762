/// <summary>
/// Métodos para gravação dos campos do MakerBrowser
/// </summary>
public sealed class SocialInfoSaver
{

    public SocialInfoSaver()
    {
    }
    public static void SaveSocialInfo()
    {

       SocialInfoStore makerBrowserJson = new SocialInfoStore();
        SocialInfo dados = new SocialInfo
        {
            Instagram = AppSettings2.ColumnTitle,
            Facebook = AppSettings2.OpeningMessage,
            Site = AppSettings2.ClosingText,
            Detalhes = AppSettings2.GreetingText,
            HorarioFuncionamento = AppSettings2.SeparatorText,
            Observacoes = AppSettings2.ExitMessage,
            Slogan = AppSettings2.FooterText

        };
        makerBrowserJson.SaveSocialInfo(dados);
    }

}
