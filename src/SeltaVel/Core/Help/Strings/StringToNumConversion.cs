using System.Globalization;

namespace SeltaVel.Core.Help.Strings
{
    /// <summary>
    /// A number typed into a text field, read in the invariant culture.
    /// </summary>
    public class StringToNumConversion
    {
        private readonly bool _success;
        private readonly float _value;

        public StringToNumConversion(string text)
        {
            _success = float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out _value);
        }

        /// <summary>
        /// The typed number, or the fallback when the text is no number.
        /// </summary>
        public float ReturnIfSuccess(float fallback)
        {
            return _success ? _value : fallback;
        }
    }
}
