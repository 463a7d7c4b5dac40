/*
 * Builds the list variant of the lines transformation as five stages run in order, each over the
 * items at its path. The stages split each range into fragments, enclose the selected lines, merge
 * the resulting changes, print the merged documents, then insert styles for each range.
 */
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Adapters;

namespace Zenletia.Aggiorno.Transformers
{
    public class LinesToListWorkflow : IAggiornoTransformation
    {
        #region IAggiornoTransformation Members

        public IWorkflowCombinator CreateWorkflow()
        {
            var splitFragmentAdapter = new SelectionFragmentsSpliterAction();
            // false makes the adapter enclose lines with ListLineEncloser.
            var lineEncloser = new LinesToParagraphsAdapter(false);
            var mergeChangesAdapter = new SelectionFragmentMergerAdapter();
            var printAdapter = new TextReplacementsPrinterAdapter();

            return new SequenceCombinator(
            new ForEachCombinator("/Ranges/", splitFragmentAdapter),
            new ForEachCombinator("/intermediate/selection/", lineEncloser),
            new ForEachCombinator("/intermediate/changes/", mergeChangesAdapter),
            new ForEachCombinator("/MergedDocuments", printAdapter),
            new ForEachCombinator("/Ranges", new StyleInsertionAdapter()));
        }

        #endregion
    }
}
