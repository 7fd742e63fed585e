using System.Collections.Generic;
using System.Linq;
using SeltaVel.Modding.FilesAndFolders;
using ModFolder = SeltaVel.Modding.FilesAndFolders.ModFolder;
using ModFile = SeltaVel.Modding.FilesAndFolders.ModFile;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.TreeSelection;

namespace SeltaVel.Modding.Helper {
	public static class ModUtil {
		/// <summary>
		/// Caches one selector per root's CacheKey for the life of the process, so later calls with
		/// a root that has the same key get the same selector and its state back, even if that root
		/// is a different object.
		/// </summary>
		private static readonly Dictionary<string, TreeSelectorGuiElement<ModFile, ModFolder>> ModFileSelectors =
				new Dictionary<string, TreeSelectorGuiElement<ModFile, ModFolder>>();

		/// <summary>
		/// The text after the cyan "v" is the header's ComponentId Guid, shown as rich text.
		/// </summary>
		public static string GetDisplayStringFor(ModFile file) {
			return file.FileName + " <color=cyan>v" + file.Header.ComponentId.Guid + "</color>";
		}

		public static TreeSelectorGuiElement<ModFile, ModFolder> GetFileBrowserFor(ModFolder root) {
			TreeSelectorGuiElement<ModFile, ModFolder> treeSelector;
			TreeSelectorGuiElement<ModFile, ModFolder> cached;

			// cache results
			if (ModFileSelectors.TryGetValue(root.CacheKey, out cached)) return cached;

			// The comparer compares y to x, so files are listed newest-modified first.
			treeSelector = new TreeSelectorGuiElement<ModFile, ModFolder>(root,
				GetDisplayStringFor,
				fo => fo.Name,
				fo => fo.GetFiles(),
				fo => fo.GetFolders().Cast<ModFolder>(),
				t => t.Sort((x, y) => y.ModifiedTime.CompareTo(x.ModifiedTime)));

			// Add the ability to make new folders by connecting up the text action to the tree selector's events.
			var addFolderAction = new TreeSelectorTextAction<ModFolder, ModFolder> {
				Label = "New Folder",
				CreateStyle = R_Ui.SO_TreeView.Get().beingNewFolder,
				CancelStyle = R_Ui.SO_TreeView.Get().endNewFolder,
				SubmitStyle = R_Ui.SO_TreeView.Get().makeNewFolder,
				ShowCondition = d => !d.IsReadOnly
			};

			// The folder is created in the folder currently shown, not in root, and Refresh makes
			// it appear in the listing.
			addFolderAction.Submit += (s, e) => {
				treeSelector.CurrentSource.CreateFolder(e.Text);
				treeSelector.Refresh();
			};
			treeSelector.SourceActions.Add(addFolderAction);

			// The earlier lookup means the key is absent here, so Add does not throw.
			ModFileSelectors.Add(root.CacheKey, treeSelector);

			return treeSelector;
		}
	}
}
