/*
 * Builds the cols pipeline as a sequence of four stages: split the ranges into selection
 * fragments, apply AddColsToTextArea to each selection, merge the changes it produces, and print
 * the replacements for every merged document.
 */
using Zenletia.Aggiorno.Adapters;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.PrettyPrinters;

namespace Zenletia.Aggiorno.Transformers
{
	public class AddColsToTextAreaWorkflow : IAggiornoTransformation
	{
		public IWorkflowCombinator CreateWorkflow()
		{
			return new SequenceCombinator(new[]
            {
                new ForEachCombinator("/Ranges/", new SelectionFragmentsSpliterAction()),
                new ForEachCombinator("/intermediate/selection/", new AddColsToTextArea()),
                new ForEachCombinator("/intermediate/Changes/", new SelectionFragmentMergerAdapter()),
                new ForEachCombinator("/MergedDocuments", new TextReplacementsPrinterAdapter())
            });
		}
	}
}
