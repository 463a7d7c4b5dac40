/*
 * Holds the CSS declarations produced for a node together with the actions to apply to its child
 * nodes; the constructor sets both, and the setters can replace either.
 */
using System.Collections.Generic;


namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper
{
    public class ActionResult
    {
        private IEnumerable<CssAttribute> actualNodeMappings;
        private ICollection<ChildNodesAction> childNodeActions;

        public IEnumerable<CssAttribute> ActualNodeMappings
        {
            get { return actualNodeMappings; }

            set { actualNodeMappings = value; }
        }

        public ICollection<ChildNodesAction> ChildNodeActions
        {
            get { return childNodeActions; }

            set { childNodeActions = value; }
        }

        public ActionResult(IEnumerable<CssAttribute> actualNodeMappings, ICollection<ChildNodesAction> childNodeActions)
        {
            this.actualNodeMappings = actualNodeMappings;
            this.childNodeActions = childNodeActions;
        }
    }

}
