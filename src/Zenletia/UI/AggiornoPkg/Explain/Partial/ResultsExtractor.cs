using System.Collections.Generic;
using System.Linq;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.UI.AggiornoPkg.Explain.Partial
{
    /// <summary>
    /// Readies the results of a transformation run on a selection for the preview.
    /// </summary>
    public static class ResultsExtractor
    {
        /// <summary>
        /// Puts the changes of the set in the order of their starting positions, as the text
        /// changes applier needs them; changes starting at the same place keep the order in which
        /// they were made.
        /// </summary>
        /// <param name="changeSet">The change set, sorted in place.</param>
        public static void PrepareChangeset(TextChangeSet changeSet)
        {
            changeSet.Changes = changeSet.Changes.OrderBy(change => change, Comparer<AbstractTextChange>.Create(new StartingPositionComparer().Compare)).ToList();
        }
    }
}
