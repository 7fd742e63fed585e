/*
 * File and folder sources backed by plain paths on disk; the file source reads its data through
 * JsonPlus.Helper.Convert with automatic type names.
 */
using System.IO;
using Newtonsoft.Json;

namespace SeltaVel.Core.FilesAndFolders
{
    public class DiskFileSource : IFileSource
    {
        public DiskFileSource(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }

        /// <summary>
        /// Asked of the disk on each read, not cached.
        /// </summary>
        public bool Exists => File.Exists(FilePath);

        public T LoadData<T>(PreserveReferencesHandling referenceHandling)
        {
            return JsonPlus.Helper.Convert<T>(FilePath, TypeNameHandling.Auto, referenceHandling);
        }
    }

    public class DiskFolderSource : IFolderSource
    {
        public DiskFolderSource(string folderPath)
        {
            FolderPath = folderPath;
        }

        public string FolderPath { get; }
    }
}
