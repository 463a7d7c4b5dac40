/*
 * Folds a sequence of text change sets into one set by repeated flattening, from the last set back
 * to the first. For sets A, B, C the result is Flatten(A, Flatten(B, Flatten(C, empty))). The
 * enumerator is consumed once per call to ReproduceHistory.
 */
using Zenletia.Aggiorno.TextChanges;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public class TextChangesHistory
    {
        private readonly IContinuosChangeSetsFlatter<TextChangeSet> flattener;

        readonly IEnumerable<TextChangeSet> history;

        public TextChangesHistory(
            IContinuosChangeSetsFlatter<TextChangeSet> flattener,
            IEnumerable<TextChangeSet> history )
        {
            this.flattener = flattener;
            this.history = history;
        }

        public TextChangeSet ReproduceHistory()
        {
            var enumerator = history.GetEnumerator();
            var result = ReproduceHistoryRec( enumerator );
            enumerator.Dispose();
            return result;
        }

        private TextChangeSet ReproduceHistoryRec( IEnumerator<TextChangeSet> changes )
        {
            if ( changes.MoveNext() )
            {
                // The recursion depth equals the number of sets in the history. The innermost call
                // returns the shared empty set as the base case.
                return flattener.Flatten( changes.Current, ReproduceHistoryRec( changes ) );
            }

            return emptyTextChangeSet;
        }

        /// <summary>
        /// An empty history returns this instance itself.
        /// </summary>
        private readonly TextChangeSet emptyTextChangeSet = new TextChangeSet( "", "", new List<AbstractTextChange>() );
    }
}
