/// <summary>
/// Classe Setters e Getters dos campos do MakerBrowser
/// </summary>
public sealed class SocialInfo
{
    /// <summary>
    /// Each field starts as an empty string. A new SocialInfo, as returned by SocialInfoStore when
    /// no file exists, therefore yields empty links and texts.
    /// </summary>
    private string _instagram = string.Empty;
    private string _facebook = string.Empty;
    private string _site = string.Empty;
    private string _observacoes = string.Empty;
    private string _slogan = string.Empty;
    private string _horariofuncionamento = string.Empty;
    private string _detalhes = string.Empty;

    public SocialInfo()
    { }
    /// <summary>
    /// Property names are the JSON keys in MakerBrowser.json. If one is renamed, an older file's
    /// value for it is not read.
    /// </summary>
    public string Instagram
    {
        get
        {
            return _instagram;
        }
        set
        {
            _instagram = value;
        }

    }
    public string Facebook
    {
        get
        {
            return _facebook;
        }
        set
        {
            _facebook = value;
        }

    }
    /// <summary>
    /// SocialInfoSaver and SocialLinksMapper copy all seven properties to and from AppSettings2, so
    /// a new property needs a line in both.
    /// </summary>
    public string Site
    {
        get
        {
            return _site;
        }
        set
        {
            _site = value;
        }

    }
    public string Observacoes
    {
        get
        {
            return _observacoes;
        }
        set
        {
            _observacoes = value;
        }

    }
    public string Slogan
    {
        get
        {
            return _slogan;
        }
        set
        {
            _slogan = value;
        }

    }
    /// <summary>
    /// The getter returns whatever was last set, including null from a JSON null value.
    /// </summary>
    public string HorarioFuncionamento
    {
        get
        {
            return _horariofuncionamento;
        }

        set
        {
            _horariofuncionamento = value;
        }
    }
    public string Detalhes
    {
        get
        {
            return _detalhes;
        }

        set
        {
            _detalhes = value;
        }
    }
}
