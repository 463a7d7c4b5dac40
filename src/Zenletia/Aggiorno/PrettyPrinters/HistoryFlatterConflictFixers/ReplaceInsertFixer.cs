/*
 * Resolves a latest replace overlapping one previous insert by emitting a single insert at the
 * previous insert's position, carrying the replace's content.
 */
namespace Zenletia.Aggiorno.PrettyPrinters.HistoryFlatterConflictFixers
{
    using System.Collections.Generic;
    using Zenletia.Aggiorno.TextChanges;

    internal class ReplaceInsertFixer : OneToOneConflictFixerBase<ReplaceChange, InsertChange>
	{
        public override IEnumerable<AbstractTextChange> Fix()
        {
            yield return TextChangesFactory.CreateInsertChange(Previous.Line.Value, Previous.Column.Value, Latest.Content);
        }
    }
}
