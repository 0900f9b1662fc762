/// <summary>
/// Copies a CompanyProfile into AppSettings2's static client fields, so MailSender's first two
/// constructors then send to profile.Usuário. Only the CNPJ passes through AesCrypto.Decrypt.
/// Fields it doesn't assign, such as Telephone, keep their earlier values.
/// </summary>
public sealed class ClientDataMapper
{
    #region Public Constructors

    public ClientDataMapper()
    {
    }

    #endregion Public Constructors

    #region Public Methods

    public static void CopyClientData(CompanyProfile profile)
    {
        AppSettings2.RecipientEmail = profile.Usuário;
        AppSettings2.ClientCnpj = AesCrypto.Decrypt(profile.CNPJ);
        AppSettings2.CompanyName = profile.RasaoSoc;
        AppSettings2.TradeName = profile.NFantasia;
        AppSettings2.Street = profile.Logradouro;
        AppSettings2.AddressNumber = profile.Numero;
        AppSettings2.District = profile.Bairro;
        AppSettings2.City = profile.Cidade;
        AppSettings2.State = profile.UF;
        AppSettings2.PostalCode = profile.CEP;
        AppSettings2.Mobile = profile.Celular;
    }

    #endregion Public Methods
}
