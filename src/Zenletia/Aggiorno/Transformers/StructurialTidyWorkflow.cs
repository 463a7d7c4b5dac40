/*
 * Builds the structural tidy workflow as four ForEachCombinator stages run in sequence, each over
 * one storage path: source ASTs, containment fixing, merging with original file fragments, and
 * pretty-printing text results with structural tidy markers. The order matters because the
 * containment stage writes to /intermediate/astgen/, which the third stage reads.
 */
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Transformers
{
    public class StructurialTidyWorkflow: IAggiornoTransformation
    {
        #region IAggiornotTransformation Members

        public IWorkflowCombinator CreateWorkflow()
        {
            return new SequenceCombinator(
                new ForEachCombinator("/Source/", new Zenletia.Aggiorno.Adapters.AstGenerationAction(true)),
                new ForEachCombinator("/intermediate/input/", new FixHtmlTagContainmentAdapter()),
                new ForEachCombinator("/intermediate/astgen/", new Zenletia.Aggiorno.Adapters.AstToAstWithOriginalFileFragmentsAdapter()),
				new ForEachCombinator("/intermediate/textresults/", new Zenletia.Aggiorno.Adapters.ExplainPrettyPrintingAdapter(new StructuralTidyNavigationInfoGenerator(), typeof(StructuralTidyOutputMarkersGenerator), typeof(FlattenedAspNetDomPrettyPrinter)))
                );
        }
        #endregion
    }
}
