/*
 * Marks a body element removed when it appears as a direct child of any element other than html.
 */
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
	public class UselessBodyElementSolver : ContainmentSolver
	{
		public UselessBodyElementSolver(TagContainmentInformationHelper helper) : base(helper)
		{
		}

		public override bool Match(HtmlElement parent)
		{
			return parent.Name != "html" && parent.ChildNodes.Count > 0 && parent.ChildNodes.Find(SimpleAstUtils.IsHtmlElementWithNameP("body")) != null;
		}

		public override bool Solve(HtmlElement parent)
		{
			// Only the first body child is marked. Match has already checked that one exists, so
			// the cast operates on a found element.
			HtmlElement body = (HtmlElement)parent.ChildNodes.Find(SimpleAstUtils.IsHtmlElementWithNameP("body"));
			body.Decorations.Add(new RemovedDecoration());
			return true;
		}
	}
}
