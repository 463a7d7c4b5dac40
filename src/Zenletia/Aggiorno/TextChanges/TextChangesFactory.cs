/*
 * Builds delete, replace and insert changes from explicit coordinates and content, with the range
 * kinds sharing one helper that sets their start and end positions.
 */
namespace Zenletia.Aggiorno.TextChanges
{
    public static class TextChangesFactory
    {
        /// <summary>
        /// Copies the four coordinates as given, without checking that the start comes before the
        /// end.
        /// </summary>
        private static void InitRangeValues(AbstractRangeChange rangeChange,
            int startLine, int startColumn, int endLine, int endColumn)
        {
            rangeChange.StartLine = startLine;
            rangeChange.StartColumn = startColumn;
            rangeChange.EndLine = endLine;
            rangeChange.EndColumn = endColumn;
        }

        public static DeleteChange CreateDeleteChange(int startLine, int startColumn, int endLine, int endColumn)
        {
            var result = new DeleteChange();
            InitRangeValues(result, startLine, startColumn, endLine, endColumn);
            return result;
        }

        /// <summary>
        /// The content is set after the range, so the change replaces the given span with newText.
        /// </summary>
        public static ReplaceChange CreateReplaceChange(int startLine, int startColumn, int endLine, int endColumn, string newText)
        {
            var result = new ReplaceChange();
            InitRangeValues(result, startLine, startColumn, endLine, endColumn);
            result.Content = newText;

            return result;
        }

        /// <summary>
        /// An insertion has a single point, given as a line and a column, instead of a range.
        /// </summary>
        public static InsertChange CreateInsertChange(int line, int column, string newText)
        {
            var result = new InsertChange();
            result.Line = line;
            result.Column = column;
            result.Content = newText;

            return result;
        }
    }
}
