/*
 * Runs one of three callbacks on each change in a change set, chosen by the change's kind, either
 * just for the callbacks' effects or to collect each result.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public class TextChangeSetMap<T>
    {
        TextChangeSet changeSet;
        OnInsert<T> onInsert;
        OnDelete<T> onDelete;
        OnReplace<T> onReplace;

        public TextChangeSetMap(TextChangeSet changeSet, OnInsert<T> onInsert, OnDelete<T> onDelete, OnReplace<T> onReplace)
        {
            this.changeSet = changeSet;
            this.onInsert = onInsert;
            this.onDelete = onDelete;
            this.onReplace = onReplace;
        }

        public void Iterate()
        {
            foreach (var change in this.changeSet.Changes)
            {
                // Results are discarded; the callbacks run only for their side effects, in the
                // set's order.
                change.ApplyFunctionOnTextChange<T>(onInsert, onReplace, onDelete);
            }
        }

        public IEnumerable<T> Map()
        {
            foreach (var change in this.changeSet.Changes)
            {
                // Lazy: the callbacks run only as the sequence is enumerated, and run again on
                // each new enumeration.
                yield return change.ApplyFunctionOnTextChange<T>(onInsert, onReplace, onDelete);
            }
        }
    }
}
