/*
 * Builds the deprecated HTML elements fix as a sequence of three steps, each run for every item
 * under one path: first "/Source/", then "/intermediate/input/", then "/intermediate/changes/", in
 * that order.
 */
using Zenletia.Aggiorno.Adapters;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.SharedCommon;
using Zenletia.Aggiorno.Transformers.Syntax;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.PrettyPrinters;

namespace Zenletia.Aggiorno.Transformers
{
    /// <summary>
    /// Holds no state, so each CreateWorkflow call returns a new, separate combinator tree.
    /// </summary>
    public class FixDeprecatedHtmlElementsWorkflow : IAggiornoTransformation
    {
        public IWorkflowCombinator CreateWorkflow()
        {
            // Same three step pipeline as the syntax fix workflow, with the deprecated elements
            // adapter producing the changes.
            return new SequenceCombinator(
                new ForEachCombinator("/Source/", new AstGenerationAction()),
                new ForEachCombinator("/intermediate/input/", new FixDeprecatedHtmlElementsNewAdapter()),
                new ForEachCombinator("/intermediate/changes/", new TextReplacementsPrinterAdapter())
            );
        }

    }
}
