/*
 * Builds the rows pipeline, which runs these stages in order: split ranges into selection
 * fragments, apply AddRowsToTextArea to each selection, merge the resulting changes, then print
 * text replacements for each merged document.
 */
using Zenletia.Aggiorno.Adapters;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.PrettyPrinters;

namespace Zenletia.Aggiorno.Transformers
{
	public class AddRowsToTextAreaWorkflow : IAggiornoTransformation
	{
		public IWorkflowCombinator CreateWorkflow()
		{
			return new SequenceCombinator(new[]
            {
                new ForEachCombinator("/Ranges/", new SelectionFragmentsSpliterAction()),
                new ForEachCombinator("/intermediate/selection/", new AddRowsToTextArea()),
                new ForEachCombinator("/intermediate/Changes/", new SelectionFragmentMergerAdapter()),
                new ForEachCombinator("/MergedDocuments", new TextReplacementsPrinterAdapter())
            });
		}
	}
}
