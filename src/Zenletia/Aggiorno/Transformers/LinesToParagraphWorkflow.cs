/*
 * Builds the paragraph variant of the lines transformation: the same five-stage sequence as the
 * list workflow, differing only in the flag passed to LinesToParagraphsAdapter.
 */
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Adapters;

namespace Zenletia.Aggiorno.Transformers
{
	public class LinesToParagraphWorkflow 	: IAggiornoTransformation
	{
        public IWorkflowCombinator CreateWorkflow()
        {
            var splitFragmentAdapter = new SelectionFragmentsSpliterAction();
            // true makes the adapter enclose lines with ParagraphLineEncloser.
            var lineEncloser = new LinesToParagraphsAdapter(true);
            var mergeChangesAdapter = new SelectionFragmentMergerAdapter();
            var printAdapter = new TextReplacementsPrinterAdapter();

            return new SequenceCombinator(
            new ForEachCombinator("/Ranges/", splitFragmentAdapter),
            new ForEachCombinator("/intermediate/selection/", lineEncloser),
            new ForEachCombinator("/intermediate/changes/", mergeChangesAdapter),
            new ForEachCombinator("/MergedDocuments", printAdapter),
            new ForEachCombinator("/Ranges",new StyleInsertionAdapter()));
        }
	}
}
