/// <summary>
/// Classe Setters e Getters dos dados complementares da empresa
/// </summary>
public sealed class CompanyProfile
{
    /// <summary>
    /// All fields start as empty strings, so a new instance serializes empty values rather than
    /// nulls. One example is the instance LoadProfile returns when no file exists.
    /// </summary>
    private string _usuario = string.Empty;
    private string _cnpj = string.Empty;
    private string _rasaoSoc = string.Empty;
    private string _nFantasia = string.Empty;
    private string _logradouro = string.Empty;
    private string _numero = string.Empty;
    private string _bairro = string.Empty;
    private string _cidade = string.Empty;
    private string _uf = string.Empty;
    private string _cep = string.Empty;
    private string _celular = string.Empty;

    public CompanyProfile()
    { }
    /// <summary>
    /// The accented property name is written unchanged as the JSON key. CompanyProfileSaver fills
    /// it with AppSettings2.RecipientEmail.
    /// </summary>
    public string Usuário
    {
        get
        {
            return _usuario;
        }
        set
        {
            _usuario = value;
        }

    }
    /// <summary>
    /// CompanyProfileSaver stores AesCrypto.Encrypt output here, so the saved value is Base64
    /// ciphertext and must go through AesCrypto.Decrypt before use as plain text.
    /// </summary>
    public string CNPJ
    {
        get
        {
            return _cnpj;
        }
        set
        {
            _cnpj = value;
        }

    }
    /// <summary>
    /// A key absent from the JSON leaves its field at string.Empty on load, while an explicit JSON
    /// null replaces it with null.
    /// </summary>
    public string RasaoSoc
    {
        get
        {
            return _rasaoSoc;
        }
        set
        {
            _rasaoSoc = value;
        }

    }
    public string NFantasia
    {
        get
        {
            return _nFantasia;
        }
        set
        {
            _nFantasia = value;
        }

    }
    public string Logradouro
    {
        get
        {
            return _logradouro;
        }
        set
        {
            _logradouro = value;
        }

    }
    public string Numero
    {
        get
        {
            return _numero;
        }
        set
        {
            _numero = value;
        }

    }
    public string Bairro
    {
        get
        {
            return _bairro;
        }
        set
        {
            _bairro = value;
        }

    }
    public string Cidade
    {
        get
        {
            return _cidade;
        }
        set
        {
            _cidade = value;
        }

    }
    public string UF
    {
        get
        {
            return _uf;
        }
        set
        {
            _uf = value;
        }

    }
    /// <summary>
    /// Every address and contact field is stored as given, with no trimming or format check in its
    /// setter.
    /// </summary>
    public string CEP
    {
        get
        {
            return _cep;
        }
        set
        {
            _cep = value;
        }

    }
    public string Celular
    {
        get
        {
            return _celular;
        }
        set
        {
            _celular = value;
        }

    }
}
