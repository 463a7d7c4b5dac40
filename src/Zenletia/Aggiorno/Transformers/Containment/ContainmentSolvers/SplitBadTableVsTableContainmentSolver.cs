/*
 * Handles a table that directly contains another table. Match looks only at the table's own child
 * nodes, and Solve splits it with PropagationUtilities.SplitTagWithInitialValidElements, treating
 * every node that is not a table element as valid.
 */
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    public class SplitBadTableVsTableContainmentSolver : SpecificTagSolver
    {
        public SplitBadTableVsTableContainmentSolver(TagContainmentInformationHelper containmentHelper)
            : base("table", containmentHelper)
        {
        }

        public override bool Match(HtmlElement parent)
        {
            return parent.Name == "table" && parent.ChildNodes.Find(SimpleAstUtils.IsHtmlElementWithNameP("table")) != null;
        }

        public override bool Solve(HtmlElement parent)
        {
            PropagationUtilities.SplitTagWithInitialValidElements(parent, e => !e.IsHtmlElementWithName("table"));
            return true;
        }
    }
}
