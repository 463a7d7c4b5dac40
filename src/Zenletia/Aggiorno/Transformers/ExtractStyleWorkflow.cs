/*
 * Describes the style extraction as a workflow for the engine to run, wiring the fragment
 * splitter, ExtractStyleAction, the fragment merger, the text printer and the style inserter into
 * one sequence.
 */
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Adapters;
using Zenletia.Aggiorno.PrettyPrinters;



namespace Zenletia.Aggiorno.Transformers
{
    public class ExtractStyleWorkflow : IAggiornoTransformation
    {
        /// <summary>
        /// The first and last steps iterate the same AstRangesLocationNode, so style insertion goes
        /// back to the original ranges once the text replacements have been printed.
        /// </summary>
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
