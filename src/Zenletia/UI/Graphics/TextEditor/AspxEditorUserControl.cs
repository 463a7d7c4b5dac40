using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenletia.UI.Graphics.TextEditor
{
    /// <summary>
    /// An editor of ASPX markup for the search pattern form. Its context menu turns the markup
    /// under the caret, or the selection, into pattern variables.
    /// </summary>
    public class AspxEditorUserControl : UserControl
    {
        private readonly AspxTextEditor editor;
        private ContextMenuCallHelper menuHelper = new ContextMenuCallHelper();

        public AspxEditorUserControl()
        {
            editor = new AspxTextEditor();
            editor.Dock = DockStyle.Fill;
            editor.Font = new Font(FontFamily.GenericMonospace, 10F);
            editor.AcceptsTab = true;
            editor.WordWrap = false;
            Controls.Add(editor);
        }

        public AspxTextEditor Editor
        {
            get { return editor; }
        }

        /// <summary>
        /// The window that receives the editor's messages.
        /// </summary>
        public IMessageHandler Window
        {
            get { return editor; }
        }

        public Int32 WindowHandle
        {
            get { return editor.Handle.ToInt32(); }
        }

        /// <summary>
        /// The helper that names the variables; editors sharing one number them in one sequence.
        /// </summary>
        public ContextMenuCallHelper MenuHelper
        {
            get { return menuHelper; }
            set { menuHelper = value; }
        }

        public override string Text
        {
            get { return editor.Text; }
            set { editor.Text = value; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            editor.Focus();
        }

        /// <summary>
        /// A selection can become a single or a multiple element variable; inside a start tag the
        /// whole element can, and so can its attributes, the value under the caret and its child
        /// elements.
        /// </summary>
        public void CreateContextMenu()
        {
            ContextMenu menu = new ContextMenu();
            string text = editor.Text;
            int caret = editor.SelectionStart;
            if (editor.SelectionLength > 0)
            {
                menu.MenuItems.Add("Create Element Variable", delegate { menuHelper.PerformCreateSingleElementVarible(editor.SelectionRange, editor); });
                menu.MenuItems.Add("Create Multiple Elements Variable", delegate { menuHelper.PerformCreateMultipleElementVar(editor.SelectionRange, editor); });
            }
            else
            {
                int initIndex = menuHelper.GetInitTagIndex(text, caret);
                if (initIndex >= 0 && !menuHelper.IsIndexAtEndTag(text, caret))
                {
                    menu.MenuItems.Add("Create Element Variable", delegate { menuHelper.PerformCreateSingleElementVar(text, initIndex, editor); });
                    menu.MenuItems.Add("Create Multiple Elements Variable", delegate { menuHelper.PerformCreateMultipleElementVar(text, initIndex, editor); });
                    if (!menuHelper.IsIndexAtCommentDoctypeorDirectiveTag(text, caret))
                    {
                        int[] attributesRange = menuHelper.GetAttributesRange(text, initIndex, caret);
                        if (attributesRange.Length == 2 && attributesRange[0] <= attributesRange[1])
                        {
                            menu.MenuItems.Add("Capture All Attributes", delegate { menuHelper.PerformCaptureAllAttributes(attributesRange, editor); });
                        }
                        int[] valueRange = menuHelper.IsInAttribute(text, caret);
                        if (valueRange.Length == 2)
                        {
                            menu.MenuItems.Add("Capture Attribute Value", delegate { menuHelper.PerformCaptureAttributeValue(editor, valueRange); });
                        }
                        menu.MenuItems.Add("Capture Child Elements", delegate { menuHelper.PerformCaptureChildElements(editor, initIndex); });
                    }
                }
            }
            ContextMenu = menu;
        }
    }

    /// <summary>
    /// The text box of an AspxEditorUserControl. Lines and columns start at zero.
    /// </summary>
    public class AspxTextEditor : RichTextBox, ITextEditor, IMessageHandler
    {
        public AspxTextEditor()
        {
            DetectUrls = false;
        }

        /// <summary>
        /// The selection as a range, its content being the selected text.
        /// </summary>
        public TextRange SelectionRange
        {
            get
            {
                Point start = GetPointFromAbsolutePosition(SelectionStart);
                Point end = GetPointFromAbsolutePosition(SelectionStart + SelectionLength);
                return new TextRange(start.X, start.Y, end.X, end.Y, SelectedText);
            }
        }

        public Point GetCaretPixelPosition()
        {
            return GetPositionFromCharIndex(SelectionStart);
        }

        public Point GetLineColumnFromXY(int x, int y)
        {
            return GetPointFromAbsolutePosition(GetCharIndexFromPosition(new Point(x, y)));
        }

        public bool IsPointInsideSelection(Point lineColumn)
        {
            int index = GetAbsolutePosition(lineColumn.X, lineColumn.Y);
            return SelectionLength > 0 && index >= SelectionStart && index < SelectionStart + SelectionLength;
        }

        public void SetCaretPosition(Point lineColumn)
        {
            Select(GetAbsolutePosition(lineColumn.X, lineColumn.Y), 0);
        }

        #region ITextEditor Members

        public Point GetPointFromAbsolutePosition(int position)
        {
            int line = GetLineFromCharIndex(position);
            return new Point(line, position - GetFirstCharIndexFromLine(line));
        }

        public void Replace(TextRange range)
        {
            int start = GetAbsolutePosition(range.StartLine, range.StartCol);
            Replace(start, GetAbsolutePosition(range.EndLine, range.EndCol) - start, range.Content, true);
        }

        public void Replace(int start, int length, string text, bool selectText)
        {
            Select(start, length);
            SelectedText = text;
            if (selectText)
            {
                Select(start, text.Length);
            }
        }

        #endregion

        #region IMessageHandler Members

        private const int WM_CONTEXTMENU = 0x007B;
        private bool registered;

        /// <summary>
        /// While the container filters the editor's messages it shows the context menu itself, at
        /// the caret, so the editor's own context menu message is dropped.
        /// </summary>
        public void Register()
        {
            registered = true;
        }

        public void Unregister()
        {
            registered = false;
        }

        protected override void WndProc(ref Message m)
        {
            if (registered && m.Msg == WM_CONTEXTMENU)
            {
                return;
            }
            base.WndProc(ref m);
        }

        #endregion

        private int GetAbsolutePosition(int line, int column)
        {
            return GetFirstCharIndexFromLine(line) + column;
        }
    }
}
