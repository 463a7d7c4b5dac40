/*
 * Repairs the structure of a parsed page before and during a tree walk. Process first wraps a
 * top-level head and body in a new html element. It then moves client-side scripts that sit after
 * the body or after the html element to the end of the body; this step looks only inside a
 * top-level html element, so the wrap must run first. The walk then moves stray text under html
 * into body, drops every title in head after the first, and flattens HTML elements inside options
 * that hold inline elements. Removed nodes are replaced with ContainmentUtils marks, not deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Transformers.Containment
{
	public class SpecialTagCases:BaseDocumentProcessor
	{
		TagContainmentInformationHelper helper;

		public SpecialTagCases(MessagingManager m):base(m)
		{
			helper = TagContainmentInformationHelper.CreateInstance();
		}
		private void CheckAndFixScriptsAtTheEnd(AspNetElement document)
		{
			int htmlIndex = document.Content.FindSequencePosition(SimpleAstUtils.IsHtmlElementWithNameP("html"));
			// Only a top-level html element with a body child is handled; otherwise nothing moves.
			if (htmlIndex == -1)
				return;

			HtmlElement htmlElement = (HtmlElement)document.Content[htmlIndex];
			int bodyIndex = htmlElement.ChildNodes.FindSequencePosition(SimpleAstUtils.IsHtmlElementWithNameP("body"));
			if(bodyIndex == -1)
				return;

			HtmlElement body =  (HtmlElement)htmlElement.ChildNodes[bodyIndex];

			// The html children are handled before document.Content. The two lists are separate,
			// so moving nodes out of one leaves the other's indexes valid.
			MoveElementsToBody(body, htmlElement.ChildNodes, bodyIndex);
			MoveElementsToBody(body, document.Content, htmlIndex);


		}

		private void MoveElementsToBody(HtmlElement body, IList<BaseHtmlElement> sourceElements, int startRemovingPosition)
		{
			// IsJavascriptBlock already excludes scripts with runat=server among their
			// UnknownAttributes. The filter below also excludes scripts that have it among their
			// Attributes, comparing name and value without regard to case.
			List<int> captureScriptElements = new List<int>(sourceElements.FindSequencePositions(IsJavascriptBlock));

			List<int> scriptElementsToMove = captureScriptElements.FindAll(
					delegate(int index){
						return sourceElements[index] is HtmlElement && !(( HtmlElement)sourceElements[index]).Attributes.Exists(
							delegate(AttributeData att){
								return att.Name.Equals("runat",StringComparison.CurrentCultureIgnoreCase)&&att.Value.Equals("server",StringComparison.CurrentCultureIgnoreCase);
							});
					});


			// Only positions strictly after startRemovingPosition move, so scripts that come
			// before the body or the html element stay where they are.
			ContainmentUtils.MoveChildNodes(sourceElements, body.ChildNodes, scriptElementsToMove.FindAll(delegate(int i){ return i > startRemovingPosition;}), false, body.ChildNodes.Count);
		
		}
		private void CheckAndFixTextInHtmlDeclaration(HtmlElement html)
		{
			int childLiteralIndex = html.ChildNodes.FindSequencePosition( e=> e is LiteralTextNode);
			if (childLiteralIndex != -1)
			{
				int bodyIndex = html.ChildNodes.FindSequencePosition(SimpleAstUtils.IsHtmlElementWithNameP("body"));
				if(bodyIndex != -1)
				{
					HtmlElement body =  (HtmlElement)html.ChildNodes[bodyIndex];
					int i=0;
					int j =body.ChildNodes.Count;
					foreach(int pos in html.ChildNodes.FindSequencePositions( e => e is LiteralTextNode))
					{
						LiteralTextNode text = (LiteralTextNode)html.ChildNodes[pos];
						// The slot is overwritten with a removal mark instead of being removed, so
						// the positions found above and bodyIndex stay valid for the rest of the
						// loop.
						html.ChildNodes[pos] =  ContainmentUtils.CreateRemovedElementMark();  
						ContainmentUtils.AddOriginalPositionDecoration( text.Decs.Dec);          
						// Text before the body goes to the front of the body in its original
						// order, using i. Text after the body goes to j, which starts at the old
						// child count and grows on every insert, so it always points at the end.
						// For example, with body at 1 holding 2 children and text at 0 and 3: the
						// first text is inserted at 0 (i=1, j=3), and the second at 3, the new
						// last slot.
						if (pos > bodyIndex)
						{
							body.ChildNodes.Insert(j, text);
						}else
						{
							body.ChildNodes.Insert(i, text);
							i++;
						}
						j++;
					}

				}

			}
		}

		protected override void ProcessAspNetControl(AspNetControl control)
		{
			if (ContainmentUtils.AspControlCouldBeProcessed(control))
			{
				foreach (BaseHtmlElement container in control.Content)
				{
					ProcessElement(container);
				}
			}
		}

		protected override void ProcessUnknownTag(UnknownTag unknownTag)
		{
			foreach (var container in unknownTag.BaseHtmlElement)
			{
				ProcessElement(container);
			}
		}

		protected override void ProcessHtmlElement(HtmlElement htmlElement)
		{
			// Names are matched case-sensitively. The select and head cases do not descend into
			// children, so this processor does not visit nodes below them.
			switch (htmlElement.Name)
			{
				case "select":
					ProcessSelectTag(htmlElement);
					break;
					
				case "head":
					RemoveDuplicatedTitles(htmlElement);
					break;

				case "html":
					CheckAndFixTextInHtmlDeclaration(htmlElement);
					ProcessChildElements(htmlElement);
					break;

				default:
					ProcessChildElements(htmlElement);
					break;
			}
		}

		private void ProcessChildElements(HtmlElement htmlElement)
		{
			foreach (var container in htmlElement.ChildNodes)
			{
				ProcessElement(container);
			}
		}


		public static void RemoveDuplicatedTitles(HtmlElement htmlElement)
		{
			List<int> titles = new List<int>(htmlElement.ChildNodes.FindSequencePositions(SimpleAstUtils.IsHtmlElementWithNameP("title")));

			// The first title is kept; each later one is replaced in place with a mark that covers
			// it and its children.
			if (titles.Count > 1)
				for (int i = 1; i < titles.Count; i++)
				{
					HtmlElement title = (HtmlElement)htmlElement.ChildNodes[titles[i]];
					htmlElement.ChildNodes[titles[i]] = ContainmentUtils.CreateRemoveElementMarkForElementAndChilds(title); 
				}

		}

		private void ProcessSelectTag(HtmlElement element)
		{
			foreach (var optiondTag in element.ChildNodes.FindAll(SimpleAstUtils.IsHtmlElementWithNameP("option")))
			{
				var htmlOptionTag = ( HtmlElement)optiondTag;
				// Only options with at least one inline element child are rebuilt; all others keep
				// their child list.
				if (htmlOptionTag.ChildNodes.Find(IsHtmlInlineElement) != null)
				{
					List<BaseHtmlElement> newChildNodes = new List<BaseHtmlElement>();
					CollectChildNodesForNewOption(htmlOptionTag.ChildNodes, newChildNodes);
					htmlOptionTag.ChildNodes = newChildNodes;
				}
			}
		}

		private void CollectChildNodesForNewOption(List<BaseHtmlElement> list, List<BaseHtmlElement> newChildNodes)
		{
			// Flattens recursively: each HTML element becomes a start mark, a Spaces node, its own
			// flattened children, another Spaces node and an end mark, while other nodes are kept.
			// For example, [text "a", b holding "x"] becomes ["a", start(b), space, "x", space,
			// end(b)].
			foreach (BaseHtmlElement e in list)
			{
				if (e is HtmlElement)
				{
					newChildNodes.Add(ContainmentUtils.CreateRemoveElementMarkForDeletedElement((HtmlElement)e));
					newChildNodes.Add(new Spaces("1"));
					CollectChildNodesForNewOption(( (HtmlElement)e).ChildNodes, newChildNodes);
					newChildNodes.Add(new Spaces("1"));
					newChildNodes.Add(ContainmentUtils.CreateRemoveElementMarkForDeletedEndElement((HtmlElement)e));
				}
				else
				{
					newChildNodes.Add(e);
				}
			}
		}

		private bool IsHtmlInlineElement(BaseHtmlElement baseHtmlElement)
		{
			return baseHtmlElement is HtmlElement && helper.IsInlineTag( ( (HtmlElement)baseHtmlElement).Name) ;
		}

		public override AspNetElement Process(AspNetElement document)
		{
			CheckAndFixDocumentWithoutHtml(document);
			CheckAndFixScriptsAtTheEnd(document);
			
			foreach (var container in document.Content)
			{
				ProcessElement(container);
			}
			return document;
		}

		private void CheckAndFixDocumentWithoutHtml(AspNetElement document)
		{
			// If the document has not <html> tag, we proceed to add one
			int firstBodyPosition = document.Content.FindSequencePosition(SimpleAstUtils.IsHtmlElementWithNameP("body"));
			int firstHeadPosition = document.Content.FindSequencePosition(SimpleAstUtils.IsHtmlElementWithNameP("head"));
			BaseHtmlElement firstBodyElement = firstBodyPosition == -1 ? null : document.Content[firstBodyPosition];
			BaseHtmlElement firstHeadElement = firstHeadPosition == -1 ? null : document.Content[firstHeadPosition];

			// With head at 2 and body at 5, firstPosition is 2 and lastPosition is 5; with only
			// body at 3, both are 3. Only top-level head and body count, so a page whose head and
			// body already sit inside html is unchanged.
			if (firstBodyElement != null || firstHeadElement != null)
			{
				//Computing the first position at the document
				int firstPosition = firstBodyPosition != -1 && firstBodyPosition < firstHeadPosition ||firstHeadPosition == -1

					? firstBodyPosition : firstHeadPosition;

				//Computing the last position at the document
				int lastPosition = firstHeadPosition != -1 && firstHeadPosition > firstBodyPosition || firstBodyPosition == -1
					? firstHeadPosition : firstBodyPosition;

				HtmlElement htmlElement = new HtmlElement();
				htmlElement.Name = "html";
				
				// The new span runs from the start of the earlier element to the end of the later
				// one.
				PositionDecoration pos1 = SimpleAstUtils.GetPositionDecoration((HtmlElement)document.Content[firstPosition]);
				PositionDecoration pos2 = SimpleAstUtils.GetPositionDecoration((HtmlElement)document.Content[lastPosition]);
				PositionDecoration decoration = new PositionDecoration(pos1.InitialStartCol, pos1.InitialStartRow, pos1.InitialStartCol, pos1.InitialStartRow,
					pos2.FinalEndCol, pos2.FinalEndRow, pos2.FinalEndCol, pos2.FinalEndRow);

				if (decoration != null)
				{
					htmlElement.Decorations.Add(decoration);
					ContainmentUtils.AddOriginalPositionDecoration(htmlElement.Decorations); 
				}

			//Creating the container html element using null or found head and body, or new ones
				htmlElement.ChildNodes.Add(firstHeadElement != null ? firstHeadElement : new HtmlElement("head", new List<AttributeData>(), new List<AttributeData>(), new List<BaseHtmlElement>()));
				// Together with the line above, this adds head and then body whatever their source
				// order; a missing one becomes an empty element.
				htmlElement.ChildNodes.Add(firstBodyElement != null ? firstBodyElement : new HtmlElement("body", new List<AttributeData>(), new List<AttributeData>(), new List<BaseHtmlElement>()));
				// Removing firstPosition shifts later items down by one, hence lastPosition - 1.
				// With head at 2 and body at 5, this removes 2 and then 4, and the html element
				// goes into slot 2.
				document.Content.RemoveAt(firstPosition);
				if (firstPosition != lastPosition)
				{
					document.Content.RemoveAt(lastPosition - 1);
				}
				document.Content.Insert(firstPosition, htmlElement);
			}
		}
		private BaseHtmlElement GetDocumentHead(AspNetElement document)
		{
			// Returns the first top-level element named head, compared case-insensitively, or null
			// when there is none.
			foreach (object item in document.Content)
			{
				if (item is HtmlElement && ((HtmlElement)item).Name.Equals("head", StringComparison.CurrentCultureIgnoreCase))
					return (BaseHtmlElement)item;
			}
			return null;
		}

		private static Doctype CreateDoctype(PositionDecoration position)
		{
			// Builds a Doctype with a fixed XHTML 1.0 Transitional identifier; when a position is
			// given, it is stored in a fresh Decs together with an original-position mark.
			Doctype docType = new Doctype("html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"");
			if (position != null)
			{
				docType.Decs = new Decs();
				docType.Decs.Dec.Add(position);
				ContainmentUtils.AddOriginalPositionDecoration(docType.Decs.Dec);
			}
			return docType;
		}

		private bool IsJavascriptBlock(BaseHtmlElement e)
		{
			if (SimpleAstUtils.IsHtmlElementWithName(e, "script"))
			{
				HtmlElement script = ( HtmlElement)e;
				// A script counts as client-side unless an unknown attribute runat has the value
				// server, with both compared in lower case.
				return script.UnknownAttributes.Find(delegate(AttributeData ad) { return ad.Name.ToLowerInvariant() == "runat" && ad.Value.ToLowerInvariant() == "server"; }) == null;
			}
			return false;
		}

		private void FixClosingScriptTag(HtmlElement scriptBlock)
		{
			// Shortens the recorded end column of a trailing text child by one; a script with no
			// children, with a last child that is not text, or with no position decoration is left
			// unchanged.
			if (scriptBlock.ChildNodes.Count > 0)
			{
				BaseHtmlElement lastChild = scriptBlock.ChildNodes[scriptBlock.ChildNodes.Count - 1];
				if (lastChild is LiteralTextNode)
				{
					PositionDecoration position = SimpleAstUtils.GetPositionDecoration(lastChild);
					if (position != null)
					{
						position.InitialEndCol -= 1;
					}
				}
			}
		}

	}
}
