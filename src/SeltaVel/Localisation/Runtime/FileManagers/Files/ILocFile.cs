namespace SeltaVel.Localisation.Runtime.FileManagers.Files
{
    /// <summary>
    /// One table of localised texts, looked up by key.
    /// </summary>
    public interface ILocFile
    {
        /// <summary>
        /// The text for the key; English is the game's language, so this is the default English text.
        /// </summary>
        string Get(string key, string defaultEnglish, bool scrape = false);

        /// <summary>
        /// The text for the key formatted with the arguments (string.Format).
        /// </summary>
        string Format(string key, string defaultEnglish, params object[] args);
    }
}
