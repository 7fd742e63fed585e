/*
 * Describes one help page as a category plus an ordered list of header and paragraph pairs, and
 * builds its editor: the identifier field, the base editor, the category, then two text fields per
 * entry with insert and delete buttons, and an add button at the end. The list is changed inside
 * the drawing loop, so the loop index and count are adjusted by hand.
 */
using System.Collections.Generic;
using SeltaVel.Core.Text;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Modding.Types
{
    public class HelpPageDefinition : ModComponentAbstract
    {
        public static ILocFile _locFile = Loc.GetFile("Modding_Types_HelpPageDefinition");

        public List<HeaderAndParagraph> Contents { get; set; }

        public string Category { get; set; } = "";

        public HelpPageDefinition()
        {
            // Gives new pages a default display name; Contents starts empty.
            ComponentId.Name = "New help page";
            Contents = new List<HeaderAndParagraph>();
        }

        public override void GuiEditor()
        {
            MapEditorGuiCommon.GuidDisplayer(_locFile.Get("Display_Identifier", "Identifier"), ComponentId,
                true, null, new ToolTip(_locFile.Get("Display_Identifier_Tip", "Copy the identifier of this help page and paste it into an Item Definition to link that block to this help page via the Inventory UI.")));

            base.GuiEditor();

            Category = MapEditorGuiCommon.StringEditor(_locFile.Get("Input_Category", "Category"), Category, new ToolTip(_locFile.Get("Input_Category_Tip", "Put a category name. This is for sorting on the main manual interface")));

            int i = 0;
            var count = Contents.Count;

            MapEditorGuiCommon.DisplayHeader(_locFile.Get("Display_BelowIs", "Below is the content that will actually be displayed in the help UI"),
                new ToolTip(_locFile.Get("Display_BelowIs_Tip", "Everything else is just for helping you keep track of your mod content")));

            for (i = 0; i < count; i++)
            {
                var content = Contents[i];
                // The label reads "Super Header" while the paragraph is empty, matching the
                // tooltip's rule that a header with no paragraph becomes a super heading.
                content.Header.ScrapableEnglish = MapEditorGuiCommon.StringEditor(
                    (content.Paragraph.ToString().Length == 0 ? "Super Header " : "Header ") + i,
                    content.Header.ScrapableEnglish, new ToolTip("Edit the header. If there is no text associated with the paragraph part this header will turn into a super heading."));

                content.Paragraph.ScrapableEnglish = MapEditorGuiCommon.StringEditor(
                    "Content " + i,
                    content.Paragraph.ScrapableEnglish,
                    new ToolTip("Edit the content. Wipe it to turn the header into a super header."));

                if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_InsertNewContent", "Insert new content before this one"),
                        new ToolTip(_locFile.Get("Button_InsertNewContent_Tip", "Add a new header and or content here.")))
                )
                {
                    // Inserting at i shifts the current entry to i + 1; raising count keeps the
                    // loop going far enough to reach the shifted last entry.
                    Contents.Insert(i, new HeaderAndParagraph());
                    count++;
                }

                if (MapEditorGuiCommon.DeleteButton(_locFile.Get("Button_DeleteThisOne", "Delete this one"),
                    new ToolTip(_locFile.Get("Button_DeleteThisOne_Tip", "Permanently remove the last header and content"))))
                {
                    // After removal the next entry slides into slot i, so i is stepped back to
                    // visit it next; with three entries, deleting entry 1 leaves two, and the loop
                    // continues at i = 1 with the former entry 2.
                    Contents.RemoveAt(i);
                    i--;
                    count--;
                }
            }

            if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_AddNewContentOn", "Add new content on the end"),
                    new ToolTip(_locFile.Get("Button_AddNewContentOn_Tip", "Add a new header and/or content on the end of the list."))))
            {
                Contents.Add(new HeaderAndParagraph());
                count++;
            }
        }
    }
}
