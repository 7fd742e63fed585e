using Newtonsoft.Json;

namespace SeltaVel.Localisation.Widgets
{
    /// <summary>
    /// A text a mod author writes in English, saved in the mod files with the key it is localised under.
    /// </summary>
    public class LocalStringScraped
    {
        public LocalStringScraped()
        {
        }

        public LocalStringScraped(string english)
        {
            ScrapableEnglish = english;
        }

        public string ScrapableEnglish { get; set; } = "";

        public string TagAndKey { get; set; } = "";

        /// <summary>
        /// True when there is some English text to localise.
        /// </summary>
        [JsonIgnore]
        public bool WorthScraping
        {
            get { return !string.IsNullOrWhiteSpace(ScrapableEnglish); }
        }

        public override string ToString()
        {
            return ScrapableEnglish;
        }
    }
}
