/*
 * Pairs a transformation item, given at construction, with before and after highlighting
 * information; all three are plain read-write properties whose setters do no checking.
 */
using Zenletia.UI.Graphics.Highlight_VB6;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.Graphics.Classes
{
    public class ExplainFileInfo
    {
        /// <summary>
        /// Only the item is set here, so both highlighting properties read as null until a caller
        /// assigns them.
        /// </summary>
        public ExplainFileInfo(ITransformationItem item)
        {
            this.item = item;
        }

        private ITransformationItem item;

        public ITransformationItem Item
        {
            get { return item; }
            set { item = value; }
        }

        private ExplainHighlightingInformation beforeRichTextBox;

        public ExplainHighlightingInformation BeforeRichTextBox
        {
            get { return beforeRichTextBox; }
            set { beforeRichTextBox = value; }
        }

        private ExplainHighlightingInformation afterRichTextBox;

        public ExplainHighlightingInformation AfterRichTextBox
        {
            get { return afterRichTextBox; }
            set { afterRichTextBox = value; }
        }
    }
}
