/*
 * Tries the registered fixers in the order they were added and remembers the first one that
 * matches a change and its conflicting earlier changes; Fix then hands off to that fixer.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters.HistoryFlatterConflictFixers
{
    class ConflictFixerComposite : IFlatterConflictFixer
    {
        IFlatterConflictFixer currentFixer;
        IList<IFlatterConflictFixer> fixers = new List<IFlatterConflictFixer>();

        public void AddFixer(IFlatterConflictFixer fixer)
        {
            fixers.Add(fixer);
        }

        public bool Matches(AbstractTextChange latestVersionChange, System.Collections.Generic.IList<AbstractTextChange> prevVersionConflicts)
        {
            var matches = false;
            // Reset on each call, so a failed match leaves no fixer, and a Fix without a preceding
            // successful Matches has nothing to hand off to.
            this.currentFixer = null;
            var enumerator = fixers.GetEnumerator();
            while (!matches && enumerator.MoveNext())
            {
                matches = enumerator.Current.Matches(latestVersionChange, prevVersionConflicts);
                if (matches)
                    currentFixer = enumerator.Current;
            }
            return matches;
        }

        public IEnumerable<AbstractTextChange> Fix()
        {
            return currentFixer.Fix();
        }
    }
}
