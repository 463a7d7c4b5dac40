/*
 * Restructures an HTML element tree when an element holds children it may not contain. It pushes a
 * copy of the outer element down into its children, splits an element into copies around the
 * children it may hold, or swaps the tags of a parent and a child. Push-down recurses through ol
 * and ul lists, and for li, dd or dt items it goes inside the item. Copies take the element's
 * name, decorations and attributes, and new or moved elements get an original-position decoration.
 * PropagateToChildNodes drives push-down from a containment helper, and the split methods mark the
 * element whose children they regroup with RemovedDecoration.
 */
using Zenletia.Aggiorno.SimpleHtml;
using System.Collections.Generic;
using System;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.Transformers.Containment
{
    public static class PropagationUtilities
    {
        /// <summary>
        /// Lists are not wrapped: an ol or ul comes back unchanged after parent is pushed into each
        /// of its children, while any other node, text included, comes back inside a new copy of
        /// parent. Example: parent b over a ul with two li gives the same ul, with each li sitting
        /// inside its own b copy.
        /// </summary>
        public static BaseHtmlElement PropagateToChild(HtmlElement parent, BaseHtmlElement child)
        {
            BaseHtmlElement resultNode = child;
			if(SimpleAstUtils.IsHtmlElementWithName(child,"ol") || SimpleAstUtils.IsHtmlElementWithName(child,"ul"))
			{
				PropagateToGrandChildren(parent, child);
			}
			else
			{
				resultNode = WrapElementWithCopy(parent, child);
			}
            return resultNode;
        }

		/// <summary>
		/// child must be an HtmlElement; each of its children goes through PropagateToChild, so
		/// nested lists recurse and the order of children is kept.
		/// </summary>
		public static void PropagateToGrandChildren(HtmlElement parent, BaseHtmlElement child)
		{
			HtmlElement childElement = (HtmlElement)child;
			List<BaseHtmlElement> resultChildNodes = new List<BaseHtmlElement>();
			foreach(BaseHtmlElement e in childElement.ChildNodes)
			{
				resultChildNodes.Add( PropagateToChild(parent, e));
			}
			childElement.ChildNodes = resultChildNodes;
		}

		/// <summary>
		/// Pushes parent inside each li rather than around it: b over
		/// &lt;ul&gt;&lt;li&gt;x&lt;/li&gt;&lt;/ul&gt; gives
		/// &lt;ul&gt;&lt;li&gt;&lt;b&gt;x&lt;/b&gt;&lt;/li&gt;&lt;/ul&gt;.
		/// </summary>
		public static void PropagateToListItemsChildren(HtmlElement parent, BaseHtmlElement child)
		{
			PropagateToListChildren(parent, child, SimpleAstUtils.IsHtmlElementWithNameP("li"));
		}

		public static void PropagateToDefinitionListItemsChildren(HtmlElement parent, BaseHtmlElement child)
		{
			PropagateToListChildren(parent, child, SimpleAstUtils.IsHtmlElementWithANameInP("dd", "dt"));
		}

		/// <summary>
		/// Matching items keep their place, and all their children move into one copy of parent,
		/// which becomes their only child; other list children go through PropagateToChild. Both
		/// child and matching items are cast to HtmlElement.
		/// </summary>
		public static void PropagateToListChildren(HtmlElement parent, BaseHtmlElement child, Predicate<BaseHtmlElement> childPredicate)
		{
			HtmlElement childElement = (HtmlElement)child;
			List<BaseHtmlElement> resultChildNodes = new List<BaseHtmlElement>();
			foreach (BaseHtmlElement e in childElement.ChildNodes)
			{
				if (childPredicate(e))
				{
					HtmlElement li = (HtmlElement)e;
					li.ChildNodes = new List<BaseHtmlElement>() { WrapElementsWithCopy(parent, li.ChildNodes)};
					resultChildNodes.Add(li);
				}
				else 
				{
					resultChildNodes.Add(PropagateToChild(parent, e));
				}
			}
			childElement.ChildNodes = resultChildNodes;
		}

        public static HtmlElement WrapElementWithCopy(HtmlElement node, BaseHtmlElement e)
        {
			List<BaseHtmlElement> newList = new List<BaseHtmlElement>();
			newList.Add(e);
			return WrapElementsWithCopy(node, newList);
        }

		/// <summary>
		/// Fresh lists hold node's decorations and attributes, so the position decoration lands
		/// only on the copy; elements becomes its child list.
		/// </summary>
		public static HtmlElement WrapElementsWithCopy(HtmlElement node, List<BaseHtmlElement> elements)
		{
			var newNode = new HtmlElement(node.Name, new List<Dec>(node.Decorations), new List<AttributeData>(node.Attributes), new List<AttributeData>(node.UnknownAttributes), elements);
			ContainmentUtils.AddOriginalPositionDecoration(newNode.Decorations);
			return newNode;
		}

		public static void SplitTagWithInitialValidElements(HtmlElement node, Predicate<BaseHtmlElement> validElementsPredictate)
		{
			SplitTagWithInitialValidElements(node, validElementsPredictate, true);
		}

		/// <summary>
		/// Only the leading run of children passing the predicate moves into a copy of node placed
		/// first; from the first failing child on, every child stays directly under node, even
		/// valid ones. Example: p over [text, text, div, text] with an inline test gives [p
		/// copy(text, text), div, text].
		/// </summary>
		public static void SplitTagWithInitialValidElements(HtmlElement node, Predicate<BaseHtmlElement> validElementsPredictate, bool removeSubElementIfEmpty)
		{
			var innerElements = new List<BaseHtmlElement>();
			var outerContainingNodelList = new List<BaseHtmlElement>();
			var stayAtTheBeginning = new HtmlElement(node.Name, new List<Dec>(node.Decorations), node.Attributes, node.UnknownAttributes, innerElements);
			bool alwaysAtTheBeginning = true;
			ContainmentUtils.AddOriginalPositionDecoration(stayAtTheBeginning.Decorations);
			outerContainingNodelList.Add(stayAtTheBeginning);
			foreach (BaseHtmlElement element in node.ChildNodes)
			{
				if (alwaysAtTheBeginning && validElementsPredictate(element))
				{
					innerElements.Add(element);
				}
				else
				{
					alwaysAtTheBeginning = false;
					outerContainingNodelList.Add(element);
				}
			}
			// If the very first child fails, the copy is empty and is dropped unless the caller
			// asks to keep it.
			if (removeSubElementIfEmpty && stayAtTheBeginning.ChildNodes.Count == 0)
			{
				outerContainingNodelList.Remove(stayAtTheBeginning);
			}
			node.ChildNodes = outerContainingNodelList;
			node.Decorations.Add(new RemovedDecoration());
		}

		/// <summary>
		/// A child named in elementsToPropagateInto that appears during the leading run gets node
		/// pushed inside it; the copy filled so far is emitted before it and a new copy starts
		/// after it. Example: a over [text, h2, div] gives [a copy(text), h2 holding an a copy with
		/// the old h2 contents, div], plus an empty a copy before div when a has a name attribute.
		/// </summary>
		public static void SplitTagWithInitialValidElementsAndPropagate(
			HtmlElement node,
			Predicate<BaseHtmlElement> validElementsPredictate,
			params string[] elementsToPropagateInto)
		{
			var innerElements = new List<BaseHtmlElement>();
			var outerContainingNodeList = new List<BaseHtmlElement>();
			var stayAtTheBeginning = new HtmlElement(node.Name, new List<Dec>(node.Decorations), node.Attributes, node.UnknownAttributes, innerElements);
			bool alwaysAtTheBeginning = true;
			ContainmentUtils.AddOriginalPositionDecoration(stayAtTheBeginning.Decorations);
			foreach (BaseHtmlElement element in node.ChildNodes)
			{
				if (alwaysAtTheBeginning && validElementsPredictate(element))
				{
					innerElements.Add(element);
				}
				else if (alwaysAtTheBeginning && SimpleAstUtils.IsHtmlElementWithANameIn(element, elementsToPropagateInto))
				{
					//propagate this element to child
					var newSubelem = PropagateToExceptionElement(node, element);
					// Empty copies are not emitted, so two such children in a row leave nothing
					// between them.
					if (stayAtTheBeginning.ChildNodes.Count != 0)
					{
						outerContainingNodeList.Add(stayAtTheBeginning);
						stayAtTheBeginning = null;
					}
					outerContainingNodeList.Add(newSubelem);
					innerElements = new List<BaseHtmlElement>();
					stayAtTheBeginning = new HtmlElement(node.Name, new List<Dec>(node.Decorations), node.Attributes, node.UnknownAttributes, innerElements);
					ContainmentUtils.AddOriginalPositionDecoration(stayAtTheBeginning.Decorations);
				}
				else 
				{
					if (alwaysAtTheBeginning)
					{
						var attrName = ContainmentUtils.FindAttributeWithName(node, "name");
						if (stayAtTheBeginning.ChildNodes.Count > 0 || attrName.Found)
						{
							outerContainingNodeList.Add(stayAtTheBeginning);
							stayAtTheBeginning = null;
						}
					}
					alwaysAtTheBeginning = false;
					outerContainingNodeList.Add(element);
				}
			}
			// null means the copy was emitted when the run ended; otherwise it is emitted here
			// only if it is non-empty.
			if (stayAtTheBeginning != null && stayAtTheBeginning.ChildNodes.Count != 0)
			{
				outerContainingNodeList.Add(stayAtTheBeginning);
			}
			node.ChildNodes = outerContainingNodeList;
			node.Decorations.Add(new RemovedDecoration());
		}

		/// <summary>
		/// A copy of node holding e's old children becomes e's only child, inverting their nesting;
		/// e must be an HtmlElement.
		/// </summary>
		private static HtmlElement PropagateToExceptionElement(HtmlElement node, BaseHtmlElement e)
		{
			var htmlChild = (HtmlElement)e;
			var formerChildren = htmlChild.ChildNodes;
			var newNode = new HtmlElement(node.Name, new List<Dec>(node.Decorations), new List<AttributeData>(node.Attributes), new List<AttributeData>(node.UnknownAttributes), formerChildren);
			htmlChild.ChildNodes = new List<BaseHtmlElement>();
			htmlChild.ChildNodes.Add(newNode);
			ContainmentUtils.AddOriginalPositionDecoration(newNode.Decorations);
			ContainmentUtils.AddOriginalPositionDecoration(htmlChild.Decorations);
			return htmlChild;
		}

		/// <summary>
		/// Every valid child, wherever it sits, goes into the current copy and leaves a
		/// removed-element mark in node's list; a tr ends the copy and, unless it is last, a new
		/// copy follows it. Example: [text, tr, text] gives [copyA(text, mark), mark, tr,
		/// copyB(text), mark]; copyA's inner mark comes from its text being followed by an invalid
		/// sibling.
		/// </summary>
		public static void SplitTagWithAllValidElements(HtmlElement node, Predicate<BaseHtmlElement> validElementsPredictate)
		{
			var innerElements = new List<BaseHtmlElement>();
			var outerContainingNodelList = new List<BaseHtmlElement>();
			var stayAtTheBeginning = new HtmlElement(node.Name, new List<Dec>(node.Decorations), node.Attributes, node.UnknownAttributes, innerElements);
			outerContainingNodelList.Add(stayAtTheBeginning);
			ContainmentUtils.AddOriginalPositionDecoration(stayAtTheBeginning.Decorations);
			int index = 0;
			int size = node.ChildNodes.Count;
			foreach (BaseHtmlElement element in node.ChildNodes)
			{
				if (validElementsPredictate(element))
				{
					innerElements.Add(element);
					if (index < size-1 && !validElementsPredictate(node.ChildNodes[index+1]))
					{
						innerElements.Add(ContainmentUtils.CreateRemovedElementMark());
					}
					outerContainingNodelList.Add(ContainmentUtils.CreateRemovedElementMark());
				}
				else 
				{
					//is TR
					if (SimpleAstUtils.IsHtmlElementWithName(element, "tr")) 
					{
						outerContainingNodelList.Add(element);
						ContainmentUtils.AddOriginalPositionDecoration(((HtmlElement)element).Decorations);
						if (index != size - 1)
						{
							innerElements = new List<BaseHtmlElement>();
							stayAtTheBeginning = new HtmlElement(node.Name, new List<Dec>(node.Decorations), node.Attributes, node.UnknownAttributes, innerElements);
							ContainmentUtils.AddOriginalPositionDecoration(stayAtTheBeginning.Decorations);
							outerContainingNodelList.Add(stayAtTheBeginning);
						}
					}
					else
					{
						outerContainingNodelList.Add(element);
					}
					
				}
				index++;
			}
			node.ChildNodes = outerContainingNodelList;
			node.Decorations.Add(new RemovedDecoration());
		}
		
		/// <summary>
		/// Both child lists stay in place, so &lt;b&gt;&lt;i&gt;x&lt;/i&gt;&lt;/b&gt; becomes
		/// &lt;i&gt;&lt;b&gt;x&lt;/b&gt;&lt;/i&gt;; parent's values are saved into new lists before
		/// parent takes child's lists by reference.
		/// </summary>
		public static void SwapTags(HtmlElement parent, HtmlElement child)
		{
			string temporalName = parent.Name;
			var temporalAttributes = new List<AttributeData>(parent.Attributes);
			var temporalUnknownAttributes = new List<AttributeData>(parent.UnknownAttributes);
			var temporalDecorations = new List<Dec>(parent.Decorations);
			parent.Name = child.Name;
			parent.Attributes = child.Attributes;
			parent.UnknownAttributes = child.UnknownAttributes;
			parent.Decorations = child.Decorations;
			child.Name = temporalName;
			child.Attributes = temporalAttributes;
			child.Decorations = temporalDecorations;
			child.UnknownAttributes = temporalUnknownAttributes;

			ContainmentUtils.AddOriginalPositionDecoration(parent.Decorations);
			ContainmentUtils.AddOriginalPositionDecoration(child.Decorations);
			
		}

		/// <summary>
		/// A run made only of Spaces returns its first element unwrapped; any other run goes into a
		/// copy of node. An empty run passes TrueForAll and elements[0] would then throw, so runs
		/// must be non-empty.
		/// </summary>
		private static ContainmentUtils.WrapDelegate<BaseHtmlElement> WrapElemenstIfNecesaryD(HtmlElement node)
        {
            return delegate(List<BaseHtmlElement> elements)
            {
				if (elements.TrueForAll(ContainmentUtils.IsElementOfTypeD<BaseHtmlElement>(typeof(Spaces))))
                {
                    return elements[0];
                }
                else
                {
					List<Dec> specialDecarations = new List<Dec>(node.Decorations);
					ContainmentUtils.AddOriginalPositionDecoration(specialDecarations);
					return new HtmlElement(node.Name, specialDecarations, new List<AttributeData>(node.Attributes), new List<AttributeData>(node.UnknownAttributes), elements);
                }
            };
        }



        /// <summary>
        /// FilterF accepts non-element nodes and elements the helper allows inside node.Name; it,
        /// the wrap delegate and a PropagateToChild transform go to
        /// ContainmentUtils.WrapAndTransform, whose result replaces node's children.
        /// </summary>
        public static void PropagateToChildNodes(HtmlElement node, TagContainmentInformationHelper containmentHelper)
        {
            //filter for the child propagation
            Predicate<BaseHtmlElement> FilterF = delegate (BaseHtmlElement e)
                {
                    return ((e is HtmlElement && containmentHelper.IsValidContainment(node.Name, ((HtmlElement)e).Name)) || !(e is HtmlElement));
                };

            //New child list
            List<BaseHtmlElement> newChildList = ContainmentUtils.WrapAndTransform<BaseHtmlElement>(FilterF, WrapElemenstIfNecesaryD(node), delegate(BaseHtmlElement element)
			{
			  return PropagateToChild(node, element); 
			}, node.ChildNodes);

            //Replace node child list with new one
            node.ChildNodes = newChildList;
			node.Decorations.Add(new RemovedDecoration());
        }
    }
}
