/*
 * Finds heading elements whose name matches h plus a digit from 1 to 9 and that hold children they
 * may not legally contain. It rebuilds each such heading's child list so that runs of allowed
 * content end up inside copies of the heading. The original heading stays in the tree but is
 * marked removed.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    public class BadHeaderContainmentSolver : ContainmentSolver
    {
        public BadHeaderContainmentSolver(TagContainmentInformationHelper containmentHelper) : base(containmentHelper) { }

        public override bool Match(HtmlElement parent)
        {
            // A heading whose only child is an HtmlElement that passes the simple-nesting check is
            // not matched, even when that child counts as invalid.
            return Regex.IsMatch(parent.Name, "h[1-9]") &&
                AtLeastOneInvalidChildNode(parent) &&
                (parent.ChildNodes.Count != 1 ||
                !(parent.ChildNodes[0] is HtmlElement) ||
                !(CheckSimpleNestingInvalidContainment(parent, (HtmlElement)parent.ChildNodes[0])));
        }

        public override bool Solve(HtmlElement node)
        {
            // stopWrapping is shared by the lambdas below. Once the third lambda meets a p
            // element, the predicate returns false for every element checked after that.
            bool stopWrapping = false;
            // The predicate allows non-HtmlElement nodes and elements whose name the heading may
            // contain. Any other element is passed through the third lambda instead of being
            // wrapped.
            node.ChildNodes = ContainmentUtils.WrapAndTransform(
                e => { return !stopWrapping && (!(e is HtmlElement) ||
                        (e is HtmlElement && ContainmentHelper.IsValidContainment(node.Name, ((HtmlElement)e).Name))); },
            elements =>
            {
                // Each wrapper takes the heading's name and copies its decoration and attribute
                // lists into new lists. It is then marked with an original-position decoration.
                HtmlElement newChildElement = new HtmlElement(node.Name, 
                    new List<Dec>(node.Decorations),
                    new List<AttributeData>(node.Attributes),
                    new List<AttributeData>(node.UnknownAttributes),
                    elements);
                    
                    ContainmentUtils.AddOriginalPositionDecoration(newChildElement.Decorations);
                return newChildElement;
            },
            e =>
            {
                if (e.IsHtmlElementWithName("p"))
                {
                    stopWrapping = true;
                }
                return e;
            },
            node.ChildNodes);
            // The outer heading is not detached. It gets a RemovedDecoration, and its new children
            // hold the wrapped copies. Solve always reports success.
            node.Decorations.Add(new SimpleHtml.RemovedDecoration());
            return true;
        }
    }
}
