/// <summary>
/// Builds a CompanyProfile from the current AppSettings2 values, encrypting only the CNPJ, and
/// writes it as JSON through CompanyProfileStore into the data folder.
/// </summary>
public sealed class CompanyProfileSaver
{
    public CompanyProfileSaver()
    {
    }
    public static void SaveCompanyProfile()
    {

                // ----------------------------------------   
                // Salvar Configurações Complementares (JSON)
                // ----------------------------------------
                var compJson = new CompanyProfileStore();
                // Values are read at call time, so AppSettings2 must already hold the data to be
                // saved.
                CompanyProfile dados = new CompanyProfile
                {
                    Usuário = AppSettings2.RecipientEmail,
                    CNPJ = AesCrypto.Encrypt(AppSettings2.ClientCnpj), 
                    RasaoSoc = AppSettings2.CompanyName,
                    NFantasia = AppSettings2.TradeName,
                    Logradouro = AppSettings2.Street,
                    Numero = AppSettings2.AddressNumber,
                    Bairro = AppSettings2.District,
                    Cidade = AppSettings2.City,
                    UF = AppSettings2.State,
                    CEP = AppSettings2.PostalCode,
                    Celular = AppSettings2.Mobile



                };
                // Exceptions from the file write propagate to the caller.
                compJson.SaveProfile(dados);
           
         }
}
