using SeltaVel.Localisation.Widgets;

namespace SeltaVel.Core.Text
{
    /// <summary>
    /// A header and the paragraph under it, e.g. on a help page.
    /// </summary>
    public class HeaderAndParagraph
    {
        public HeaderAndParagraph()
            : this("", "")
        {
        }

        public HeaderAndParagraph(string header, string paragraph)
        {
            Header = new LocalStringScraped(header);
            Paragraph = new LocalStringScraped(paragraph);
        }

        public LocalStringScraped Header { get; set; }

        public LocalStringScraped Paragraph { get; set; }
    }
}
