/*
 * Wraps one folder on disk that holds one kind of file. Subclasses supply the extension, how to
 * wrap a file and how to wrap a sub-folder as another folder of the same kind. Listing returns
 * wrapped entries sorted by path, and nothing when the folder is missing. The read-only flag
 * passes from a folder to the sub-folders it lists.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SeltaVel.Core.FilesAndFolders
{
    public abstract class BaseFolder<TFile> where TFile : BaseFile
    {
        private readonly IFolderSource _source;

        protected BaseFolder(IFolderSource source, bool forceReadOnly)
        {
            _source = source;
            IsReadOnly = forceReadOnly;
        }

        protected abstract string FileExtension { get; }

        protected abstract TFile MakeFile(IFileSource source);

        protected abstract BaseFolder<TFile> MakeAnotherOfUs(IFolderSource folder);

        /// <summary>
        /// Full path, so relative and absolute spellings of one folder give the same key.
        /// </summary>
        public string CacheKey => Path.GetFullPath(_source.FolderPath);

        /// <summary>
        /// The trim keeps a trailing separator from giving an empty name, so "mods/cars/" gives
        /// "cars".
        /// </summary>
        public string Name => Path.GetFileName(_source.FolderPath.TrimEnd('/', '\\'));

        public bool IsReadOnly { get; private set; }

        public List<TFile> GetFiles()
        {
            if (!Directory.Exists(_source.FolderPath))
            {
                return new List<TFile>();
            }
            // The pattern is "*" plus the extension, so ".obj" gives "*.obj"; sorting keeps the
            // order the same from call to call.
            return Directory.GetFiles(_source.FolderPath, "*" + FileExtension).OrderBy(f => f)
                .Select(f => MakeFile(new DiskFileSource(f))).ToList();
        }

        public List<BaseFolder<TFile>> GetFolders()
        {
            if (!Directory.Exists(_source.FolderPath))
            {
                return new List<BaseFolder<TFile>>();
            }
            List<BaseFolder<TFile>> folders = Directory.GetDirectories(_source.FolderPath).OrderBy(d => d)
                .Select(d => MakeAnotherOfUs(new DiskFolderSource(d))).ToList();
            // a read-only folder's sub-folders are read-only too
            folders.ForEach(folder => folder.IsReadOnly |= IsReadOnly);
            return folders;
        }

        public void CreateFolder(string name)
        {
            Directory.CreateDirectory(Path.Combine(_source.FolderPath, name));
        }

        public TFile CreateFile(string fileName)
        {
            // Creates the folder first, since it may not exist yet; the extension is appended to
            // fileName.
            Directory.CreateDirectory(_source.FolderPath);
            return MakeFile(new DiskFileSource(Path.Combine(_source.FolderPath, fileName + FileExtension)));
        }
    }
}
