/*
 * Holds object definitions, read from ".object" files in "Objects". It reports flushing run Two,
 * while Materials reports One. Otherwise it supplies its folder name and extension, creates new
 * definitions that carry only the mod directory, and queues a main-thread callback that sets its
 * localised UI title and tooltip.
 */
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Types;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Containers
{
	public class Objects : AbstractContainer<ObjectDefinition>
	{
		static Objects()
		{
			_locFile = Loc.GetFile("Modding_Containers_Objects");
		}

		public Objects(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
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
				return "Objects";
			}
		}

		/// <summary>
		/// Run Two, which differs from the run One reported by Materials.
		/// </summary>
		public override FlushingRun FlushingRun
		{
			get
			{
				return FlushingRun.Two;
			}
		}

		protected override string FileExtension
		{
			get
			{
				return ".object";
			}
		}

		/// <summary>
		/// The new definition carries only the owning mod directory when it is registered and
		/// returned.
		/// </summary>
		public override IModComponent AddNew()
		{
			ObjectDefinition objectDefinition = new ObjectDefinition
			{
				ModDirectoryWithSlash = base.ModDirectoryWithSlash
			};
			this.AddComponent(objectDefinition);
			return objectDefinition;
		}

		public static ILocFile _locFile;

		private class UiCallback : ICallback
		{
			public void Do()
			{
				this._this.UiContent = new Content(_locFile.Get("Section_Objects", "Objects", true), new ToolTip(_locFile.Get("Section_Objects_Tip", "Create an object that you can later spawn in or associate to an item as a sub object.", true), 200f));
			}

			public Objects _this;
		}
	}
}
