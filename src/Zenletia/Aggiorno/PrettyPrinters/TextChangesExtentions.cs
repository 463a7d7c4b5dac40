/*
 * Extension methods that pick an action by the concrete kind of a text change, much like a type
 * switch. One overload tells range changes from point changes, and the start and end position
 * helpers use it to read a change's coordinates as a line and column pair. The other tells delete,
 * replace and insert changes apart, and the clone helper uses it to rebuild a change through the
 * factory. A last helper runs a whole change set over a string by streaming it through a text
 * changes applier.
 */
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.Core.Common.Utils;
using System.IO;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public static class TextChangesExtentions
    {

        #region Delegate Definitions 
        /// <summary>
        /// Each position delegate reads the Value of the change's line and column members and packs
        /// them as (line, column).
        /// </summary>
        private static OnRange<Pair<int, int>> OnRangeStartPositionDelegate = (range) => { return new Pair<int, int>(range.StartLine.Value, range.StartColumn.Value); };
        private static OnPoint<Pair<int, int>> OnPointStartPositionDelegate = (point) => { return new Pair<int, int>(point.Line.Value, point.Column.Value); };
        private static OnRange<Pair<int, int>> OnRangeEndPositionDelegate = (range) => { return new Pair<int, int>(range.EndLine.Value, range.EndColumn.Value); };
        /// <summary>
        /// A point change has a single position, so it gives the same pair as its start; a point at
        /// (2,7) yields (2,7) from both helpers.
        /// </summary>
        private static OnPoint<Pair<int, int>> OnPointEndPositionDelegate = (point) => { return new Pair<int, int>(point.Line.Value, point.Column.Value); };

        /// <summary>
        /// The clone delegates make a new change from the factory with the same coordinates, and
        /// with the same Content reference for insert and replace.
        /// </summary>
        private static OnInsert<AbstractTextChange> OnInsertChangeCloneDelegate = (insertChange) =>
        {
            return TextChangesFactory.CreateInsertChange(insertChange.Line.Value, insertChange.Column.Value, insertChange.Content);
        };
        private static OnReplace<AbstractTextChange> OnReplaceChangeCloneDelegate = (replaceChange) =>
        {
            return TextChangesFactory.CreateReplaceChange(replaceChange.StartLine.Value, replaceChange.StartColumn.Value, replaceChange.EndLine.Value, replaceChange.EndColumn.Value, replaceChange.Content);
        };

        private static OnDelete<AbstractTextChange> OnDeleteChangeCloneDelegate = (deleteChange) =>
        {
            return TextChangesFactory.CreateDeleteChange(deleteChange.StartLine.Value, deleteChange.StartColumn.Value, deleteChange.EndLine.Value, deleteChange.EndColumn.Value);
        };
        #endregion Delegate Definitions

        #region Alternative of AbstractTextChange on C#

        /// <summary>
        /// Range changes are tested before point changes; a change that is neither throws
        /// InvalidOperationException.
        /// </summary>
        public static T ApplyFunctionOnTextChange<T>(this AbstractTextChange change, OnRange<T> onRange, OnPoint<T> onPoint)
        {
            if (change is AbstractRangeChange)
                return onRange((AbstractRangeChange)change);
            if (change is AbstractPointChange)
                return onPoint((AbstractPointChange)change);
            throw new System.InvalidOperationException("Unknown Text Change");
        }

        /// <summary>
        /// The first matching test wins, in the order delete, replace, insert, so this order
        /// decides which delegate runs; any other kind throws.
        /// </summary>
        public static T ApplyFunctionOnTextChange<T>(this AbstractTextChange change, OnInsert<T> onInsert, OnReplace<T> onReplace, OnDelete<T> onDelete)
        {
            if (change is DeleteChange)
                return onDelete((DeleteChange)change);
            if (change is ReplaceChange)
                return onReplace((ReplaceChange)change);
            if (change is InsertChange)
                return onInsert((InsertChange)change);
            throw new System.InvalidOperationException("Unknown Text Change");
        }

        #endregion Alternative of AbstractTextChange on C#

        /// <summary>
        /// For a range from (3,5) to (4,1) this returns (3,5), and GetEndPosition returns (4,1).
        /// </summary>
        public static Pair<int,int> GetStartPosition(this AbstractTextChange change)
        {
            return ApplyFunctionOnTextChange(change, OnRangeStartPositionDelegate, OnPointStartPositionDelegate);
        }

        public static Pair<int, int> GetEndPosition(this AbstractTextChange change)
        {
            return ApplyFunctionOnTextChange(change, OnRangeEndPositionDelegate, OnPointEndPositionDelegate);
        }

        public static AbstractTextChange CloneChange(this AbstractTextChange change)
        {
            return ApplyFunctionOnTextChange(change, OnInsertChangeCloneDelegate,OnReplaceChangeCloneDelegate,OnDeleteChangeCloneDelegate);
        }

        /// <summary>
        /// Applies the TextChanges to the inputContent
        /// </summary>
        /// <param name="changes">Holds the changes data</param>
        /// <param name="inputContent">the data to be changed</param>
        /// <returns>the changed content</returns>
        public static string ApplyChangesToString(this TextChangeSet changes,string inputContent)
        {
            StringWriter swr = new StringWriter();
            StringReader srd = new StringReader(inputContent);
            // The applier reads the input from srd and writes the changed text into swr.
            TextChangesApplier textApplier = new TextChangesApplier(changes, srd, swr);

            textApplier.ApplyChanges();
            // Closing the StringWriter keeps its buffer, so ToString still returns the written
            // text.
            swr.Close();

            return swr.ToString();
        }
    }
}
