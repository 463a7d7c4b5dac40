/*
 * Builds the workflow as a SequenceCombinator of four ForEachCombinator steps, each binding a path
 * to an action or adapter. The steps are passed in order from /Ranges/ through
 * /intermediate/selection/ and /intermediate/changes/ to /MergedDocuments.
 */
using Zenletia.Aggiorno.Adapters;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.PrettyPrinters;

namespace Zenletia.Aggiorno.Transformers
{
    public class SelectionSyntaxTidyWorkflow : IAggiornoTransformation
    {
        public IWorkflowCombinator CreateWorkflow()
        {
            return new SequenceCombinator(
                new ForEachCombinator("/Ranges/", new SelectionFragmentsSpliterAction()),
                new ForEachCombinator("/intermediate/selection/", new SelectionSyntaxTidyAction()),
                new ForEachCombinator("/intermediate/changes/", new SelectionFragmentMergerAdapter()),
                new ForEachCombinator("/MergedDocuments", new TextReplacementsPrinterAdapter())
            );
        }
    }
}
