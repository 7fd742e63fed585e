/*
 * Declares a single read-only folder path string.
 */
namespace SeltaVel.Core.FilesAndFolders
{
    public interface IFolderSource
    {
        string FolderPath { get; }
    }
}
