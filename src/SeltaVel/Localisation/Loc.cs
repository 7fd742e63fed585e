using SeltaVel.Localisation.Runtime.FileManagers.Files;

namespace SeltaVel.Localisation
{
    /// <summary>
    /// Hands out the localisation tables. English is the game's own language: every table gives the English text the code supplies.
    /// </summary>
    public static class Loc
    {
        private static readonly ILocFile _english = new EnglishLocFile();

        public static ILocFile GetFile(string name)
        {
            return _english;
        }

        private class EnglishLocFile : ILocFile
        {
            public string Get(string key, string defaultEnglish, bool scrape = false)
            {
                return defaultEnglish;
            }

            public string Format(string key, string defaultEnglish, params object[] args)
            {
                return string.Format(defaultEnglish, args);
            }
        }
    }
}
