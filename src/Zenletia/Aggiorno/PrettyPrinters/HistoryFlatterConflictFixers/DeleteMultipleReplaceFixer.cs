/*
 * Recognises a conflict where the latest version deletes text and every conflicting change from
 * the previous version is a replace. On a match it keeps both, so that a later Fix call can use
 * them.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters.HistoryFlatterConflictFixers
{
    class DeleteMultipleReplaceFixer : IFlatterConflictFixer
    {
        private DeleteChange currentDelete;
        private IList<AbstractTextChange> prevVersionConflicts;

        /// <summary>
        /// Each cast succeeds after a successful Matches call, because Matches has checked that
        /// every element is a ReplaceChange.
        /// </summary>
        private IEnumerable<ReplaceChange> ReplaceChanges
	    {
	        get
	        {
	            foreach ( var change in prevVersionConflicts )
	            {
	                yield return (ReplaceChange) change;
	            }
	        }
	    }

        public bool Matches( AbstractTextChange latestVersionChange, IList<AbstractTextChange> prevVersionConflicts )
	    {
            // An empty conflict list still matches when the latest change is a delete, since the
            // loop never runs.
            bool result = latestVersionChange is DeleteChange;

            if (result)
            {
                foreach ( var change in prevVersionConflicts )
                {
                    result = change is ReplaceChange;
                    if ( !result ) break;
                }
            }

            if ( result )
	        {
	            this.currentDelete = (DeleteChange) latestVersionChange;
	            this.prevVersionConflicts = prevVersionConflicts;
	        }
	        return result;
	    }

	    public IEnumerable<AbstractTextChange> Fix()
	    {
	        return null;
	    }
	}
}
