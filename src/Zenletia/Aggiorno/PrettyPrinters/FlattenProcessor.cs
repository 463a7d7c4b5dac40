/*
 * Merges the change lists of two change sets in position order, moving one cursor over each. When
 * a previous-version change lies before the current latest one, it is emitted, and its offset is
 * subtracted from every remaining latest change; that offset comes from a navigation tracker built
 * over the previous set. A latest change lying before the previous one is emitted as it is. On an
 * overlap, the run of previous changes overlapping that latest change goes to an
 * IFlatterConflictFixer, whose output is emitted instead. The leftovers of whichever list is not
 * exhausted are appended at the end.
 */
namespace Zenletia.Aggiorno.PrettyPrinters
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Zenletia.Aggiorno.Core.Common.Utils;
	using Zenletia.Aggiorno.Navigation;
	using Zenletia.Aggiorno.PrettyPrinters.HistoryFlatterConflictFixers;
	using Zenletia.Aggiorno.TextChanges;

	internal class FlattenProcessor
    {
        #region Fields
        /// <summary>
        /// Used as Matches then Fix for each overlap; the matched changes stay in the fixer between
        /// those two calls.
        /// </summary>
        private readonly IFlatterConflictFixer conflictFixer;
        /// <summary>
        /// InternalFlatten reads a negative result as previous-before-latest, a positive one as
        /// previous-after-latest and zero as an overlap.
        /// </summary>
        private readonly RangeTextChangeOverlapComparer overlapComparer = new RangeTextChangeOverlapComparer();
        /// <summary>
        /// Entries from latestVersionIndex onward are replaced by shifted clones whenever a
        /// previous change is consumed, so they are always read with the offsets of all previous
        /// changes already passed.
        /// </summary>
        private readonly IList<AbstractTextChange> changesInLatestVersion;
        private readonly IList<AbstractTextChange> changesInPreviousVersion;
        private readonly List<AbstractTextChange> resultantChanges = new List<AbstractTextChange>();
        private int latestVersionIndex;
        /// <summary>
        /// Built once in the constructor; its Changes list is indexed by previousVersionIndex, in
        /// step with changesInPreviousVersion, and gives each previous change's offset and output
        /// range.
        /// </summary>
        private NavigationTrackerType previousVersionChangesOffsets;
        private int previousVersionIndex;
        #endregion

        public FlattenProcessor(TextChangeSet previousVersionChanges, TextChangeSet latestVersionChanges, IFlatterConflictFixer conflictFixer)
        {
            this.conflictFixer = conflictFixer;
            changesInPreviousVersion = previousVersionChanges.Changes;
            changesInLatestVersion = latestVersionChanges.Changes;
            OffsetChangesTracker tracker = new OffsetChangesTracker();
            previousVersionChangesOffsets =  tracker.TrackNavigationChanges(previousVersionChanges);
        }

        private AbstractTextChange LatestVersionCurrentChange
        {
            get { return changesInLatestVersion[latestVersionIndex]; }
        }

        private AbstractTextChange PreviousVersionCurrentChange
        {
            get { return changesInPreviousVersion[previousVersionIndex]; }
        }

        private bool LatestVersionConsumed
        {
            get { return latestVersionIndex >= changesInLatestVersion.Count; }
        }

        private bool PreviousVersionConsumed
        {
            get { return previousVersionIndex >= changesInPreviousVersion.Count; }
        }

        private ChangeType CurrentPreviousBeforeAfterPos
        {
            get { return previousVersionChangesOffsets.Changes[previousVersionIndex]; }
        }

        private void LatestVersionAdvance()
        {
            latestVersionIndex++;
        }

        private void PreviousVersionAdvance()
        {
            previousVersionIndex++;
        }

        /// <summary>
        /// Indices are never reset, so a second call runs no loop, appends nothing and returns the
        /// same list.
        /// </summary>
        public List<AbstractTextChange> Flatten()
        {
            InternalFlatten();
            return resultantChanges;
        }

        private void InternalFlatten()
        {
            while (!PreviousVersionConsumed && !LatestVersionConsumed)
            {
                int textChangeComparison = overlapComparer.Compare(PreviousVersionCurrentChange, LatestVersionCurrentChange);

                // The shift must happen before the cursor advances, because
                // UpdateLatestVersionChanges reads the offset and the previous change at
                // previousVersionIndex.
                if (PreviousIsLocateBefore(textChangeComparison))
                {
                    resultantChanges.Add(PreviousVersionCurrentChange);
                    UpdateLatestVersionChanges();
                    PreviousVersionAdvance();
                }
                else if (PreviousIsLocatedAfter(textChangeComparison))
                {
                    // A latest change lying first needs no shift here: the offsets of the previous
                    // changes passed so far were already applied to it.
                    resultantChanges.Add(LatestVersionCurrentChange);
                    LatestVersionAdvance();
                }
                else
                {
                    // The latest cursor advances before gathering, so the shifts made during
                    // gathering skip the conflicting change and leave it as it was compared.
                    AbstractTextChange conflictingCurrent = LatestVersionCurrentChange;
                    LatestVersionAdvance();
                    IList<AbstractTextChange> previousVersionConflictingChanges =
                        GetConflictingChangesWithCurrentLatest(conflictingCurrent);
                    resultantChanges.AddRange(FixConflict(conflictingCurrent, previousVersionConflictingChanges));
                }
            }
            // The loop stops once either list is exhausted, so at most one of these calls appends
            // anything; leftover latest changes already carry every previous offset.
            AddRemainingChangesToResult(latestVersionIndex, changesInLatestVersion, resultantChanges);
            AddRemainingChangesToResult(previousVersionIndex, changesInPreviousVersion, resultantChanges);
        }

        /// <summary>
        /// Takes the current previous change without testing it, because the caller already saw it
        /// overlap. It then keeps taking previous changes while each one, moved into latest-version
        /// coordinates, still overlaps the conflicting change. Each change taken shifts the
        /// remaining latest changes, just as an emitted change would.
        /// </summary>
        private IList<AbstractTextChange> GetConflictingChangesWithCurrentLatest(AbstractTextChange conflictingCurrent)
        {
            List<AbstractTextChange> conflictingChanges = new List<AbstractTextChange>();
            conflictingChanges.Add(PreviousVersionCurrentChange);
            UpdateLatestVersionChanges();
            PreviousVersionAdvance();
            while (!PreviousVersionConsumed
                && overlapComparer.Compare(GetPrevChangeInLatestVersionPosition(), conflictingCurrent) == 0)
            {
                conflictingChanges.Add(PreviousVersionCurrentChange);
                UpdateLatestVersionChanges();
                PreviousVersionAdvance();
            }
            return conflictingChanges;
        }

        /// <summary>
        /// Relocates a clone of the current previous change to the output range the tracker
        /// recorded for it, leaving the list entry untouched; a point change takes only the range
        /// start, a range change takes the whole range.
        /// </summary>
        private AbstractTextChange GetPrevChangeInLatestVersionPosition()
        {
            var correspodingOutputPos = CurrentPreviousBeforeAfterPos.Output;
            return PreviousVersionCurrentChange.ApplyFunctionOnTextChange(
                rangeChange => GetPrevRangeChangeInLatest(rangeChange, correspodingOutputPos),
                pointChange => GetPrevPointChangeInLatest(pointChange, correspodingOutputPos));
        }

        private AbstractTextChange GetPrevPointChangeInLatest(AbstractPointChange pointChange, Services.Interaction.Engine.IRangeType correspodingOutputPos)
        {
            var clonedPointChange = (AbstractPointChange)pointChange.CloneChange();
            clonedPointChange.Line = correspodingOutputPos.StartLine;
            clonedPointChange.Column = correspodingOutputPos.StartColumn;
            return clonedPointChange;
        }

        private AbstractTextChange GetPrevRangeChangeInLatest(AbstractRangeChange rangeChange, Services.Interaction.Engine.IRangeType correspodingOutputPos)
        {
            var clonedRangeChange =(AbstractRangeChange)rangeChange.CloneChange();
            clonedRangeChange.StartLine = correspodingOutputPos.StartLine;
            clonedRangeChange.StartColumn = correspodingOutputPos.StartColumn;
            clonedRangeChange.EndLine = correspodingOutputPos.EndLine;
            clonedRangeChange.EndColumn = correspodingOutputPos.EndColumn;
            return clonedRangeChange;
        }

        private bool PreviousIsLocatedAfter(int comparisonResult)
        {
            return  comparisonResult > 0;
        }

        private bool PreviousIsLocateBefore(int comparisonResult)
        {
            return comparisonResult < 0;
        }

        private void UpdateLatestVersionChanges()
        {
            Pair<int, int> changeEffect = CurrentPreviousBeforeAfterPos.Offset;
            for (int index = latestVersionIndex; index < changesInLatestVersion.Count; index++)
            {
                changesInLatestVersion[index] = UpdateTextChange(changesInLatestVersion[index], changeEffect);
            }

        }

        private AbstractTextChange UpdateTextChange(AbstractTextChange change, Pair<int, int> changeEffect)
        {
            // The first function handles range changes and the second handles point changes.
            return change.ApplyFunctionOnTextChange(
                rangeChange => UpdateRangeChange(rangeChange, changeEffect),
                pointChange => UpdateInsertChange(pointChange, changeEffect));
        }

        private AbstractTextChange UpdateRangeChange(AbstractTextChange abstractRangeChange, Pair<int, int> changeEffect)
        {
            AbstractRangeChange newChange = (AbstractRangeChange) abstractRangeChange.CloneChange();
            newChange.StartLine = newChange.StartLine - changeEffect.First;
            newChange.EndLine = newChange.EndLine - changeEffect.First;

            UpdateColumns(abstractRangeChange, newChange, changeEffect);

            return newChange;
        }

        private AbstractTextChange UpdateInsertChange(AbstractTextChange insertChange, Pair<int, int> changeEffect)
        {

            InsertChange newInsert = (InsertChange)insertChange.CloneChange();
            newInsert.Line = newInsert.Line - changeEffect.First;
            UpdateColumns(insertChange, newInsert, changeEffect);
            return newInsert;
        }

        /// <summary>
        /// Reads the start from the unshifted original change but writes the new columns into the
        /// clone.
        /// </summary>
        private void UpdateColumns(AbstractTextChange change, AbstractTextChange newChange, Pair<int, int> changeEffect)
        {
             var endPosition = PreviousVersionCurrentChange.GetEndPosition();
            var startPosition = change.GetStartPosition();

             // Columns move only when the previous change's end position and the original change's
             // start position agree in their first component; otherwise the columns stay as they
             // are.
             if (endPosition.First == startPosition.First)
            {
                newChange.ApplyFunctionOnTextChange<object>(theRangeChange =>
                    { 
                        theRangeChange.StartColumn = theRangeChange.StartColumn - changeEffect.Second;
                        // The end column moves too only for a range that starts and ends on one
                        // line. Example: Second 3 turns single-line columns 10–14 into 7–11, while
                        // a range ending on a later line keeps its end column.
                        if (theRangeChange.StartLine == theRangeChange.EndLine)
                        {
                            theRangeChange.EndColumn = theRangeChange.EndColumn - changeEffect.Second;
                        }
                        return null;
                    }, 
                    theInsertChange => 
                    { 
                        theInsertChange.Column = theInsertChange.Column - changeEffect.Second;
                        return null;
                    });
            } 
        }

        /// <summary>
        /// Fix returns changes built from what Matches stored, so the two calls stay together; with
        /// no match, the InvalidOperationException leaves Flatten without returning a result.
        /// </summary>
        private IEnumerable<AbstractTextChange> FixConflict(AbstractTextChange latestVersionCurrentChange,
            IList<AbstractTextChange> previousVersionConflictingChanges)
        {
            if (conflictFixer.Matches(latestVersionCurrentChange, previousVersionConflictingChanges))
            {
                return conflictFixer.Fix();
            }

            throw new InvalidOperationException("no fixer registered for this conflict");
        }
        /// <summary>
        /// Appends the entries from index to the end, keeping their order.
        /// </summary>
        private static void AddRemainingChangesToResult(int index, IList<AbstractTextChange> changes,  ICollection<AbstractTextChange> resultantChanges)
        {
            for (int i = index; i < changes.Count; i++)
            {
                resultantChanges.Add(changes[i]);
            }
        }
    }
}
