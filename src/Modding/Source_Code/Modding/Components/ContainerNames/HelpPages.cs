/*
 * Holds help page definitions, stored as ".helpage" files under a "Help Pages" folder, and gives
 * that folder name and extension to its base container. New pages are seeded with two sample
 * entries before they are registered. The constructor queues a callback on the main thread, and
 * that callback later sets the localised section title and tooltip shown for this container.
 */
using SeltaVel.Core.Text;
using SeltaVel.Core.Threading.Callbacks;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Types;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Containers
{
	public class HelpPages : AbstractContainer<HelpPageDefinition>
	{
		static HelpPages()
		{
			_locFile = Loc.GetFile("Modding_Containers_HelpPages");
		}

		/// <summary>
		/// The UI content is not built here. It is dispatched to the main thread, so UiContent may
		/// still be unset right after construction returns.
		/// </summary>
		public HelpPages(string directoryWithTrailingSlash) : base(directoryWithTrailingSlash)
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
				return "Help Pages";
			}
		}

		protected override string FileExtension
		{
			get
			{
				return ".helpage";
			}
		}

		public override IModComponent AddNew()
		{
			HelpPageDefinition helpPageDefinition = new HelpPageDefinition
			{
				ModDirectoryWithSlash = ModDirectoryWithSlash
			};
			// A new page starts with two sample entries: a header whose paragraph text is empty,
			// then a header paired with a paragraph.
			helpPageDefinition.Contents.Add(new HeaderAndParagraph("Just a header", ""));
			helpPageDefinition.Contents.Add(new HeaderAndParagraph("Topic with a...", "Paragraph of text"));
			AddComponent(helpPageDefinition);
			return helpPageDefinition;
		}

		/// <summary>
		/// Loaded once in the static constructor and shared by every instance's callback.
		/// </summary>
		public static ILocFile _locFile;

		private class UiCallback : ICallback
		{
			public void Do()
			{
				// Each lookup passes its key together with the English text to use.
				this._this.UiContent = new Content(_locFile.Get("Section_HelpPages", "Help pages", true), new ToolTip(_locFile.Get("Section_HelpPages_Tip", "View all help pages that have been defined in this mod.", true), 200f));
			}

			public HelpPages _this;
		}
	}
}
