/*
 * Walks an ASP.NET syntax tree depth-first and repairs HTML elements that sit outside the
 * container they need. It adds missing head/body under html, moves link and body-only elements out
 * of the wrong place, and wraps orphan li, dd/dt, tr and td/th children in new ul, dl, table or tr
 * elements. A stack of ancestors is pushed and popped during the recursion, and some fixes are
 * skipped when a suitable ancestor is already on it. Each element's children are rewritten before
 * the walk descends into them, so newly created wrappers are visited as well. New elements get
 * position decorations derived from nearby nodes, and removed nodes are replaced in place by
 * removal marks.
 */
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Transformers.Containment
{
	/// <summary>
	/// Mutates the tree it is given. The only public switch is ListChangesEnabled, which must be
	/// set before Process to enable the ul/ol fixes.
	/// </summary>
	public class OrphanTagsProcessor : BaseContaintmentProcessor
	{
		/// <summary>
		/// Answers whether a tag name may be contained in head or in body; used only to decide
		/// which head children move to body.
		/// </summary>
		private readonly TagContainmentInformationHelper containmentHelper;
		/// <summary>
		/// Defaults to false, so ul/ol children are left untouched unless ListChangesEnabled is
		/// set.
		/// </summary>
		private bool listChangesEnabled;

        public OrphanTagsProcessor(MessagingManager m) : base(m)
		{
		    containmentHelper = TagContainmentInformationHelper.CreateInstance();
		}

		/// <summary>
		/// Starts with an empty ancestor stack and returns the same instance it was given, already
		/// modified.
		/// </summary>
		public AspNetElement Process(AspNetElement document)
		{
			ProcessElement(document, new Stack<AbstractSyntaxNode>());
			return document;
		}

		/// <summary>
		/// The stack holds only the ancestors of the node being processed. ASP.NET elements and
		/// controls push themselves and recurse over Content. HTML elements go to
		/// ProcessHtmlElement. Any other node type (for example text) is ignored.
		/// </summary>
		private void ProcessElement(AbstractSyntaxNode element, Stack<AbstractSyntaxNode> stack)
		{
			if (element is AspNetElement)
			{
				var anElement = (AspNetElement)element;
				stack.Push(anElement);

				foreach (var e in anElement.Content)
				{
					ProcessElement(e, stack);
				}

				stack.Pop();
			}
			else if (element is HtmlElement)
			{
				ProcessHtmlElement(element, stack);
			}
			else if (element is AspNetControl)
			{
				var anElement = (AspNetControl)element;
				stack.Push(anElement);

				foreach (var e in anElement.Content)
				{
					ProcessElement(e, stack);
				}
				stack.Pop();
			}
		}

        public bool ListChangesEnabled
        {
            get { return this.listChangesEnabled; }
            set { this.listChangesEnabled = value; }
        }

		/// <summary>
		/// htmlElement is not yet on the stack here, so ContainsList and the table lookup only see
		/// real ancestors.
		/// </summary>
		private void ProcessHtmlElement(AbstractSyntaxNode element, Stack<AbstractSyntaxNode> stack)
		{
			var htmlElement = (HtmlElement)element;
			switch (htmlElement.Name)
			{
				// head is added before body. For [title, body], AddHeadTag gives [head(title),
				// body]. For [head, div], AddBodyTag gives [head, body(div)]. With neither
				// present, AddHeadTag does nothing and AddBodyTag moves every child into a new
				// body.
				case "html":
					if (!ContainsHeadTag(htmlElement))
					{
						AddHeadTag(htmlElement);
					}
					if (!ContainsBodyTag(htmlElement))
					{
						AddBodyTag(htmlElement);
					}
					// Runs after the head/body insertion so that a head created above can receive
					// the links.
					if (ContainsLinkElementAsChild(htmlElement))
					{
						FixLinkAsChildElement(htmlElement);
					}

					if (ContainsBodyElementsInHead(htmlElement))
					{
						MoveInvalidHeadElementsToBody(htmlElement);
					}
					break;

				case "ul":
				case "ol":
					if (this.listChangesEnabled)
					{
						// Stray br elements are marked for removal before non-li children are
						// wrapped in li.
						RemoveLonelyLineBreaks(htmlElement, stack);
						CheckAndFixEmbeddedLists(htmlElement, stack);
					}
					break;

				case "dl":
					CheckAndFixNonValidDlElements(htmlElement, stack);
					break;

				case "table":
				case "tbody":
				case "thead":
				case "tfoot":
					CheckForThTdWithoutTr(htmlElement, stack);
					break;
				// Any other element is checked for orphan li children (unless an ancestor is ul or
				// ol), for dd/dt children, and for tr children.
				default:
					if (!(htmlElement.Name == "ol" || 
						htmlElement.Name == "ul") &&
						!ContainsList(stack))
					{
						CheckAndFixLiCases(htmlElement, stack);
					}
					if (htmlElement.Name != "dl")
					{
						CheckAndFixDefinitionListCases(htmlElement, stack);
					}

					if (htmlElement.Name != "table" 
						&& htmlElement.Name != "thead" 
						&& htmlElement.Name != "tbody" 
						&& htmlElement.Name != "tfoot")
					{
						// tr children are wrapped in table only when no ancestor is table, thead,
						// tbody or tfoot.
						if (!stack.FindFirst(ContainmentUtils.AdaptBaseHtmlDelegate(SimpleAstUtils.IsHtmlElementWithANameInP("table",
							"thead", "tbody", "tfoot"))).Found)
						{
							CheckforTrWithoutTable(htmlElement, stack);
						}
					}

					break;
			}

			// Pushed after the fixes, so the loop walks the rewritten ChildNodes. A new ul
			// wrapper, for example, is then handled by the ul case itself.
			stack.Push(htmlElement);
			foreach (var e in htmlElement.ChildNodes)
			{
				ProcessElement(e, stack);
			}
			stack.Pop();
		}

		/// <summary>
		/// Rebuilds the child list with the same length: each br that is not next to text (through
		/// a run of br) becomes a removal mark at its own index. [li, br, li] marks the br; [text,
		/// br, br, li] keeps both br.
		/// </summary>
		private void RemoveLonelyLineBreaks(HtmlElement htmlElement, Stack<AbstractSyntaxNode> stack)
		{
			var newChildNodes = new List<BaseHtmlElement>();
            for(int i=0; i< htmlElement.ChildNodes.Count; i++)
            {
                var current = htmlElement.ChildNodes[i];
                if(current is HtmlElement 
                    && ((HtmlElement)current).Name.Equals("br", System.StringComparison.CurrentCultureIgnoreCase)
                    && !BrHasLiteralTextNodeDirectSiblings(i, htmlElement.ChildNodes))
                {
                    newChildNodes.Add(ContainmentUtils.CreateRemoveElementMarkForDeletedElement(current as HtmlElement));
                }
                else
                {
                    newChildNodes.Add(htmlElement.ChildNodes[i]);
                }
            }
			htmlElement.ChildNodes = newChildNodes;			
		}

        /// <summary>
        /// Scans outward in both directions, passing over br elements and stopping at the first
        /// other HtmlElement. Nodes that are neither text nor HtmlElement are passed over too. For
        /// index 2 in [text, br, br], the backward scan passes the br at 1 and finds text at 0, so
        /// it returns true.
        /// </summary>
        private bool BrHasLiteralTextNodeDirectSiblings(int index, List<BaseHtmlElement> list)
        {
            //Check siblings before
            for(int i= index-1; i>= 0; i--)
            {
                if(list[i] is LiteralTextNode)
                {
                    return true;
                }
                if(list[i] is HtmlElement 
                    && !((HtmlElement)list[i]).Name.Equals("br", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    break;
                }
            }
            //Check siblings after
            for (int i = index + 1; i < list.Count; i++)
            {
                if (list[i] is LiteralTextNode)
                {
                    return true;
                }
                if (list[i] is HtmlElement
                    && !((HtmlElement)list[i]).Name.Equals("br", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    break;
                }
            }
            return false;
        }

		private bool IsValidSibling(BaseHtmlElement element)
		{
			return (element != null) &&
				((element is LiteralTextNode) || (element is HtmlElement && ((HtmlElement)element).Name.Equals("br", System.StringComparison.CurrentCultureIgnoreCase)));
		}

		/// <summary>
		/// Does nothing unless html has both head and body. The predicate picks the head children
		/// that are moved to the start of body.
		/// </summary>
		private void MoveInvalidHeadElementsToBody(HtmlElement htmlElement)
		{
			var head = (HtmlElement) htmlElement.ChildNodes.Find(SimpleAstUtils.IsHtmlElementWithNameP("head"));
			var body = (HtmlElement) htmlElement.ChildNodes.Find(SimpleAstUtils.IsHtmlElementWithNameP("body"));

			if (head != null && body != null)
			{
				ContainmentUtils.MoveChildNodesToTheBeginning(head, body, IsElementToBeMovedFromHeadToBody);
			}
		}

		/// <summary>
		/// Uses the same predicate as the move, so it is true exactly when
		/// MoveInvalidHeadElementsToBody has something to move.
		/// </summary>
		private bool ContainsBodyElementsInHead(HtmlElement htmlElement)
		{
			var head = (HtmlElement)htmlElement.ChildNodes.Find(SimpleAstUtils.IsHtmlElementWithNameP("head"));
			var body = (HtmlElement)htmlElement.ChildNodes.Find(SimpleAstUtils.IsHtmlElementWithNameP("body"));

			return head != null && body != null &&
				head.ChildNodes.Find(IsElementToBeMovedFromHeadToBody) != null;
		}

		/// <summary>
		/// Only HtmlElements that are invalid under head yet valid under body qualify; text and
		/// elements allowed in head stay.
		/// </summary>
		private bool IsElementToBeMovedFromHeadToBody(BaseHtmlElement e)
		{			
			return e is HtmlElement && 
				!containmentHelper.IsValidContainment("head", ((HtmlElement)e).Name) &&
				containmentHelper.IsValidContainment("body", ((HtmlElement)e).Name);
		}

		private bool ContainsLinkElementAsChild(HtmlElement htmlElement)
		{
			return htmlElement.ChildNodes.Find(SimpleAstUtils.IsHtmlElementWithNameP("link")) != null;
		}

		/// <summary>
		/// Throws InvalidOperationException when the html element has no head child.
		/// </summary>
		private void FixLinkAsChildElement(HtmlElement htmlElement)
		{
			var head = (HtmlElement)htmlElement.ChildNodes.Find(SimpleAstUtils.IsHtmlElementWithNameP("head"));

			if (head == null)
			{
				throw new System.InvalidOperationException("Could not move 'link' to 'head' because document doesn't have 'head'");
			}

			var links = new List<HtmlElement>();

			// The positions are copied into a list first because the loop writes into ChildNodes.
			// Each link is replaced by a removal mark at the same index, so sibling indices do not
			// shift.
			foreach (var i in new List<int>(htmlElement.ChildNodes.FindSequencePositions(SimpleAstUtils.IsHtmlElementWithNameP("link"))))
			{
				var e = (HtmlElement)htmlElement.ChildNodes[i];
				links.Add(e);
				htmlElement.ChildNodes[i] = ContainmentUtils.CreateRemoveElementMarkForDeletedElement(e);
			}

			// Links are appended to the end of head in their original order, each tagged with an
			// original-position decoration.
			foreach (var link in links)
			{
                ContainmentUtils.AddOriginalPositionDecoration(link.Decorations);
				head.ChildNodes.Add(link);
			}
		}

		/// <summary>
		/// Non-matching children pass through the identity transform. The factory builds the table
		/// wrapper from the matched tr elements it receives.
		/// </summary>
		private void CheckforTrWithoutTable(HtmlElement htmlElement, Stack<AbstractSyntaxNode> stack)
		{
            // We need to alter the content of the element,
            // wrapping elements with <table> when they are <tr>
            if (htmlElement.ChildNodes.FindFirst(
                    ContainmentUtils.IsNonEmptyElementWithNameP("tr")).Found)
			{
                htmlElement.ChildNodes = ContainmentUtils.WrapAndTransform<BaseHtmlElement>(
                    ContainmentUtils.IsNonEmptyElementWithNameP("tr"),
                    elements =>
                    {
						var container = new HtmlElement();
						container.Name = "table";
                        // The new table takes its position from the first wrapped tr when that
                        // node is an HtmlElement.
                        if (elements.Count > 0 && elements[0] is HtmlElement)
						{
							AddOriginalPositionDecorationFromElement((HtmlElement)elements[0], container);							
						}
						container.ChildNodes = elements;
                        return container;
                    },
                    e => e,
                    htmlElement.ChildNodes);
			}
		}

        /// <summary>
        /// True when any ancestor on the stack is an ol or ul element.
        /// </summary>
        private bool ContainsList(Stack<AbstractSyntaxNode> stack)
        {
            foreach (AbstractSyntaxNode ast in stack)
            {
				if (ast is BaseHtmlElement
					&& SimpleAstUtils.IsHtmlElementWithName((BaseHtmlElement)ast, "ol") ||
					SimpleAstUtils.IsHtmlElementWithName((BaseHtmlElement)ast, "ul"))
                {
                    return true;
                }
            }
            return false;
        }

		/// <summary>
		/// Only HtmlElement children other than dt/dd are wrapped in a new dd. Text nodes stay
		/// direct children of dl.
		/// </summary>
		private void CheckAndFixNonValidDlElements(HtmlElement dlElement, Stack<AbstractSyntaxNode> stack)
		{
			System.Predicate<BaseHtmlElement> predicate = e => 
				e is HtmlElement 
				&& ((HtmlElement)e).Name != "dt" 
				&& ((HtmlElement)e).Name != "dd";
			if (dlElement.ChildNodes.Find(predicate) != null)
			{
				dlElement.ChildNodes = ContainmentUtils.WrapAndTransform<BaseHtmlElement>(
					predicate,
					elements =>
					{
						var dd = new HtmlElement("dd", new List<AttributeData>(), new List<AttributeData>(), elements);
						// The dd wrapper takes the dl's own position, not that of the wrapped
						// children.
						var position = dlElement.Decorations.Find(d => d is PositionDecoration) as PositionDecoration;
						if (position != null) {							
							dd.Decorations.Add(new OriginalPositionDecoration(position));
						}
						return dd;
                    },
					e => e,
					dlElement.ChildNodes);
			}
		}

        /// <summary>
        /// Wraps both non-li elements and text nodes. In CSS, list-style none and display inline
        /// keep the new li from showing a marker or starting a block.
        /// </summary>
        private void CheckAndFixEmbeddedLists(HtmlElement htmlElement, Stack<AbstractSyntaxNode> stack)
        {
            System.Predicate<BaseHtmlElement> predicate = 
				e => (e is HtmlElement && !SimpleAstUtils.IsHtmlElementWithName(e, "li")) ||
				e is LiteralTextNode;
            if (htmlElement.ChildNodes.Find(predicate) != null)
            {
                // We need to alter the content of the element,
                // wrapping elements with <li> when they are not
                htmlElement.ChildNodes = ContainmentUtils.WrapAndTransform<BaseHtmlElement>(
                    predicate,
                    elements =>
                    {
                        List<AttributeData> attributes = new List<AttributeData>();
                        attributes.Add(new AttributeData("style", "list-style: none; display: inline"));
						var liTag = new HtmlElement("li", attributes, new List<AttributeData>(), elements);
						AddOriginalPositionDecorationFromElement(htmlElement, liTag);
                        return liTag;
                    },
                    e => e,
                    htmlElement.ChildNodes);
            }
        }

		/// <summary>
		/// Prefers the element's PositionDecoration, which is wrapped in a new
		/// OriginalPositionDecoration. Otherwise an existing OriginalPositionDecoration is added to
		/// the wrapper as is. With neither, nothing is added.
		/// </summary>
		private static void AddOriginalPositionDecorationFromElement(HtmlElement htmlElement, HtmlElement newWrapperElement) {
			Dec positionDecoration = SimpleAstUtils.GetPositionDecoration(htmlElement);
            if (positionDecoration == null) {
                positionDecoration = SimpleAstUtils.GetDecorationOfType<OriginalPositionDecoration>(htmlElement.Decorations);
            }

			if (positionDecoration is PositionDecoration)
            {
				newWrapperElement.Decorations.Add(new OriginalPositionDecoration((PositionDecoration) positionDecoration));
            }
			else if (positionDecoration != null)
			{
				newWrapperElement.Decorations.Add(positionDecoration);
			}
		}

		/// <summary>
		/// Reached only for table, tbody, thead and tfoot. The new tr is positioned from its first
		/// wrapped cell.
		/// </summary>
		private void CheckForThTdWithoutTr(HtmlElement htmlElement, Stack<AbstractSyntaxNode> stack)
		{
            System.Predicate<BaseHtmlElement> predicate = 
				e => SimpleAstUtils.IsHtmlElementWithName(e, "td") ||
				SimpleAstUtils.IsHtmlElementWithName(e, "th");

			// We need to alter the content of the element,
			// wrapping elements with <tr> when they are <th> or <td>
			if (htmlElement.ChildNodes.Find(predicate) != null)
            {
                htmlElement.ChildNodes = ContainmentUtils.WrapAndTransform<BaseHtmlElement>(
                    predicate,
                    elements =>
                    {
						var newTr = new HtmlElement("tr", new List<AttributeData>(), new List<AttributeData>(), elements);
                        if (elements.Count > 0 && elements[0] is HtmlElement)
						{
							AddNewPositionDecorationToNewElement((HtmlElement)elements[0], newTr);
						}
                        return newTr;
                    },
                    e => e,
                    htmlElement.ChildNodes);
            }
        }

		/// <summary>
		/// Works only when a body child exists. Every child before body goes into a new head placed
		/// first: [meta, title, body, x] becomes [head(meta, title), body, x].
		/// </summary>
		private void AddHeadTag(HtmlElement htmlElement)
		{
			List<BaseHtmlElement> newList = new List<BaseHtmlElement>();
			var bodyIndex = htmlElement.ChildNodes.FindIndex(e => SimpleAstUtils.IsHtmlElementWithName(e, "body"));

			if (bodyIndex != -1)
			{
				int index = 0;
				var headElement = new HtmlElement();
				headElement.Name = "head";
				var headList = headElement.ChildNodes;
				newList.Add(headElement);

				// The new head is given a zero-length position at the end of the html element's
				// span.
				AddEndPositionDecorationToNewElement(htmlElement, headElement);

				foreach (var child in htmlElement.ChildNodes)
				{
					if (index < bodyIndex)
					{
						headList.Add(child);
					}
					else
					{
						newList.Add(child);
					}
					index++;
				}

				htmlElement.ChildNodes = newList;
			}
		}

		/// <summary>
		/// Every child after head moves into a new body appended last. With no head, headIndex is
		/// -1, so all children move: [head, div, p] becomes [head, body(div, p)].
		/// </summary>
		private void AddBodyTag(HtmlElement htmlElement)
		{
			List<BaseHtmlElement> newList = new List<BaseHtmlElement>();
			var headIndex = htmlElement.ChildNodes.FindIndex(e => SimpleAstUtils.IsHtmlElementWithName(e, "head"));
			var index = 0;
			var bodyElement = new HtmlElement();
			bodyElement.Name = "body";
			var bodyList = bodyElement.ChildNodes;

			AddNewPositionDecorationToNewElement(htmlElement, bodyElement);

			foreach (var child in htmlElement.ChildNodes)
			{
				if (index > headIndex)
				{
					bodyList.Add(child);
				}
				else
				{
					newList.Add(child);
				}
				index++;
			}

			newList.Add(bodyElement);
			htmlElement.ChildNodes = newList;
		}

        /// <summary>
        /// Copies the reference position and sets its start equal to its end, giving an empty span
        /// at the reference's end point.
        /// </summary>
        private static void AddEndPositionDecorationToNewElement(HtmlElement referenceElement, HtmlElement newElement)
        {
            var position = GetPositionDecoration(referenceElement);
            if (position != null)
            {
                var endPosition = new PositionDecoration(GetPositionDecoration(referenceElement));
                endPosition.InitialStartRow = endPosition.InitialEndRow;
                endPosition.InitialStartCol = endPosition.InitialEndCol;
                newElement.Decorations.Add(new NewInsertedElementDecoration(endPosition));
            }
        }

        private static void AddNewPositionDecorationToNewElement(HtmlElement referenceElement, HtmlElement newElement)
        {
            var position = GetPositionDecoration(referenceElement);
            if (position != null)
            {
                newElement.Decorations.Add(new NewInsertedElementDecoration(position));
            }
        }

        /// <summary>
        /// Called with an HtmlElement, overload resolution picks this static overload, which looks
        /// only for a PositionDecoration. BaseHtmlElement arguments use the instance overload
        /// below, which also falls back to OriginalPositionDecoration.
        /// </summary>
        private static PositionDecoration GetPositionDecoration(HtmlElement referenceElement)
        {
            return SimpleAstUtils.GetDecorationOfType<PositionDecoration>(referenceElement.Decorations);
        }

        private bool ContainsBodyTag(HtmlElement htmlElement)
		{
			return htmlElement.ChildNodes.Find(e =>
				SimpleAstUtils.IsHtmlElementWithName(e, "body") == true) != null;
		}

		private bool ContainsHeadTag(HtmlElement htmlElement)
		{
			return htmlElement.ChildNodes.Find(e =>
				SimpleAstUtils.IsHtmlElementWithName(e, "head") == true) != null;
		}

		/// <summary>
		/// Orphan li elements are always wrapped in ul, never ol.
		/// </summary>
		private void CheckAndFixLiCases(HtmlElement element, Stack<AbstractSyntaxNode> stack)
		{
			string ItemName = "li";
			string ListName = "ul";

			if (element.ChildNodes.Find(SimpleAstUtils.IsHtmlElementWithNameP(ItemName)) != null)
			{
				WrapOrphanListItems(element, ItemName, ListName);
			}
		}

		private void WrapOrphanListItems(HtmlElement element, string itemName, string containerName)
		{
			List<BaseHtmlElement> newList = ContainmentUtils.WrapAndTransform<BaseHtmlElement>(
                SimpleAstUtils.IsHtmlElementWithNameP(itemName),
                elements =>
                {
					var listElement = new HtmlElement(containerName, new List<AttributeData>(), new List<AttributeData>(), elements);					
					AddInsertedDecoration(listElement);
                    return listElement;
                },
                e => e,
                element.ChildNodes);
			element.ChildNodes = newList;
		}

        /// <summary>
        /// dd and dt children are wrapped together in new dl elements; the dl case itself is
        /// excluded before this is called.
        /// </summary>
        private void CheckAndFixDefinitionListCases(HtmlElement element, Stack<AbstractSyntaxNode> stack)
        {
            if (element.ChildNodes.Find(e => SimpleAstUtils.IsHtmlElementWithName(e, "dd") ||
			    SimpleAstUtils.IsHtmlElementWithName(e, "dt")) != null)
            {
                List<BaseHtmlElement> list = ContainmentUtils.WrapAndTransform<BaseHtmlElement>(
                    e => SimpleAstUtils.IsHtmlElementWithName(e, "dd") ||
                        SimpleAstUtils.IsHtmlElementWithName(e, "dt"),
                    elements =>
                    {
						var newList = new HtmlElement("dl", new List<AttributeData>(), new List<AttributeData>(), elements);
						AddInsertedDecoration(newList);
						return newList;
                    },
                    e => e,
                    element.ChildNodes);
                element.ChildNodes = list;
            }
        }

        /// <summary>
        /// The new element's span combines the first child's start and end with the last child's
        /// start and end. It is added only when both children carry a position.
        /// </summary>
        private void AddInsertedDecoration(HtmlElement newList)
        {
            if(newList.ChildNodes.Count >= 1)
            {
				var firstPosition = GetPositionDecoration(newList.ChildNodes[0]);
				var lastPosition = GetPositionDecoration(newList.ChildNodes[newList.ChildNodes.Count - 1]);
                if (firstPosition != null && lastPosition != null)
                {
                    newList.Decorations.Add(new NewInsertedElementDecoration(new PositionDecoration(
                    firstPosition.InitialStartCol, firstPosition.InitialStartRow,
                    firstPosition.InitialEndCol, firstPosition.InitialEndRow,
                    lastPosition.InitialStartCol, lastPosition.InitialStartRow,
                    lastPosition.InitialEndCol, lastPosition.InitialEndRow)));
                }
            }
        }

		/// <summary>
		/// Reads decorations from Decorations for HtmlElement and from Decs.Dec otherwise. It
		/// prefers a PositionDecoration, then the one inside an OriginalPositionDecoration, and
		/// returns null if neither exists.
		/// </summary>
		private PositionDecoration GetPositionDecoration(BaseHtmlElement baseHtmlElement)
		{
			PositionDecoration positionDecoration = null;
			var decorations = baseHtmlElement is HtmlElement
				? ((HtmlElement)baseHtmlElement).Decorations
				: baseHtmlElement.Decs.Dec;

			var result = decorations.FindFirst(d => d is PositionDecoration);
			if (result.Found)
			{
				positionDecoration = (PositionDecoration)result.Element;
			}
			else
			{
				var originalPositionResult = decorations.FindFirst(d => d is OriginalPositionDecoration);
				if (originalPositionResult.Found)
				{
					positionDecoration = ((OriginalPositionDecoration)originalPositionResult.Element).PositionDecoration;
				}
			}
			return positionDecoration;
		}
	}
}
