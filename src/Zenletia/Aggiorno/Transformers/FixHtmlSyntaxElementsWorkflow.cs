/*
 * Builds a workflow that chains three passes, each applying one action to every item under a
 * folder path: AST generation over "/Source/", the syntax-fix adapter over "/intermediate/input/",
 * then text-replacement printing over "/intermediate/changes/".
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
    public class FixHtmlSyntaxElementsWorkflow : IAggiornoTransformation
    {
        public IWorkflowCombinator CreateWorkflow()
        {
            // The passes are listed in the order the sequence combinator receives them.
            return new SequenceCombinator(
                new ForEachCombinator("/Source/", new AstGenerationAction()),
                new ForEachCombinator("/intermediate/input/", new FixHtmlSyntaxElementNewAdapter()),
                new ForEachCombinator("/intermediate/changes/", new TextReplacementsPrinterAdapter())
            );
        }

    }
}
