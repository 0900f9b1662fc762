/// <summary>
/// Classe Setters e Getters dos parâmetros de início da Janela MainWindow
/// </summary>
public sealed class AppSettings
{
    /// <summary>
    /// Each flag starts false. The fresh AppSettings that SettingsFile writes on first run stores
    /// these defaults.
    /// </summary>
    private bool _cbxSlogan;
    private bool _cbxWhatsapp;
    private bool _cbxEndereco;
    private bool _cbxFantasia;
    private bool _cbxHorarioFuncionamento;
    private bool _cbxInstagram;
    private bool _cbxFacebook;
    private bool _cbxSite;
    private bool _cbxDetalhes;
    private bool _cbxObservacoes;
    /// <summary>
    /// Stays null until set, so a first-run settings file holds null for Licenca.
    /// </summary>
    private string _licenca;

    /// <summary>
    /// Newtonsoft.Json uses this parameterless constructor when SettingsFile.LoadSettings
    /// deserializes, then assigns each property found in the JSON.
    /// </summary>
    public AppSettings()
    { }
    /// <summary>
    /// Property names become the JSON keys. If one is renamed, an older file's value for it is
    /// ignored on load and the property stays false.
    /// </summary>
    public bool CbxSlogan
    {
        get
        {
            return _cbxSlogan;
        }
        set
        {
            _cbxSlogan = value;
        }

    }
    /// <summary>
    /// Like every flag here, it is a plain get/set over its field with no side effects. A change
    /// made in memory is not persisted until SettingsFile.SaveSettings runs.
    /// </summary>
    public bool CbxWhatsapp
    {
        get
        {
            return _cbxWhatsapp;
        }
        set
        {
            _cbxWhatsapp = value;
        }

    }
    public bool CbxEndereco
    {
        get
        {
            return _cbxEndereco;
        }
        set
        {
            _cbxEndereco = value;
        }

    }
    public bool CbxFantasia
    {
        get
        {
            return _cbxFantasia;
        }
        set
        {
            _cbxFantasia = value;
        }

    }
    public bool CbxHorarioFuncionamento
    {
        get
        {
            return _cbxHorarioFuncionamento;
        }
        set
        {
            _cbxHorarioFuncionamento = value;
        }

    }
    public bool CbxInstagram
    {
        get
        {
            return _cbxInstagram;
        }
        set
        {
            _cbxInstagram = value;
        }

    }
    public bool CbxFacebook
    {
        get
        {
            return _cbxFacebook;
        }
        set
        {
            _cbxFacebook = value;
        }

    }
    public bool CbxSite
    {
        get
        {
            return _cbxSite;
        }
        set
        {
            _cbxSite = value;
        }

    }
    public bool CbxDetalhes
    {
        get
        {
            return _cbxDetalhes;
        }
        set
        {
            _cbxDetalhes = value;
        }

    }
    public bool CbxObservacoes
    {
        get
        {
            return _cbxObservacoes;
        }
        set
        {
            _cbxObservacoes = value;
        }

    }
    public string Licenca
    {
        get
        {
            return _licenca;
        }
        set
        {
            _licenca = value;
        }

    }
}
