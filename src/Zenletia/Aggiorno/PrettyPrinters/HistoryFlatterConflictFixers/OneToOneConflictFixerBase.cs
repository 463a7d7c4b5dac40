/*
 * Base for fixers handling exactly one latest change of type T that overlaps exactly one previous
 * change of type Z. Matches checks the count and both types, and stores the pair in Latest and
 * Previous only on success. Fix in a subclass reads that pair, so it must follow a successful
 * Matches.
 */
namespace Zenletia.Aggiorno.PrettyPrinters.HistoryFlatterConflictFixers
{
	using System;
	using System.Collections.Generic;
	using Zenletia.Aggiorno.TextChanges;
	internal abstract class OneToOneConflictFixerBase<T, Z> : IFlatterConflictFixer where T : AbstractTextChange where Z : AbstractTextChange
    {
		private T latest;
        private Z previous;

        protected T Latest
        {
            get { return latest; }
            set { latest = value; }
        }

        protected Z Previous
        {
            get { return previous; }
            set { previous = value; }
        }

        /// <summary>
        /// On failure nothing is overwritten, so the pair from an earlier successful match remains.
        /// </summary>
        public virtual bool Matches(AbstractTextChange latestVersionChange, IList<AbstractTextChange> prevVersionConflicts)
        {
            Boolean validForFix = false;
            if (prevVersionConflicts.Count == 1
                && latestVersionChange is T
                && prevVersionConflicts[0] is Z)
            {
                Latest =(T)latestVersionChange;
                Previous = (Z)prevVersionConflicts[0];
                validForFix = true;
            }

            return validForFix;
        }

        public abstract IEnumerable<AbstractTextChange> Fix();
    }
}
