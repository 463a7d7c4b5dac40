/*
 * Finds an inline element, or a p, whose single child is a table, tr or hr that the wrapper may
 * not contain, and marks the wrapper removed so the child stands on its own. Match turns down such
 * wrappers when they carry an id and logs a warning instead. Solve marks the parent removed, then
 * handles two cases. An a with a name keeps an empty copy of itself as its first child. A
 * style-like wrapper around a table logs that its style is not carried into the table's children.
 * Solve reads ChildNodes[0] without checking it, so it relies on Match having returned true.
 */
using System.Collections.Generic;
using System.Linq;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.Transformers;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
	public class InlineTagAppliedToInvalidElement : ContainmentSolver 
	{
		private MessageLoggingHelper messageLoggingHelper;

		public InlineTagAppliedToInvalidElement(TagContainmentInformationHelper helper, MessageLoggingHelper messageLoggingHelper) : base(helper)
		{
			this.messageLoggingHelper = messageLoggingHelper;
		}

		public override bool Match(HtmlElement parent)
		{
			bool criteria = CheckMatchCriteria(parent);
			// A wrapper that otherwise matches but has an id is left untouched, with a warning at
			// its position.
			if (criteria && ContainmentUtils.FindAttributeWithName(parent, "id").Found)
			{
				ContainmentUtils.ReportWarningWithPosition(parent, messageLoggingHelper, "CouldNotPropagateElementWithId", new string[] { parent.Name });
				return false;
			}
			return criteria;
		}

		private bool CheckMatchCriteria(HtmlElement parent)
		{
			bool matches = false;
			// Only a lone element child qualifies. For example, <b><table/></b> can match, while
			// <b>x<table/></b> cannot, because it has two children.
			if (parent.ChildNodes.Count == 1 && parent.ChildNodes[0] is HtmlElement)
			{
				HtmlElement child = (HtmlElement)parent.ChildNodes[0];
				if (!ContainmentHelper.IsValidContainment(parent.Name, child.Name))
				{
					if (ContainmentHelper.IsInlineTag(parent.Name) || parent.Name == "p")
					{
						if (!ContainmentHelper.IsSelfClosingTag(parent.Name))
						{
							matches = child.Name == "table" || child.Name == "tr" || child.Name == "hr";
						}
					}
				}
			}
			return matches;
		}

		public override bool Solve(HtmlElement parent)
		{
			// The wrapper is only marked; its child stays in the tree. Both checks below run after
			// this mark, and CheckForAWithTableInside depends on that order.
			parent.Decorations.Add(new RemovedDecoration());
			CheckForAWithTableInside(parent);
			CheckInlineElementWithTableCase(parent);
			return true;
		}

		private void CheckForAWithTableInside(HtmlElement parent)
		{
			if (parent.Name == "a" && ContainmentUtils.FindAttributeWithName(parent, "name").Found)
			{
				// The copy has fresh lists of the parent's decorations and attributes but no
				// children. It is inserted before the original child, so the named anchor is kept
				// as an empty element.
				HtmlElement newNode = new HtmlElement(parent.Name, new List<Dec>(parent.Decorations), new List<AttributeData>(parent.Attributes), new List<AttributeData>(parent.UnknownAttributes), new List<BaseHtmlElement>());
				// The copy took over the RemovedDecoration that Solve just added to the parent, so
				// it is stripped here; otherwise the copy would be removed as well.
				newNode.Decorations.RemoveAll(
					delegate(Dec d)
						{
							return d is RemovedDecoration;
						}
					);
				ContainmentUtils.AddOriginalPositionDecoration(newNode.Decorations);
				parent.ChildNodes.Insert(0, newNode);
			}
		}

		private void CheckInlineElementWithTableCase(HtmlElement parent)
		{
			// Applies only when the lone child is a table and the wrapper is b, i, u, font, span
			// or s.
			if (parent.ChildNodes[0].IsHtmlElementWithName("table") && InlineTagAppliedToInvalidElement.IsStyleElement(parent.Name))
			{
				Pair<int, int> position = GetPositionForTable((HtmlElement)parent.ChildNodes[0]);
				this.messageLoggingHelper.AddMessage(position.First, position.Second, "StyleElementNotPropagatedToTableChildren", new string[] { parent.Name });
			}
		}

		/// <summary>
		/// Takes the table's start row and column from its PositionDecoration, or else from the
		/// position inside an OriginalPositionDecoration, or else falls back to (0, 0).
		/// </summary>
		private static Pair<int, int> GetPositionForTable(HtmlElement htmlElement)
		{
			var positionDecoration = htmlElement.Decorations.FindFirstElementOfSubtype<Dec, PositionDecoration>();
			int line = 0, column = 0;
			if (positionDecoration.Found)
			{
				line = positionDecoration.Element.InitialStartRow;
				column = positionDecoration.Element.InitialStartCol;
			}
			else
			{
				var originalPositionDecoration = htmlElement.Decorations.FindFirstElementOfSubtype<Dec, OriginalPositionDecoration>();
				if (originalPositionDecoration.Found)
				{
					line = originalPositionDecoration.Element.PositionDecoration.InitialStartRow;
					column = originalPositionDecoration.Element.PositionDecoration.InitialStartCol;
				}
			}
			return new Pair<int, int>(line, column);
		}

		private static bool IsStyleElement(string tagName)
		{
			return tagName == "b" || 
				tagName == "i" ||
				tagName == "u" || 
				tagName == "font" ||
				tagName == "span" ||
				tagName == "s";
		}

	}

}
