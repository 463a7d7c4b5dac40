using System.Collections.Generic;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters.HistoryFlatterConflictFixers
{
    /// <summary>
    /// Resolves a change whose span conflicts with changes from the previous version while
    /// flattening history.
    /// </summary>
    interface IFlatterConflictFixer
    {
        /// <summary>
        /// Determines if the conflict fixer could provide a valid solution to the conflict
        /// between a new change and a list of ones.
        /// </summary>
        /// <param name="latestVersionChange">The change that conflicts</param>
        /// <param name="prevVersionConflicts">The list of changes that the change conflicts with.</param>
        /// <returns>
        /// True if the fixer could fix the conflict. False otherwise
        /// </returns>
        bool Matches(AbstractTextChange latestVersionChange, IList<AbstractTextChange> prevVersionConflicts);

        /// <summary>
        /// Fixes the conflict and returns the set of changes that are the solution
        /// </summary>
        /// <returns>The set of changes that are the solution.</returns>
        IEnumerable<AbstractTextChange> Fix();
    }
}
