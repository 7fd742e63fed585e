/*
 * Base for file wrappers that take an IFileSource and derive the file's name, folder and last
 * write time from its FilePath.
 */
using System;
using System.IO;

namespace SeltaVel.Core.FilesAndFolders
{
    public abstract class BaseFile
    {
        protected IFileSource _fileSource;

        protected BaseFile(IFileSource source)
        {
            _fileSource = source;
        }

        public string FileName => Path.GetFileNameWithoutExtension(_fileSource.FilePath);

        /// <summary>
        /// Read from disk again on each access, in UTC, so it reflects later changes to the file.
        /// </summary>
        public DateTime ModifiedTime => File.GetLastWriteTimeUtc(_fileSource.FilePath);

        public string TempGetFileFolder()
        {
            return Path.GetDirectoryName(_fileSource.FilePath);
        }
    }
}
