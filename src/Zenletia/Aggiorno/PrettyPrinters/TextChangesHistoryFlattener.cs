/*
 * Merges two consecutive sets of text changes into one: the changes that produced the previous
 * version and the changes made on top of it. The outer flattener hands both lists to a
 * FlattenProcessor, which walks them with one cursor each, as in a merge, and uses
 * RangeTextChangeOverlapComparer to decide which change comes first. When a previous change comes
 * first, the processor emits it and shifts the lines and columns of every latest change not yet
 * emitted by that change's effect. When the two overlap, the latest change is adjusted and emitted
 * in place of the overlapping previous ones. The latest-version list and some of its change
 * objects are rewritten while this runs, and the two cursors and the result list are state shared
 * by all the processor's methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.Core.Common.Utils;


namespace Zenletia.Aggiorno.PrettyPrinters
{
    /// <summary>
    /// Flattens a pair of change sets given in order, previous first, using a new FlattenProcessor
    /// for each call.
    /// </summary>
    public class TextChangesHistoryFlattener : IContinuosChangeSetsFlatter<TextChangeSet>
    {
        public TextChanges.TextChangeSet Flatten(TextChanges.TextChangeSet changesOnPreviousVersion, TextChanges.TextChangeSet changesOnCurrentVersion)
        {
            // A fresh processor is needed per call because its cursors and result list are never
            // reset.
            var processor=new FlattenProcessor(changesOnPreviousVersion.Changes, changesOnCurrentVersion.Changes);
            // The result keeps the previous set's FilePath and OutputFileName; the current set
            // contributes only its list of changes.
            return new TextChanges.TextChangeSet(changesOnPreviousVersion.FilePath,changesOnPreviousVersion.OutputFileName, processor.Flatten());
        }

        /// <summary>
        /// Given a list of changes inLatestVersion you can move to the following version.
        /// Given another list of changes inPreviousVersion, you can move to the current version.
        /// The flatten operation is basically the set of changes inPreviousVersion composed with
        /// the set of inLatestVersion in the correct order following a specific semantics that
        /// has to define rules on how to combine overlapping text change types.
        /// </summary>
        class FlattenProcessor
        {
            /// <summary>
            /// Read through latestVersionIndex. Entries from the cursor onward are replaced with
            /// shifted clones by UpdateLatestVersionChanges, and later entries are also edited in
            /// place by UpdateNextChangesWithColumnChange, so this list and its objects change
            /// while flattening runs.
            /// </summary>
            private readonly IList<TextChanges.AbstractTextChange> changesInLatestVersion;
            private readonly IList<TextChanges.AbstractTextChange> changesInPreviousVersion;
            /// <summary>
            /// Its result is read by sign: negative means the previous change lies before the
            /// latest one, positive means after, and zero means they overlap.
            /// </summary>
            private readonly RangeTextChangeOverlapComparer overlapComparer = new RangeTextChangeOverlapComparer();
            /// <summary>
            /// Each cursor only moves forward, and its list counts as consumed once the cursor
            /// reaches the list's Count.
            /// </summary>
            private int latestVersionIndex, previousVersionIndex;
            /// <summary>
            /// Holds the output in emission order; Flatten returns this same list instance.
            /// </summary>
            private readonly List<TextChanges.AbstractTextChange> resultantChanges = new List<TextChanges.AbstractTextChange>();

            /// <summary>
            /// Keeps references to the given lists without copying them, so the caller's
            /// latest-version list is rewritten during the merge.
            /// </summary>
            public FlattenProcessor(IList<TextChanges.AbstractTextChange> previousVersionChanges, IList<TextChanges.AbstractTextChange> latestVersionChanges)
            {
                changesInPreviousVersion = previousVersionChanges;
                changesInLatestVersion = latestVersionChanges;
            }

            /// <summary>
            /// Valid only while the matching list is not consumed; callers check the Consumed
            /// property first.
            /// </summary>
            private TextChanges.AbstractTextChange LatestVersionCurrentChange { get { return changesInLatestVersion[latestVersionIndex]; } }

            private TextChanges.AbstractTextChange PreviousVersionCurrentChange { get { return changesInPreviousVersion[previousVersionIndex]; } }

            private bool LatestVersionConsumed { get { return latestVersionIndex >= changesInLatestVersion.Count; } }

            private bool PreviousVersionConsumed { get { return previousVersionIndex >= changesInPreviousVersion.Count; } }

            private void LatestVersionAdvance()
            {
                latestVersionIndex++;
            }
            private void PreviousVersionAdvance()
            {
                previousVersionIndex++;
            }

            public List<TextChanges.AbstractTextChange> Flatten()
            {
                InternalFlatten();
                return resultantChanges;
            }

            private void InternalFlatten()
            {
                while (!PreviousVersionConsumed && !LatestVersionConsumed)
                {
                    var overlapComparisonResult = overlapComparer.Compare(PreviousVersionCurrentChange, LatestVersionCurrentChange);
                    if (PreviousIsLocateBefore(overlapComparisonResult))
                    {
                        resultantChanges.Add(PreviousVersionCurrentChange);
                        // Must run before PreviousVersionAdvance, because it reads
                        // PreviousVersionCurrentChange to compute the shift.
                        UpdateLatestVersionChanges();
                        PreviousVersionAdvance();
                    }
                    else if (PreviousIsLocatedAfter(overlapComparisonResult))
                    {
                        // A latest change lying wholly before the current previous change is
                        // emitted as it is, with no coordinate adjustment.
                        resultantChanges.Add(LatestVersionCurrentChange);
                        LatestVersionAdvance();
                    }
                    else
                    {
                        // Reached only when the comparer returned zero, meaning the two current
                        // changes overlap.
                        HandleConflict();
                    }
                }
                // The loop stops as soon as either list is consumed, so at most one of these two
                // calls adds anything; leftovers are appended without further shifting.
                AddRemainingChangesToResult(latestVersionIndex, changesInLatestVersion, resultantChanges);
                AddRemainingChangesToResult(previousVersionIndex, changesInPreviousVersion, resultantChanges);
            }

            /// <summary>
            /// Runs only after the comparer returned zero, so the first pass of the loop always
            /// consumes at least one previous change. Each consecutive previous change that
            /// overlaps the same latest change is folded into it by
            /// ModifyNewChangeToReflectPreviousConsequence and skipped; the latest cursor advances
            /// once, at the end.
            /// </summary>
            private void HandleConflict()
            {
                var allOverlappingChanges = new List<AbstractTextChange>();
                var loop=true;
                // LatestVersionConsumed needs no check here because the latest cursor does not
                // move until after the loop.
                while (loop && !PreviousVersionConsumed)
                {
                    if (overlapComparer.Compare(PreviousVersionCurrentChange, LatestVersionCurrentChange) == 0)
                    {
                        // consume all the previous version overlapping ones and modify accordingly
                        ModifyNewChangeToReflectPreviousConsequence(LatestVersionCurrentChange, PreviousVersionCurrentChange);
                        allOverlappingChanges.Add(PreviousVersionCurrentChange);
                        PreviousVersionAdvance();
                    }
                    else
                    {
                        loop = false;
                    }
                }
                // FixConflictMultiple yields only the adjusted latest change, so the previous
                // changes collected above do not reach the result.
                resultantChanges.AddRange(
                    FixConflictMultiple(LatestVersionCurrentChange,allOverlappingChanges)
                    );
                LatestVersionAdvance();
            }

            /// <summary>
            /// Adjusts an overlapping latest range change in place for one previous change and
            /// shifts later latest changes on the same line. Only a range paired with an insert, or
            /// with a single-line replace, is handled; any other pairing throws
            /// NotSupportedException, which aborts the whole flatten. The parameters shadow the
            /// properties of the same names.
            /// </summary>
            private void ModifyNewChangeToReflectPreviousConsequence(TextChanges.AbstractTextChange LatestVersionCurrentChange, TextChanges.AbstractTextChange PreviousVersionCurrentChange)
            {
                if (LatestVersionCurrentChange is AbstractRangeChange && PreviousVersionCurrentChange is InsertChange)
                {
                    var rangeChange = (AbstractRangeChange)LatestVersionCurrentChange;
                    var insertChange = (InsertChange)PreviousVersionCurrentChange;
                    // if it intersects the last line
                    if (insertChange.Line == rangeChange.EndLine)
                    {
                        // Example: inserting "abc" on the range's end line when EndColumn is 20
                        // leaves EndColumn 17; the start column is not changed.
                        rangeChange.EndColumn -= insertChange.Content.Length;
                    }
                    // The offset passed on is negative, so later latest changes on the insert's
                    // line past its column move left by the inserted length.
                    var insertLine = insertChange.Line.Value;
                    var insertColumn = insertChange.Column.Value;
                    // how many characters were added 
                    var columnChangesOffset = -insertChange.Content.Length;
                    // update the following changes
                    UpdateNextChangesWithColumnChange(insertLine, insertColumn, columnChangesOffset);
                    return;
                }
                if (LatestVersionCurrentChange is AbstractRangeChange && PreviousVersionCurrentChange is ReplaceChange)
                {
                    var replaceChange = (ReplaceChange)PreviousVersionCurrentChange;
                    var rangeChange = (AbstractRangeChange)LatestVersionCurrentChange;
                    if (replaceChange.StartLine == replaceChange.EndLine)
                    {
                        // New text length minus the replaced width, both ends inclusive. Example:
                        // columns 5 to 9 replaced by two characters gives 2 - 5 = -3, so EndColumn
                        // grows by 3 and later changes on that line move right by 3.
                        var lengthChange = replaceChange.Content.Length - (replaceChange.EndColumn.Value + 1 - replaceChange.StartColumn.Value);
                        rangeChange.EndColumn -= lengthChange;
                        // update the following changes on the same line
                        UpdateNextChangesWithColumnChange(replaceChange.StartLine.Value, replaceChange.StartColumn.Value, -lengthChange);
                    }
                    else
                    {
                        throw new NotSupportedException("Multiline replacement effect could not could not be processed");
                    }
                    return;
                }
                throw new NotSupportedException(String.Format("Change modification combination not supported:{0} - {1}", LatestVersionCurrentChange.GetType().ToString(), PreviousVersionCurrentChange.GetType().ToString()));
            }

            /// <summary>
            /// Walks only the latest changes after the current one and moves any insert point or
            /// range endpoint that sits on the given line strictly after the given column;
            /// positions at or before it, or on other lines, stay put. Objects are changed in
            /// place, not cloned. A change that is neither an insert nor a range throws
            /// InvalidOperationException.
            /// </summary>
            private void UpdateNextChangesWithColumnChange(int line, int column, int offsetChange)
            {
                for (var i = latestVersionIndex + 1; i < changesInLatestVersion.Count; i++)
                {
                    AbstractTextChange change = changesInLatestVersion[i];
                    if (changesInLatestVersion[i] is InsertChange)
                    {
                        InsertChange insertChange = (InsertChange)change;
                        if (insertChange.Line == line && insertChange.Column > column)
                        {
                            insertChange.Column += offsetChange;
                        }
                    }
                    else if (changesInLatestVersion[i] is AbstractRangeChange)
                    {
                        AbstractRangeChange rangeChange = (AbstractRangeChange)changesInLatestVersion[i];
                        if (rangeChange.StartLine == line && rangeChange.StartColumn > column)
                        {
                            rangeChange.StartColumn += offsetChange;
                        }
                        if (rangeChange.EndLine == line && rangeChange.EndColumn > column)
                        {
                            rangeChange.EndColumn += offsetChange;
                        }
                    }
                    else
                    {
                        throw new InvalidOperationException(String.Format("Unexpected text change found: {0}", changesInLatestVersion[i].GetType().Name));
                    }
                }
            }

            /// <summary>
            /// Positive means the previous change lies after the latest one, so the latest one is
            /// emitted first.
            /// </summary>
            private bool PreviousIsLocatedAfter(int comparisonResult)
            {
                return comparisonResult > 0;
            }

            /// <summary>
            /// Negative means the previous change lies before the latest one and can be emitted
            /// first.
            /// </summary>
            private bool PreviousIsLocateBefore(int comparisonResult)
            {
                return comparisonResult < 0;
            }

            /// <summary>
            /// Maps every latest change from the cursor onward, the current one included, across
            /// the effect of the previous change about to be emitted, writing shifted clones back
            /// into the list. A zero effect on both lines and columns leaves the list as it is.
            /// </summary>
            private void UpdateLatestVersionChanges()
            {
                var changeEffect = GetChangeEffect(PreviousVersionCurrentChange);
                if (changeEffect.First == 0 && changeEffect.Second == 0) return;
                // read all the forwarded changes and modify it line and column
                for (int remainingInNewVersion = latestVersionIndex; remainingInNewVersion < changesInLatestVersion.Count; remainingInNewVersion++)
                {
                    changesInLatestVersion[remainingInNewVersion] = UpdateTextChange(changesInLatestVersion[remainingInNewVersion], changeEffect);
                }
            }

            /// <summary>
            /// Dispatches on the change kind: ranges go to UpdateRangeChange and insert points to
            /// UpdateInsertChange; both return a clone and leave the original object untouched.
            /// </summary>
            private AbstractTextChange UpdateTextChange(TextChanges.AbstractTextChange change, Pair<int, int> changeEffect)
            {
                return change.ApplyFunctionOnTextChange(
                    rangeChange => UpdateRangeChange(rangeChange, changeEffect),
                    pointChange => UpdateInsertChange(pointChange, changeEffect));
            }

            private TextChanges.AbstractTextChange UpdateRangeChange(TextChanges.AbstractTextChange abstractRangeChange, Pair<int, int> changeEffect)
            {
                var clonedChange = (AbstractRangeChange)abstractRangeChange.CloneChange();
                clonedChange.StartLine -= changeEffect.First;
                clonedChange.EndLine -= changeEffect.First;
                UpdateColumns(abstractRangeChange, clonedChange, changeEffect);
                return clonedChange;
            }

            private TextChanges.AbstractTextChange UpdateInsertChange(TextChanges.AbstractTextChange insertChange, Pair<int, int> changeEffect)
            {
                var updatedInsertChange = (InsertChange)insertChange.CloneChange();
                updatedInsertChange.Line -= changeEffect.First;
                UpdateColumns(insertChange, updatedInsertChange, changeEffect);
                return updatedInsertChange;
            }

            private void UpdateColumns(TextChanges.AbstractTextChange change, TextChanges.AbstractTextChange newChange, Pair<int, int> changeEffect)
            {
                var previousChangeEndPosition = PreviousVersionCurrentChange.GetEndPosition();
                var currentChangeStartPosition = change.GetStartPosition();
                // effect columns
                if (previousChangeEndPosition.First == currentChangeStartPosition.First)
                {
                    // Used only for its side effects on the clone, hence the object type argument
                    // and the null results.
                    newChange.ApplyFunctionOnTextChange<object>
                        (theRangeChange =>
                        {
                            theRangeChange.StartColumn -= changeEffect.Second;
                            if (theRangeChange.StartLine == theRangeChange.EndLine)
                                theRangeChange.EndColumn -= changeEffect.Second;
                            return null;
                        }, theInsertChange =>
                        {
                            theInsertChange.Column -= changeEffect.Second;
                            return null;
                        });
                }
            }

            /// <summary>
            /// Returns the net shift one previous change causes, as (lines, columns), chosen by its
            /// kind: insert, replace or delete.
            /// </summary>
            private static Pair<int, int> GetChangeEffect(TextChanges.AbstractTextChange change)
            {
                return change.ApplyFunctionOnTextChange(GetInsertEffect, GetReplaceEffect, GetDeleteEffect);
            }

            private static Pair<int, int> GetReplaceEffect(ReplaceChange replaceChange)
            {
                // One is subtracted from the line of the content's last character to get the line
                // offset, and its column is the column offset; both are then netted against the
                // span being replaced.
                var lineOfChar = LineColumnMapper.CoordinatesOfLastChar(replaceChange.Content);
                var linesOffset=lineOfChar.First-1;
                var colOffset=lineOfChar.Second;
                return new Pair<int, int>(GetReplaceLinesEffect(replaceChange,linesOffset), GetReplaceColumnsEffect(replaceChange, linesOffset, colOffset));
            }

            /// <summary>
            /// Single-line: column offset minus the replaced width. Example: columns 4 to 6
            /// replaced by content whose last character is at column 5 gives 5 - 3 = 2. For a
            /// multi-line span only EndColumn is subtracted.
            /// </summary>
            private static int GetReplaceColumnsEffect(TextChanges.AbstractRangeChange replaceChange, int linesOffset, int colOffset)
            {
                var insertedChars = colOffset;
                if (replaceChange.StartLine == replaceChange.EndLine)
                {
                    var previousDeletedChars = replaceChange.EndColumn - replaceChange.StartColumn + 1;
                    return insertedChars - previousDeletedChars.Value;
                }
                else
                {
                    var charsInLastLine = replaceChange.EndColumn;
                    return colOffset-charsInLastLine.Value;
                }
            }

            private static int GetReplaceLinesEffect(TextChanges.AbstractRangeChange replaceChange, int linesOffset)
            {
                var insertedLines = linesOffset;
                var previousLines = replaceChange.EndLine - replaceChange.StartLine;
                return insertedLines - previousLines.Value;
            }

            private static Pair<int, int> GetDeleteEffect(DeleteChange deleteChange)
            {
                var deletedLines = deleteChange.EndLine - deleteChange.StartLine;
                return new Pair<int, int>(-deletedLines.Value, GetDeleteColumnEffect(deleteChange));
            }

            private static int GetDeleteColumnEffect(AbstractRangeChange deleteChange)
            {
                if (deleteChange.StartLine == deleteChange.EndLine)
                {
                    // in the same line were deleted the difference
                    var deletedChars = deleteChange.EndColumn - deleteChange.StartColumn + 1;
                    return -deletedChars.Value;
                }
                else
                {
                    // the last line is deleted but they preserve the rest of the first line
                    return -(deleteChange.EndColumn.Value + 1 - deleteChange.StartColumn.Value);
                }
            }

            private static Pair<int, int> GetInsertEffect(InsertChange insertChange)
            {
                var lineOfChar = LineColumnMapper.CoordinatesOfLastChar(insertChange.Content);
                return new Pair<int, int>(lineOfChar.First - 1, lineOfChar.Second);
            }

            private static IEnumerable<AbstractTextChange> FixConflict(AbstractTextChange latestVersionCurrentChange, AbstractTextChange previousVersionCurrentChange)
            {
                if (latestVersionCurrentChange is ReplaceChange
                    && previousVersionCurrentChange is ReplaceChange)
                {
                    var latest = (ReplaceChange)latestVersionCurrentChange;
                    var previous = (ReplaceChange)previousVersionCurrentChange;
                    yield return
                        TextChangesFactory.CreateReplaceChange(previous.StartLine.Value, previous.StartColumn.Value,
                                                               previous.EndLine.Value, previous.EndColumn.Value,
                                                               latest.Content);
                }
                else if (latestVersionCurrentChange is InsertChange
                         && previousVersionCurrentChange is ReplaceChange)
                {
                    yield return previousVersionCurrentChange;
                    yield return latestVersionCurrentChange;
                }
                else if (latestVersionCurrentChange is ReplaceChange
                    && previousVersionCurrentChange is InsertChange)
                {
                    var latest = (ReplaceChange)latestVersionCurrentChange;
                    var previous = (InsertChange)previousVersionCurrentChange;
                    yield return
                        TextChangesFactory.CreateInsertChange(previous.Line.Value,
                                                              previous.Column.Value,
                                                              latest.Content);
                }
                else
                {
                    yield return latestVersionCurrentChange;
                }
            }

            /// <summary>
            /// Yields the latest change alone, whatever previous changes are passed in.
            /// </summary>
            private static IEnumerable<AbstractTextChange> FixConflictMultiple(AbstractTextChange latestVersionCurrentChange, List<AbstractTextChange> previousVersionCurrentChanges)
            {
                yield return latestVersionCurrentChange;
            }

            /// <summary>
            /// Appends changes from index to the end, in order; an index at or past Count adds
            /// nothing.
            /// </summary>
            private static void AddRemainingChangesToResult(int index, IList<TextChanges.AbstractTextChange> changes, ICollection<TextChanges.AbstractTextChange> resultantChanges)
            {
                for (var i = index; i < changes.Count; i++)
                {
                    resultantChanges.Add(changes[i]);
                }
            }
        }
    }
}
