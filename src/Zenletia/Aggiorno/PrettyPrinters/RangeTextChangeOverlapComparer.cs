/*
 * Orders text changes by position and treats overlap as equality: a comparison returns 0 when the
 * changes overlap or an insert lies inside a range, -1 when the first comes earlier, and 1
 * otherwise.
 */
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    internal class RangeTextChangeOverlapComparer : BaseTextChangeComparer
    {
        protected override int CompareInsertWithRange(InsertChange a, AbstractRangeChange b)
        {
            var insertOffset = LineColumnMapper.CoordinatesOfLastChar(a.Content);
            var insertEndLine = a.Line.Value + insertOffset.First - 1;
            var insertEndColumn = GetInsertEndColumn(a, insertOffset) - 1;

            // An insert counts as overlapping only when both its start and its computed end fall
            // within the range, with the range ends included.
            if ((a.Line > b.StartLine || (a.Line == b.StartLine && a.Column >= b.StartColumn))
                && (insertEndLine < b.EndLine || (insertEndLine == b.EndLine && insertEndColumn <= b.EndColumn)))
                return 0;
            if (a.Line < b.StartLine || (a.Line == b.StartLine && a.Column <= b.StartColumn))
                return -1;
            return 1;
        }

        private static int GetInsertEndColumn(AbstractPointChange theChange, Pair<int, int> insertOffset)
        {
            if (insertOffset.First == 1)
                return theChange.Column.Value + insertOffset.Second;
            return insertOffset.Second;
        }

        protected override int CompareRangeWithInsert(AbstractRangeChange a, InsertChange b)
        {
            // Never returns 0, even when the insert sits inside the range.
            if (b.Line < a.StartLine || (b.Line == a.StartLine && b.Column <= a.StartColumn))
                return 1;
            return -1;
        }

        protected override int CompareInsertChanges(InsertChange a, InsertChange b)
        {
            // Equal positions return 1, so two inserts are never reported as equal.
            if (a.Line < b.Line || (a.Line == b.Line && a.Column < b.Column))
                return -1;
            return 1;
        }

        protected override int CompareRangeChanges(AbstractRangeChange a, AbstractRangeChange b)
        {
            if ((a.StartLine < b.StartLine || (a.StartLine == b.StartLine && a.StartColumn < b.StartColumn))
                && (a.EndLine < b.StartLine || (a.EndLine == b.StartLine && a.EndColumn < b.StartColumn)))
                return -1;
            if ((a.StartLine > b.StartLine || (a.StartLine == b.StartLine && a.StartColumn > b.StartColumn))
                && (a.StartLine > b.EndLine || (a.StartLine == b.EndLine && a.StartColumn > b.EndColumn)))
                return 1;
            // Reached when the ranges share any position, including when they only touch at an end
            // point.
            return 0;
        }
    }
}
