namespace Zenletia.UI.Graphics.Classes
{
    /// <summary>
    /// Which text of a change a rich text box shows: the text before it or after it.
    /// </summary>
    public enum ExplainKind
    {
        Old,
        New
    }

    /// <summary>
    /// What one side of the preview shows: the coloured RTF of the text, the changes to step
    /// through and highlight, and whether it is the text before or after them.
    /// </summary>
    public class ExplainHighlightingInformation
    {
        private string rtfCode;
        public string RtfCode
        {
            get { return rtfCode; }
            set { rtfCode = value; }
        }

        private Navigation navigation;
        public Navigation Navigation
        {
            get { return navigation; }
            set { navigation = value; }
        }

        private ExplainKind explain;
        public ExplainKind Explain
        {
            get { return explain; }
            set { explain = value; }
        }
    }
}
