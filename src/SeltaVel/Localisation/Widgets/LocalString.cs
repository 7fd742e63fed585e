namespace SeltaVel.Localisation.Widgets
{
    /// <summary>
    /// A fixed text of the game with its localisation key. English is the game's language, so the text shown is the English one.
    /// </summary>
    public class LocalString
    {
        private readonly string _english;

        public LocalString(string tagAndKey, string english)
        {
            _english = english;
        }

        public override string ToString()
        {
            return _english;
        }
    }
}
