/*
 * Builds the alt-text pipeline, which SequenceCombinator runs in order: split the input ranges
 * into selection fragments, run AddAltTextToImage on each selection, merge the resulting changes,
 * then print the text replacements for each merged document.
 */
using Zenletia.Aggiorno.Adapters;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.PrettyPrinters;

namespace Zenletia.Aggiorno.Transformers
{
	class AddAltTextToImageWorkflow : IAggiornoTransformation
	{
		public IWorkflowCombinator CreateWorkflow()
		{
			return new SequenceCombinator(new[]
            {
                new ForEachCombinator("/Ranges/", new SelectionFragmentsSpliterAction()),
                new ForEachCombinator("/intermediate/selection/", new AddAltTextToImage()),
                new ForEachCombinator("/intermediate/Changes/", new SelectionFragmentMergerAdapter()),
                new ForEachCombinator("/MergedDocuments", new TextReplacementsPrinterAdapter())
            });
		}
	}
}
