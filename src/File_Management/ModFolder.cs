/*
 * Specializes the generic folder to hold ModFile entries, supplying the ".header" extension and
 * the factories the base class uses to build files and nested folders.
 */
using SeltaVel.Core.FilesAndFolders;

namespace SeltaVel.Modding.FilesAndFolders
{
	public sealed class ModFolder : BaseFolder<ModFile>
	{
		protected override string FileExtension => ".header";

		protected override ModFile MakeFile(IFileSource source)
		{
			return new ModFile(source);
		}

		protected override BaseFolder<ModFile> MakeAnotherOfUs(IFolderSource folder)
		{
			return new ModFolder(folder);
		}

		public ModFolder(IFolderSource source, bool forceReadOnly = false)
			: base(source, forceReadOnly)
		{
		}
	}
}
