/*
 * Holds tip-of-the-day definitions, read from ".tipoftheday" files in a folder named
 * "TipOfTheDay", with no spaces, unlike the other containers. New definitions carry only the
 * owning mod directory. The constructor queues a main-thread callback that sets the container's
 * localised section title and tooltip.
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
	public class TipsOfTheDay : AbstractContainer<TipOfTheDayDefinition>
	{
		static TipsOfTheDay()
		{
			_locFile = Loc.GetFile("Modding_Containers_TipsOfTheDay");
		}

		public TipsOfTheDay(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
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
				return "TipOfTheDay";
			}
		}

		protected override string FileExtension
		{
			get
			{
				return ".tipoftheday";
			}
		}

		/// <summary>
		/// Registers the new definition through AddComponent and returns that same instance for
		/// editing.
		/// </summary>
		public override IModComponent AddNew()
		{
			TipOfTheDayDefinition tipOfTheDayDefinition = new TipOfTheDayDefinition
			{
				ModDirectoryWithSlash = base.ModDirectoryWithSlash
			};
			this.AddComponent(tipOfTheDayDefinition);
			return tipOfTheDayDefinition;
		}

		public static ILocFile _locFile;

		/// <summary>
		/// Holds the container so Do can set its UiContent once the main thread runs it.
		/// </summary>
		private class UiCallback : ICallback
		{
			public void Do()
			{
				this._this.UiContent = new Content(_locFile.Get("Section_TipsOfTheDay", "Tips of the day", true), new ToolTip(_locFile.Get("Section_TipsOfTheDay_Tip", "Write tips about your mod that will appear in loading screens.", true), 200f));
			}

			public TipsOfTheDay _this;
		}
	}
}
