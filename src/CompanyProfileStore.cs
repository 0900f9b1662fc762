/*
 * Writes a CompanyProfile as indented JSON to Par_Comp.json and reads it back. Saving rethrows any
 * error, while loading falls back to an empty profile.
 */
using Newtonsoft.Json;
using System;
using System.IO;

public sealed class CompanyProfileStore
{
    /// <summary>
    /// This is plain concatenation, so DataFolderPath must end with a path separator for the file
    /// to land inside that folder.
    /// </summary>
    private readonly string FilePath = AppSettings2.DataFolderPath + "Par_Comp.json";

    /// <summary>
    /// Grava Parâmetros complementares
    /// </summary>
    public void SaveProfile(CompanyProfile dados)
    {

        try
        {
            string json = JsonConvert.SerializeObject(dados, Newtonsoft.Json.Formatting.Indented);
            File.WriteAllText(FilePath, json);

        }
        catch (Exception )
        {
            throw;
        }

    }

    /// <summary>
    /// Lê Parâmetros complementares
    /// </summary>
    public CompanyProfile LoadProfile()
    {
        try
        {
            if (File.Exists(FilePath))
            {
                string json = File.ReadAllText(FilePath);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<CompanyProfile>(json);

            }
        }
        catch (Exception )
        {
        }
        // Reached when the file is missing or when reading or parsing throws.
        return new CompanyProfile();
    }
}
