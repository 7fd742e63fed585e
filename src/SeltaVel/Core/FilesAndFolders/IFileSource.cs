/*
 * A file's path, whether it exists, and its contents read as T.
 */
using Newtonsoft.Json;

namespace SeltaVel.Core.FilesAndFolders
{
    public interface IFileSource
    {
        string FilePath { get; }

        bool Exists { get; }

        T LoadData<T>(PreserveReferencesHandling referenceHandling);
    }
}
