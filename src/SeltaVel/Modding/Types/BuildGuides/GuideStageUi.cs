/*
 * Builds a console window for editing the header, content and extra note of one guide stage; the
 * step number is used only in the window title. BuildInterface makes a centred window at 0.4 of
 * the screen with the text prompt hidden, plus a single standard segment. Three TextInput
 * interpretters are added to it, each reading and writing the matching ScrapableEnglish text of
 * the focused GuideElement. The content and extra-note inputs are kept so they can be switched to
 * multi-line text areas once added.
 */
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Types.BuildGuides
{
	public class GuideStageUi : ConsoleUi<GuideElement>
	{
		public static ILocFile _locFile = Loc.GetFile("Modding_Types_BuildGuides_GuideStageUI");

		private readonly int _stepNumber;

		public GuideStageUi(GuideElement stage, int stepNumber)
			: base(stage)
		{
			_stepNumber = stepNumber;
		}

		protected override ConsoleWindow BuildInterface(string suggestedName = "")
		{
			ConsoleWindow consoleWindow = NewWindow(0, _locFile.Format("WindowTitle", "Stage description of step {0}", _stepNumber), new CentralRectangle(0.4f, 0.4f));
			consoleWindow.DisplayTextPrompt = false;
			ScreenSegmentStandard screenSegmentStandard = consoleWindow.Screen.CreateStandardSegment();
			screenSegmentStandard.AddInterpretter(SeltaVel.Ui.Consoles.Interpretters.Subjective.Texts.TextInput<GuideElement>.Quick(base._focus, M.m((GuideElement I) => I.Name.ScrapableEnglish), _locFile.Get("Input_Header", "Header"), new ToolTip(_locFile.Get("Input_Header_Tip", "Set the header, or title, of this stage"), 200f), delegate(GuideElement I, string s)
			{
				I.Name.ScrapableEnglish = s;
			}));
			// The returned interpretter is kept here so UseTextArea can be set on it below.
			SeltaVel.Ui.Consoles.Interpretters.Subjective.Texts.TextInput<GuideElement> contentInput = screenSegmentStandard.AddInterpretter(SeltaVel.Ui.Consoles.Interpretters.Subjective.Texts.TextInput<GuideElement>.Quick(base._focus, M.m((GuideElement I) => I.Description.ScrapableEnglish), _locFile.Get("Input_Content", "Content"), new ToolTip(_locFile.Get("Input_Content_Tip", "Set the main piece of content"), 200f), delegate(GuideElement I, string s)
			{
				I.Description.ScrapableEnglish = s;
			}));
			SeltaVel.Ui.Consoles.Interpretters.Subjective.Texts.TextInput<GuideElement> extraNoteInput = screenSegmentStandard.AddInterpretter(SeltaVel.Ui.Consoles.Interpretters.Subjective.Texts.TextInput<GuideElement>.Quick(base._focus, M.m((GuideElement I) => I.ExtraNote.ScrapableEnglish), _locFile.Get("Input_ExtraNote", "Extra note"), new ToolTip(_locFile.Get("Input_ExtraNote_Tip", "Add an additional note, displayed in a smaller size"), 200f), delegate(GuideElement I, string s)
			{
				I.ExtraNote.ScrapableEnglish = s;
			}));
			contentInput.UseTextArea = true;
			extraNoteInput.UseTextArea = true;
			return consoleWindow;
		}
	}
}
