/*
 * Merges two conflicting replacements into one replacement that spans the earlier change's range
 * and carries the later change's text.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters.HistoryFlatterConflictFixers
{
    internal class ReplaceReplaceFixer : OneToOneConflictFixerBase<ReplaceChange, ReplaceChange>
    {
        public override IEnumerable<AbstractTextChange> Fix()
        {
            // Start and end are unwrapped with Value, so Previous must have all four positions
            // set.
            yield return TextChangesFactory.CreateReplaceChange(Previous.StartLine.Value,
                                         Previous.StartColumn.Value,
                                         Previous.EndLine.Value,
                                         Previous.EndColumn.Value,
                                         this.Latest.Content);
        }
    }
}
