/*
 * Resolves a delete that conflicts with one replace by keeping only the Latest change and dropping
 * the replace.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters.HistoryFlatterConflictFixers
{
    class DeleteReplaceFixer : OneToOneConflictFixerBase<DeleteChange, ReplaceChange>
    {
        public override IEnumerable<AbstractTextChange> Fix()
        {
            yield return Latest;
        }
    }
}
