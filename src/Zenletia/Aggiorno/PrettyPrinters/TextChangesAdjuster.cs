/*
 * Rewrites an ordered list of text changes so that a change overlapping its predecessor on the
 * same line is moved to start where the predecessor ends. Adjust keeps the first change as it is
 * and passes each later one through FixOverlap, then FixDeleteFollowedByInsert. Both compare it
 * with the previous change as already corrected, which is held in two fields between steps.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public class TextChangesAdjuster
    {
        /// <summary>
        /// The previous change after correction; InsertOverlapsWithDelete reads it before Adjust
        /// replaces it with the current result.
        /// </summary>
        private AbstractTextChange lastTextChange;
        private IRangeType lastChangePosition;

        /// <summary>
        /// Moves an insert one column right, keeping its content: (2, 6) becomes (2, 7).
        /// </summary>
        private static InsertChange ShiftInsertRight(InsertChange insert)
        {
            return TextChangesFactory.CreateInsertChange(insert.Line.Value, insert.Column.Value + 1, insert.Content);
        }

        private bool InsertOverlapsWithDelete(AbstractTextChange current)
        {
            bool res = false;

            if ((current is InsertChange) && (lastTextChange is DeleteChange))
            {
                InsertChange insert = (InsertChange)current;
                DeleteChange delete = (DeleteChange)lastTextChange;

                // An insert on the delete's last line, at or before its end column, falls inside
                // the deleted span; a delete ending at (2, 6) and an insert at (2, 6) match.
                res = (insert.Line == delete.EndLine)
                        && (insert.Column <= delete.EndColumn);
            }
            return res;
        }

        private static bool CurrentChangeOverlapsWithPrevious(IRangeType lastInputChangeCorrectedRange, IRangeType currentChangeRange)
        {
            // Only the start lines are compared; when they match, a previous end column past the
            // current start column counts as overlap, for example a previous change ending at
            // column 10 and a current one starting at 8.
            return lastInputChangeCorrectedRange.StartLine == currentChangeRange.StartLine
                && lastInputChangeCorrectedRange.EndColumn > currentChangeRange.StartColumn;
        }

        private static AbstractTextChange SetCurrentStartPosWithPrevEndPos(IRangeType lastInputChangeCorrectedRange, AbstractTextChange currentTextChange)
        {
            var currentChangeStart = currentTextChange.GetStartPosition();
            var currentChangeEnd = currentTextChange.GetEndPosition();
            int rangeFinalLine = lastInputChangeCorrectedRange.EndLine + currentChangeEnd.First - currentChangeStart.First;
            int rangeFinalCol = currentChangeStart.First == currentChangeEnd.First ?
                                    lastInputChangeCorrectedRange.EndColumn + currentChangeEnd.Second - currentChangeStart.Second
                                    :
                                    currentChangeEnd.Second;

            return currentTextChange.ApplyFunctionOnTextChange<AbstractTextChange>(
                       insertion => TextChangesFactory.CreateInsertChange(lastInputChangeCorrectedRange.EndLine,
                                                                          lastInputChangeCorrectedRange.EndColumn,
                                                                          insertion.Content),
                        replace => TextChangesFactory.CreateReplaceChange(lastInputChangeCorrectedRange.EndLine,
                                             lastInputChangeCorrectedRange.EndColumn,
                                             rangeFinalLine,
                                             rangeFinalCol,
                                             replace.Content),
                        delete => TextChangesFactory.CreateDeleteChange(lastInputChangeCorrectedRange.EndLine,
                                        lastInputChangeCorrectedRange.EndColumn,
                                        rangeFinalLine,
                                        rangeFinalCol));
        }

        private static IRangeType GetChangePosition(AbstractTextChange change)
        {
            // Range changes yield their own span; point changes yield a zero-width range at the
            // point.
            return change.ApplyFunctionOnTextChange(
                                    (rangeChange => NavigationTrackerFactory.CreateRange(rangeChange.StartLine.Value,
                                                                                      rangeChange.StartColumn.Value,
                                                                                      rangeChange.EndLine.Value,
                                                                                      rangeChange.EndColumn.Value)),
                                    (pointChange => NavigationTrackerFactory.CreateRange(pointChange.Line.Value,
                                                                                      pointChange.Column.Value,
                                                                                      pointChange.Line.Value,
                                                                                      pointChange.Column.Value)));
        }

        private AbstractTextChange CorrectChangePosition(AbstractTextChange currentChange)
        {
            // The order matters: an insert that FixOverlap pulls to a delete's end column is then
            // caught by the delete check and moved one further. A delete of (2, 4)-(2, 6) and an
            // insert at (2, 5) end with the insert at (2, 7).
            return FixDeleteFollowedByInsert(FixOverlap(currentChange));
        }

        private AbstractTextChange FixDeleteFollowedByInsert(AbstractTextChange currentChange)
        {
            if (InsertOverlapsWithDelete(currentChange))
                return ShiftInsertRight((InsertChange)currentChange);
            return currentChange;
        }

        private AbstractTextChange FixOverlap(AbstractTextChange currentChange)
        {
            IRangeType currentRange = GetChangePosition(currentChange);

            if (CurrentChangeOverlapsWithPrevious(lastChangePosition, currentRange))
                return SetCurrentStartPosWithPrevEndPos(lastChangePosition, currentChange);
            return currentChange;
        }

        public TextChangeSet Adjust(TextChangeSet changesToFix)
        {

            List<AbstractTextChange> changes = new List<AbstractTextChange>();

            bool firstChange = true;

            foreach (var change in changesToFix.Changes)
            {
                if (firstChange)
                {
                    this.lastTextChange = change;
                    firstChange = false;
                }
                else
                {
                    this.lastTextChange = CorrectChangePosition(change);
                }
                // Recorded after correction, so the next change is compared with where this one
                // now sits.
                lastChangePosition = GetChangePosition(this.lastTextChange);
                changes.Add(lastTextChange);
            }

            return new TextChangeSet(changesToFix.FilePath, changesToFix.OutputFileName, changes);
        }
    }
}
