/*
 * Resolves one latest insert overlapping one previous replace by keeping both, emitting the
 * previous replace before the insert.
 */
namespace Zenletia.Aggiorno.PrettyPrinters.HistoryFlatterConflictFixers
{
    using System.Collections.Generic;
    using Zenletia.Aggiorno.TextChanges;

    internal class InsertReplaceFixer : OneToOneConflictFixerBase<InsertChange, ReplaceChange>
    {
        public override IEnumerable<AbstractTextChange> Fix()
        {
            yield return Previous;
            yield return Latest;
        }
    }
}
