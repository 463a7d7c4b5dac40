// Stands in for the IDE's text editor (IVsTextManager, IVsTextView and the Fonts and Colors
// settings): one open document, the file given on the command line, with the selection given there.
using System;
using System.IO;
using Zenletia.Aggiorno.Services.Interaction;

namespace VisualStudio.StandIn
{
    public class TextEditor : AbstractTextEditor, ITextEditor
    {
        private readonly string filePath;
        private readonly TextSpan selection;
        private int selectedTextBackColor = 0x00FF9933;
        private int selectedTextForeColor = 0x00FFFFFF;

        /// <summary>
        /// Lines and columns from 0, the end column just after the last selected character, as the
        /// IDE's text spans count them.
        /// </summary>
        public TextEditor(string filePath, int startLine, int startColumn, int endLine, int endColumn)
        {
            this.filePath = filePath;
            this.selection = new TextSpan(startLine, startColumn, endLine, endColumn);
        }

        public void RefreshFontAndColorCache()
        {
        }

        /// <summary>
        /// Colours as the IDE gives them (0x00BBGGRR).
        /// </summary>
        public int SelectedTextBackColor
        {
            get { return selectedTextBackColor; }
            set { selectedTextBackColor = value; }
        }

        public int SelectedTextForeColor
        {
            get { return selectedTextForeColor; }
            set { selectedTextForeColor = value; }
        }

        /// <summary>
        /// Any property name gives the selected-text back colour here, while the IDE's Fonts and
        /// Colors settings keep a separate colour for each display item.
        /// </summary>
        public int GetBackgroundColorProperty(string property)
        {
            return selectedTextBackColor;
        }

        /// <summary>
        /// The colour is dropped, so a later Get still gives the selected-text colour.
        /// </summary>
        public void SetBackgroundColorProperty(string property, int color)
        {
        }

        public int GetForegroundColorProperty(string property)
        {
            return selectedTextForeColor;
        }

        public void SetForegroundColorProperty(string property, int color)
        {
        }

        public void Append(string fileName, string newText)
        {
            File.AppendAllText(fileName, newText);
        }

        public void ReplaceSelection(string fileName, string newText)
        {
            string text = File.ReadAllText(fileName);
            int start = ToOffset(text, selection.StartLine, selection.StartColumn);
            int end = ToOffset(text, selection.EndLine, selection.EndColumn);
            File.WriteAllText(fileName, text.Substring(0, start) + newText + text.Substring(end));
        }

        /// <summary>
        /// Adds a link to the style sheet after the head tag, unless the page already refers to it.
        /// </summary>
        public void InsertCssLink(string fileName, string reference)
        {
            string text = File.ReadAllText(fileName);
            if (!SearchLinkToStylesheetInContents(text, reference))
            {
                int head = text.IndexOf("<head", StringComparison.OrdinalIgnoreCase);
                if (head >= 0)
                {
                    int insert = text.IndexOf('>', head) + 1;
                    text = text.Insert(insert, string.Format("<link href=\"{0}\" rel=\"stylesheet\" type=\"text/css\" />", reference));
                    File.WriteAllText(fileName, text);
                }
            }
        }

        public void InsertAtHead(string text)
        {
            string contents = File.ReadAllText(filePath);
            int head = contents.IndexOf("<head", StringComparison.OrdinalIgnoreCase);
            if (head >= 0)
            {
                File.WriteAllText(filePath, contents.Insert(contents.IndexOf('>', head) + 1, text));
            }
        }

        public void CloseFile(string fileName)
        {
        }

        public string CurrentFilePath
        {
            get { return filePath; }
        }

        public ITextSpan SelectionSpan
        {
            get { return selection; }
        }

        public void CleanSelectedCode()
        {
            ReplaceSelection(filePath, string.Empty);
        }

        public string SelectedCode
        {
            get
            {
                string text = File.ReadAllText(filePath);
                int start = ToOffset(text, selection.StartLine, selection.StartColumn);
                return text.Substring(start, ToOffset(text, selection.EndLine, selection.EndColumn) - start);
            }
        }

        public int[] SelectionCoordinates
        {
            get { return new int[] { selection.StartLine, selection.StartColumn, selection.EndLine, selection.EndColumn }; }
        }

        /// <summary>
        /// Only writes the start as file(line,column), counted from 1, to the console; the IDE's
        /// navigation instead opens the file and moves the view to the range.
        /// </summary>
        public void NavigateTo(string fileName, int startLine, int startColumn, int endLine, int endColumn)
        {
            Console.WriteLine("{0}({1},{2}): ", fileName, startLine + 1, startColumn + 1);
        }

        public void ActivateFile(string fileName)
        {
        }

        public bool IsActiveWindow
        {
            get { return true; }
        }

        /// <summary>
        /// The offset of a line and column from 0; lines end at '\n'.
        /// </summary>
        private static int ToOffset(string text, int line, int column)
        {
            int offset = 0;
            for (int i = 0; i < line; i++)
            {
                offset = text.IndexOf('\n', offset) + 1;
            }
            return Math.Min(offset + column, text.Length);
        }
    }

    public class TextSpan : ITextSpan
    {
        public TextSpan(int startLine, int startColumn, int endLine, int endColumn)
        {
            StartLine = startLine;
            StartColumn = startColumn;
            EndLine = endLine;
            EndColumn = endColumn;
        }

        public int StartLine { get; private set; }
        public int StartColumn { get; private set; }
        public int EndLine { get; private set; }
        public int EndColumn { get; private set; }
    }
}
