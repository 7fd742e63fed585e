/*
 * Turns strings like "v1.2" into four-part Version values, returning null for blank or unparsable
 * input.
 */
using System;
using System.Linq;

namespace SeltaVel.Modding
{
    public static class VersionConversion
    {
        public static Version ConvertToVersion(string VersionString)
        {
            if (string.IsNullOrWhiteSpace(VersionString)) return null;

            string builder = string.Empty;
            string[] portions = VersionString.TrimStart('v','V').Split('.');
            for (int i = 0; i < 4; i++)
            {
                if (i < portions.Length && portions[i].Length > 0 && portions[i].All(char.IsDigit))
                    builder += portions[i] + ".";
                else
                    builder += "0.";
            }
            // Parsing can still fail, for example on a digit run too large for an int.
            if (Version.TryParse(builder.TrimEnd('.'), out Version version))
            {
                return version;
            }
            return null;
        }
    }

}
