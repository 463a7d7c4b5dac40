using Zenletia.Syrinex.Core.Common.Katalight;
using Zenletia.Syrinex.Adapters;
using Zenletia.Syrinex.PrettyPrinters;



namespace Zenletia.Syrinex.Transformers
{
    public class ExtractStyleWorkflow : ISyrinexTransformation
    {
        public IWorkflowCombinator CreateWorkflow()
        {
            // Order matters: selections are split, styles extracted per fragment, fragments
            // merged, text replaced, and only then are the generated styles inserted.
            return new SequenceCombinator(
                new ForEachCombinator(
                   RangeUtils.AstRangesLocationNode,
                   new SelectionFragmentsSpliterAction()),
                new ForEachCombinator(
                    RangeUtils.IntermediateAstSelectionLocationNode,
                    new ExtractStyleAction()),
                 new ForEachCombinator(
                    RangeUtils.IntermediateAstChangesLocationNode,
                    new SelectionFragmentMergerAdapter()),
                  new ForEachCombinator(
                    RangeUtils.MergedDocumentsLocationNode,
                    new TextReplacementsPrinterAdapter()),
                 new ForEachCombinator(
                    RangeUtils.AstRangesLocationNode,
                    new StyleInsertionAdapter()));
        }
    }
}
