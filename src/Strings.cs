using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Helpers for texts.
/// </summary>
public static class Strings
{
    // Mods are shared between systems, so a file name must also be valid on Windows.
    private static readonly char[] _invalidFileNameChars = Path.GetInvalidFileNameChars().Union("<>:\"/\\|?*").ToArray();

    /// <summary>
    /// Reads N from a '[tag N]' in the text; true (and value set) when found.
    /// </summary>
    public static bool ExtractData(string text, ref int value, string tag)
    {
        // The tag is matched literally and needs whitespace before the number. With tag "hp", "[hp
        // -3 ]" gives -3 and "[hp3]" gives nothing. Only the first match counts.
        Match match = Regex.Match(text, @"\[" + Regex.Escape(tag) + @"\s+(-?[0-9]+)\s*\]");
        // A number outside the int range fails the parse, so value is left unchanged.
        if (!match.Success || !int.TryParse(match.Groups[1].Value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int found))
        {
            return false;
        }
        value = found;
        return true;
    }

    /// <summary>
    /// The file name without the characters a file name may not hold.
    /// </summary>
    public static string CleanStringFilename(string fileName)
    {
        return string.Concat(fileName.Where(c => !_invalidFileNameChars.Contains(c)));
    }
}
