/*
 * Holds item group definitions, read from ".itemgroup" files in an "Item Groups" folder. A new
 * definition gets only the owning mod directory before it is registered through AddComponent. The
 * constructor hands a callback to the main thread, which later fills UiContent with a localised
 * title and tooltip.
 */
using SeltaVel.Core.Collections;
using SeltaVel.Core.Id;
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Types;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Containers
{
	public class ItemGroups : AbstractContainer<ItemGroupDefinition>
	{
		static ItemGroups()
		{
			_locFile = Loc.GetFile("Modding_Containers_ItemGroups");
		}

		public ItemGroups(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
		{
			GameEvents.Callbacks.DispatchToMainThread(new UiCallback
			{
				_this = this
			});
		}

		protected override string DirName
		{
			get
			{
				return "Item Groups";
			}
		}

		protected override string FileExtension
		{
			get
			{
				return ".itemgroup";
			}
		}

		/// <summary>
		/// Returns the same instance it registered, so the caller can edit the new definition
		/// directly.
		/// </summary>
		public override IModComponent AddNew()
		{
			ItemGroupDefinition itemGroupDefinition = new ItemGroupDefinition
			{
				ModDirectoryWithSlash = base.ModDirectoryWithSlash
			};
			this.AddComponent(itemGroupDefinition);
			return itemGroupDefinition;
		}

		public static ILocFile _locFile;

		/// <summary>
		/// Keeps a reference back to the container because Do runs later on the main thread, after
		/// the constructor has returned.
		/// </summary>
		private class UiCallback : ICallback
		{
			public void Do()
			{
				this._this.UiContent = new Content(_locFile.Get("Section_ItemGroups", "Item groups", true), new ToolTip(_locFile.Get("Section_ItemGroups_Tip", "Define your item groups- such as missiles, CRAM cannons, APS cannons, fuel engines etc.", true), 200f));
			}

			public ItemGroups _this;
		}
	}
}
