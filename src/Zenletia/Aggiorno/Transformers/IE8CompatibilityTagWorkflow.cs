/*
 * Builds the IE8 compatibility transformation as a sequence of three stages run in order. First
 * each source path is turned into an AST. Then each intermediate input goes through the IE8
 * compatibility adapter. Last, each intermediate change set is printed as text replacements.
 */
using Zenletia.Aggiorno.Adapters;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Transformers.IE8CompatibilityTag;

namespace Zenletia.Aggiorno.Transformers
{
    public class IE8CompatibilityTagWorkflow : IAggiornoTransformation
    {
        #region IAggiornoTransformation Members

        public IWorkflowCombinator CreateWorkflow()
        {
            return new SequenceCombinator(
                new ForEachCombinator(SourceHandler.SOURCE_PATH, new AstGenerationAction()),
                new ForEachCombinator(SourceHandler.INTERMEDIATE_INPUT_PATH, new IE8CompatibilityAdapter()),
                new ForEachCombinator(SourceHandler.INTERMEDIATE_CHANGES_PATH, new TextReplacementsPrinterAdapter()));
        }
       
        #endregion
    }
}
