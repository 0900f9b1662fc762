/// <summary>
/// Copies a loaded SocialInfo into the static AppSettings2 fields, the inverse of
/// SocialInfoSaver.SaveSocialInfo, so both must list the same seven fields.
/// </summary>
public sealed class SocialLinksMapper
{


    public SocialLinksMapper()
    {
    }
    public static void CopySocialLinks(SocialInfo socialInfo)
    {
        // A null socialInfo throws here, before any field is assigned.
        AppSettings2.instagramLink = socialInfo.Instagram;
        AppSettings2.facebookLink = socialInfo.Facebook;
        AppSettings2.siteLink = socialInfo.Site;
        AppSettings2.detalhesText = socialInfo.Detalhes;
        AppSettings2.horarioText = socialInfo.HorarioFuncionamento;
        AppSettings2.observacoesText = socialInfo.Observacoes;
        AppSettings2.sloganText = socialInfo.Slogan;

    }
}
