/*
 * Builds the type pipeline as a sequence: split ranges into selection fragments, apply
 * AddTypeToScript to each selection, merge the changes, and print the text replacements for every
 * merged document.
 */
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Adapters;
using Zenletia.Aggiorno.PrettyPrinters;

namespace Zenletia.Aggiorno.Transformers
{
	public class AddTypeToScriptWorkflow : IAggiornoTransformation
	{
		public IWorkflowCombinator CreateWorkflow()
		{
			return new SequenceCombinator(new[]
            {
                new ForEachCombinator("/Ranges/", new SelectionFragmentsSpliterAction()),
                new ForEachCombinator("/intermediate/selection/", new AddTypeToScript()),
                new ForEachCombinator("/intermediate/Changes/", new SelectionFragmentMergerAdapter()),
                new ForEachCombinator("/MergedDocuments", new TextReplacementsPrinterAdapter())
            });
		}
	}
}
