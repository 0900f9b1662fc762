/// <summary>
/// Keeps AppSettings in InitParameters.json. The file is created with default values on first load
/// and overwritten whole on each save.
/// </summary>
public static class SettingsFile
{
    /// <summary>
    /// A relative path, resolved against the process's current working directory.
    /// </summary>
    private static readonly string jsonPath = @"InitParameters.json";

    /// <summary>
    /// Carrega as confIguraÇÕES COMPLEMENTARES.
    /// </summary>
    public static AppSettings LoadSettings()
    {
        if (!System.IO.File.Exists(jsonPath))
        {
            AppSettings jsonTopDiaInit = new AppSettings();
            SaveSettings(jsonTopDiaInit);
            return jsonTopDiaInit;
        }

        else
        {
            // Parse errors from a damaged file are not caught and reach the caller.
            string json = System.IO.File.ReadAllText(jsonPath);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AppSettings>(json);
        }


    }
    /// <summary>
    /// Salva as confIguraÇÕES COMPLEMENTARES.
    /// </summary>
    public static void SaveSettings(AppSettings parm)
    {

        string json = Newtonsoft.Json.JsonConvert.SerializeObject(parm, Newtonsoft.Json.Formatting.Indented);
        System.IO.File.WriteAllText(jsonPath, json);


    }
}
