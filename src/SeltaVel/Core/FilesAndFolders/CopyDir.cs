/*
 * Copies a folder tree depth first: at each level the files are copied into the target,
 * overwriting files of the same name, and then each subfolder is copied into a subfolder of the
 * same name created under the target.
 */
using System.IO;

namespace SeltaVel.Core.FilesAndFolders
{
    public static class CopyDir
    {
        public static void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            // Creates the target when it is missing, and leaves an existing one in place.
            Directory.CreateDirectory(target.FullName);
            foreach (FileInfo file in source.GetFiles())
            {
                file.CopyTo(Path.Combine(target.FullName, file.Name), true);
            }
            foreach (DirectoryInfo sub in source.GetDirectories())
            {
                CopyAll(sub, target.CreateSubdirectory(sub.Name));
            }
        }
    }
}
