using System;
using System.IO;

namespace SeltaVel.Core.Help
{
    /// <summary>
    /// Checks the letter case of a path against the files on disk, so that mods also work on case-sensitive systems.
    /// </summary>
    public static class PathCaseSensitivity
    {
        /// <summary>
        /// True when the path exists with exactly this spelling; otherwise the result is Partial (another spelling, or missing).
        /// </summary>
        public static bool HasExactPathName(string path, out CaseCheckReturn result)
        {
            GetExactPathName(path, out result);
            if (result == CaseCheckReturn.Error)
            {
                result = CaseCheckReturn.Partial;
            }
            return result == CaseCheckReturn.Exact;
        }

        /// <summary>
        /// The path as it is spelled on disk: Partial when that spelling differs; Error and null when nothing matches it.
        /// </summary>
        public static string GetExactPathName(string path, out CaseCheckReturn result)
        {
            string fullPath = Path.GetFullPath(path);
            string exactPath = Path.GetPathRoot(fullPath);
            result = CaseCheckReturn.Exact;
            foreach (string part in fullPath.Substring(exactPath.Length).Split(Path.DirectorySeparatorChar, StringSplitOptions.RemoveEmptyEntries))
            {
                string match = Directory.Exists(exactPath) ? FindEntry(exactPath, part) : null;
                if (match == null)
                {
                    result = CaseCheckReturn.Error;
                    return null;
                }
                if (match != part)
                {
                    result = CaseCheckReturn.Partial;
                }
                exactPath = Path.Combine(exactPath, match);
            }
            return exactPath;
        }

        private static string FindEntry(string folder, string name)
        {
            string other = null;
            foreach (string entry in Directory.EnumerateFileSystemEntries(folder))
            {
                string entryName = Path.GetFileName(entry);
                if (entryName == name)
                {
                    return entryName;
                }
                if (other == null && string.Equals(entryName, name, StringComparison.OrdinalIgnoreCase))
                {
                    other = entryName;
                }
            }
            return other;
        }
    }
}
