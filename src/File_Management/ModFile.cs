/*
 * Wraps a file source as a mod entry. The constructor reads a ModificationHeader from the source
 * only when it exists. The CopyTo overloads copy this entry's whole folder, found via
 * TempGetFileFolder, into another location.
 */
using System.IO;
using SeltaVel.Core.FilesAndFolders;
using Newtonsoft.Json;

namespace SeltaVel.Modding.FilesAndFolders
{
	public sealed class ModFile : BaseFile
	{
		public ModificationHeader Header { get; set; }

		public ModFile(IFileSource source)
			: base(source)
		{
			if (_fileSource.Exists)
			{
				Header = _fileSource.LoadData<ModificationHeader>(PreserveReferencesHandling.None);
			}
		}
		/// <summary>
		/// Creates an entry with the same file name inside the folder, then copies into it through
		/// the ModFile overload.
		/// </summary>
		public void CopyTo(ModFolder folder)
		{
			ModFile modFile = folder.CreateFile(FileName);
			CopyTo(modFile);
		}

		public void CopyTo(string folderPath)
		{
			Directory.CreateDirectory(folderPath);
			CopyDir.CopyAll(new DirectoryInfo(TempGetFileFolder()), new DirectoryInfo(folderPath));
		}
		public void CopyTo(ModFile target)
		{
			Directory.CreateDirectory(target.TempGetFileFolder());
			CopyDir.CopyAll(new DirectoryInfo(TempGetFileFolder()), new DirectoryInfo(target.TempGetFileFolder()));
		}
	}
}
