public sealed class SocialLinksMapper
{


    public SocialLinksMapper()
    {
    }
    public static void CopySocialLinks(SocialInfo socialInfo)
    {
        AppSettings2.ColumnTitle = socialInfo.Instagram;
        AppSettings2.OpeningMessage = socialInfo.Facebook;
        AppSettings2.ClosingText = socialInfo.Site;
        AppSettings2.GreetingText = socialInfo.Detalhes;
        AppSettings2.SeparatorText = socialInfo.HorarioFuncionamento;
        AppSettings2.ExitMessage = socialInfo.Observacoes;
        AppSettings2.FooterText = socialInfo.Slogan;

    }
}
