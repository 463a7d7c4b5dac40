/*
 * Resolves a latest change overlapping two or more previous changes by dropping those previous
 * changes and keeping only the latest one. Matches records the latest change even when it returns
 * false.
 */
namespace Zenletia.Aggiorno.PrettyPrinters.HistoryFlatterConflictFixers
{
    using System.Collections.Generic;
    using TextChanges;

    internal class OneToManyConflictFixer : IFlatterConflictFixer
    {
        AbstractTextChange latest;

        public bool Matches(AbstractTextChange latestVersionChange, IList<AbstractTextChange> prevVersionConflicts)
        {
            latest = latestVersionChange;
            return prevVersionConflicts.Count > 1;
        }

        public IEnumerable<AbstractTextChange> Fix()
        {
            yield return latest;
        }
    }
}
