using Newtonsoft.Json;
using System;
using System.IO;

/// <summary>
/// Extensões ou métodos par leitura ou gravação de dados da Janela MakerBrowser
/// </summary>
public sealed class SocialInfoStore
{
    /// <summary>
    /// The file name is appended directly, so DataFolderPath must end with a path separator.
    /// </summary>
    private readonly string FilePath = AppSettings2.DataFolderPath + "MakerBrowser.json";

    /// <summary>
    /// Grava os dados do MakerBrowser.
    /// </summary>
    public void SaveSocialInfo(SocialInfo dados)
    {

        // Write errors reach the caller unchanged.
        try
        {
            string json = JsonConvert.SerializeObject(dados, Newtonsoft.Json.Formatting.Indented);
            File.WriteAllText(FilePath, json);

        }
        catch (Exception)
        {
            throw;
        }

    }
    /// <summary>
    /// Lê os dados do MakerBrowser.
    /// </summary>
    public SocialInfo LoadSocialInfo()
    {
        try
        {
            // A missing, unreadable or malformed file falls back to a new SocialInfo, and read
            // errors are never reported.
            if (File.Exists(FilePath))
            {
               string json = File.ReadAllText(FilePath);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<SocialInfo>(json);

            }
        }
        catch (Exception)
        {
        }
        return new SocialInfo();
    }
}
