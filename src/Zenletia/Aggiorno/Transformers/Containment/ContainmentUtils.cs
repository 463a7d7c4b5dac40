/*
 * Static helpers that restructure the child lists of HTML elements. Predicates built here test
 * children by name, valid containment and type, and CollectWhile and WrapAndTransform group runs
 * of matching items. An element that leaves a child list leaves behind a Spaces mark whose
 * RemovedOriginalPositionDecoration records where it stood. A moved element gets its
 * PositionDecoration swapped for an OriginalPositionDecoration. Elements flagged with
 * RemovedDecoration stay in place until a CleanRemoved overload splices in their children.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment
{
    public static class ContainmentUtils
    {
        /// <summary>
        /// Built once and shared by every predicate that IsNonEmptyElementWithNameP returns.
        /// </summary>
        private static TagContainmentInformationHelper containmentInfo = TagContainmentInformationHelper.CreateInstance();

        /// <summary>
        /// Predicate that tells if a document has some tag html as child 
        /// </summary>
        internal static Predicate<BaseHtmlElement> IsNonEmptyElementWithNameP(params string[] names)
        {
            // The predicate holds when the child is an element named in names, has children, has
            // at least one child element its own tag may contain, and has children that are not
            // all Spaces or Comment. The && chain runs left to right, so the later casts run only
            // after isElement matched.
            Predicate<BaseHtmlElement> isElement = SimpleAstUtils.IsHtmlElementWithANameInP(names);
            return delegate (BaseHtmlElement child)
            {
                List<string> validChildNames = new List<string>();
                if (child is HtmlElement)
                {
                    validChildNames = new List<string>(containmentInfo.GetValidChildrenForTag(((HtmlElement)child).Name));
                }

                return isElement(child) &&
                       ((HtmlElement)child).ChildNodes.Count > 0 &&
                       IEnumerableUtils.FindFirst(((HtmlElement)child).ChildNodes, SimpleAstUtils.IsHtmlElementWithANameInP(validChildNames.ToArray())).Found &&
                       !((HtmlElement)child).ChildNodes.TrueForAll(IsHtmlCommentOrSpacesElement());
            };
        }

        internal static Predicate<BaseHtmlElement> IsHtmlCommentOrSpacesElement()
        {
            return delegate (BaseHtmlElement child)
            {
                return child is Spaces || child is Comment;
            };
        }

        /// <summary>
        /// Convert a predicate of base html element to a predicate of abstract syntax node
        /// </summary>
        public static Predicate<AbstractSyntaxNode> AdaptBaseHtmlDelegate(Predicate<BaseHtmlElement> innerDelegate)
        {
            return delegate (AbstractSyntaxNode node)
            {
                return node is BaseHtmlElement && innerDelegate((BaseHtmlElement)node);
            };
        }

        /// <summary>
        /// Returns true if the non-white space nodes,contains a non closed decoration
        /// </summary>
        public static bool ContainsNonClosedDecoration(IList<Dec> decs)
        {
            return SimpleAstUtils.HasDecorationOfType<NonClosedTagDecoration>(decs);
        }

        public static void RemovePositionDecoration(List<Dec> list)
        {
            // Only the first PositionDecoration is removed; a list without one is left unchanged.
            int position = list.FindIndex(d => d is PositionDecoration);

            if (position != -1)
            {
                list.RemoveAt(position);
            }
        }

        public static OriginalPositionDecoration AddOriginalPositionDecoration(IList<Dec> list)
        {
            // The first PositionDecoration is replaced in place by an OriginalPositionDecoration
            // that wraps it, so the list keeps its length and order. Null is returned when there
            // is none.
            int position = list.FindSequencePosition(d => d is PositionDecoration);
            if (position != -1)
            {
                list[position] = new OriginalPositionDecoration((PositionDecoration)list[position]);
                return (OriginalPositionDecoration)list[position];
            }
            return null;
        }

        /// <summary>
        /// Returns the run of items from indexFrom that satisfy pred, with the index just past the
        /// run. Example: for [a, b, X, c] with a lowercase predicate, indexFrom 0 gives ([a, b], 2)
        /// and indexFrom 2 gives ([], 2).
        /// </summary>
        public static Pair<List<T>, int> CollectWhile<T>(int indexFrom, Predicate<T> pred, List<T> input)
        {
            List<T> ret = new List<T>();
            int lastIndex = indexFrom;

            for (int count = input.Count; lastIndex < count && pred(input[lastIndex]); ++lastIndex)
            {
                ret.Add(input[lastIndex]);
            }

            return new Pair<List<T>, int>(ret, lastIndex);
        }

        public delegate T WrapDelegate<T>(List<T> childs);

        public delegate T TransformDelegate<T>(T arg);

        /// <summary>
        /// Every maximal run matching wrapPredicate becomes one wrapFunction result, and every
        /// other item becomes one transformFunction result, in order. Example: [a, b, X, c] with a
        /// lowercase predicate gives [wrap([a, b]), transform(X), wrap([c])]. Each pass advances
        /// current by at least one, so the loop ends.
        /// </summary>
        public static List<T> WrapAndTransform<T>(Predicate<T> wrapPredicate, WrapDelegate<T> wrapFunction, TransformDelegate<T> transformFunction, List<T> elements)
        {
            List<T> ret = new List<T>();
            int current = 0;
            int count = elements.Count;
            while (current < count)
            {
                Pair<List<T>, int> pair = ContainmentUtils.CollectWhile(current, wrapPredicate, elements);
                int lastIndexCollected = pair.Second;
                if (lastIndexCollected != current)
                {
                    T wrapped = wrapFunction(pair.First);
                    ret.Add(wrapped);
                    current = lastIndexCollected;
                }
                else
                {
                    T notWrapped = transformFunction(elements[current]);
                    ret.Add(notWrapped);
                    ++current;
                }
            }
            return ret;
        }

        internal static BaseHtmlElement CreateRemovedElementMark()
        {
            // A fresh Spaces node fills the slot of a removed node; this variant carries no
            // position.
            return new Spaces("0");
        }

        internal static BaseHtmlElement CreateRemovedElementMarkWithPosition(PositionDecoration position)
        {
            Spaces ret = new Spaces("0");
            // When Decs or its list is null, a new Decs with an empty list replaces it, so the Add
            // below has a list to add to.
            if (ret.Decs == null || ret.Decs.Dec == null)
            {
                ret.Decs = new Decs();
                ret.Decs.Dec = new List<Dec>();
            }
            ret.Decs.Dec.Add(new RemovedOriginalPositionDecoration(position));
            return ret;
        }

        internal static BaseHtmlElement CreateRemoveElementMarkForElementAndChilds(HtmlElement e)
        {
            PositionDecoration posDec = SimpleAstUtils.GetDecorationOfType<PositionDecoration>(e.Decorations);

            if (posDec != null)
            {
                // A FinalStartRow of -1 means the decoration is reused as it is. Otherwise a new
                // one combines the initial start and final end coordinates and passes -1, the
                // value these helpers test for an absent coordinate, as the other four arguments.
                PositionDecoration removedPosition = posDec.FinalStartRow == -1
                    ? posDec
                    : new PositionDecoration(posDec.InitialStartCol, posDec.InitialStartRow, posDec.FinalEndCol, posDec.FinalEndRow, -1, -1, -1, -1);
                return CreateRemovedElementMarkWithPosition(removedPosition);
            }
            else
            {
                return CreateRemovedElementMark();
            }
        }

        internal static BaseHtmlElement CreateRemoveElementMarkForDeletedElement(HtmlElement e)
        {
            // The mark keeps the element's whole PositionDecoration; an element without one gets a
            // mark with no position.
            PositionDecoration posDec = SimpleAstUtils.GetDecorationOfType<PositionDecoration>(e.Decorations);

            if (posDec != null)
            {
                return CreateRemovedElementMarkWithPosition(posDec);
            }
            else
            {
                return CreateRemovedElementMark();
            }
        }


        internal static BaseHtmlElement CreateRemoveElementMarkForDeletedBaseElement(BaseHtmlElement e)
        {
            // Decs and its list are checked before GetPositionDecoration is called; a missing link
            // or a missing position gives a mark with no position.
            if (e.Decs != null && e.Decs.Dec != null)
            {
                PositionDecoration posDec = SimpleAstUtils.GetPositionDecoration(e);
                if (posDec != null)
                {
                    return CreateRemovedElementMarkWithPosition(posDec);
                }
                else
                {
                    return CreateRemovedElementMark();
                }
            }
            else
            {
                return CreateRemovedElementMark();
            }
        }

        internal static BaseHtmlElement CreateRemoveElementMarkForDeletedEndElement(HtmlElement e)
        {
            PositionDecoration posDec = SimpleAstUtils.GetDecorationOfType<PositionDecoration>(e.Decorations);

            // A FinalStartCol of -1 gives a mark with no position. Otherwise the final coordinates
            // are copied into the Initial fields of a new decoration, so the mark starts where the
            // element's final coordinates point.
            if (posDec != null && posDec.FinalStartCol != -1)
            {
                PositionDecoration removedPositionDecoration = new PositionDecoration()
                {
                    InitialStartCol = posDec.FinalStartCol,
                    InitialStartRow = posDec.FinalStartRow,
                    InitialEndRow = posDec.FinalEndRow,
                    InitialEndCol = posDec.FinalEndCol
                };

                return CreateRemovedElementMarkWithPosition(removedPositionDecoration);
            }
            else
            {
                return CreateRemovedElementMark();
            }
        }

        internal static Predicate<T> IsElementOfTypeD<T>(Type type)
        {
            return delegate (T e)
            {
                // Matching uses the runtime type, so subclasses of type match too; e must be
                // non-null because GetType is called on it.
                return type.IsAssignableFrom(e.GetType());
            };
        }

        internal static bool ContainsIllegalInlineClosingDecoration(IList<Dec> decs)
        {
            return SimpleAstUtils.HasDecorationOfType<IllegalInlineClosingDecoration>(decs);
        }

        public static bool ContainsEndTagPositionInformation(HtmlElement e)
        {
            PositionDecoration posDec = SimpleAstUtils.GetDecorationOfType<PositionDecoration>(e.Decorations);
            if (posDec == null)
            {
                // AddOriginalPositionDecoration swaps the plain decoration of a moved element for
                // a wrapper, so the wrapped one is read instead.
                OriginalPositionDecoration decOri = SimpleAstUtils.GetDecorationOfType<OriginalPositionDecoration>(e.Decorations);

                if (decOri != null)
                {
                    posDec = decOri.PositionDecoration;
                }
            }
            if (posDec != null)
            {
                // True only when a final end coordinate is recorded and the final start differs
                // from the initial start. Example: initial start (2,4) with final start (7,1) and
                // final end row 7 gives true; a final start of (2,4), or a final end of (-1,-1),
                // gives false.
                return posDec.FinalEndRow != -1 || posDec.FinalEndCol != -1 ?
                    posDec.InitialStartRow != posDec.FinalStartRow || (posDec.InitialStartCol != posDec.FinalStartCol) : false;
            }
            return false;
        }


        public static HtmlElement GetSingleChildHtmlElement(HtmlElement parent)
        {
            HtmlElement result = null;
            // The only HtmlElement child is returned when every other child is Spaces. A second
            // element, or any other node such as a comment, ends the loop with null, and no
            // children also give null. Example: [Spaces, b, Spaces] gives b.
            foreach (BaseHtmlElement node in parent.ChildNodes)
            {

                if (result == null && node is HtmlElement)
                {
                    result = (HtmlElement)node;
                }
                else if (result != null && node is HtmlElement)
                {
                    result = null;
                    break;
                }
                else if (!(node is Spaces))
                {
                    result = null;
                    break;
                }
            }
            return result;
        }


        /// <summary>
        /// Mueve los nodos que cumplen con pred desde fromElement hacia el principio toElement
        /// </summary>
        public static void MoveChildNodesToTheBeginning(HtmlElement fromElement, HtmlElement toElement, Predicate<BaseHtmlElement> pred)
        {
            // This passes false for createRemovedMark, so the vacated slots get marks with no
            // position, unlike MoveChildNodesToTheEnd.
            MoveChildNodes(fromElement, toElement, pred, 0, false);
        }

        /// <summary>
        /// Mueve los nodos que cumplen con pred desde fromElement hacia el final toElement
        /// </summary>
        public static void MoveChildNodesToTheEnd(HtmlElement fromElement, HtmlElement toElement, Predicate<BaseHtmlElement> pred)
        {
            MoveChildNodes(fromElement, toElement, pred, toElement.ChildNodes.Count, true);
        }

        /// <summary>
        /// Mueve los nodos que cumplen con pred desde fromElement la posicion destinationPosition en toElement
        /// </summary>
        public static void MoveChildNodes(HtmlElement fromElement, HtmlElement toElement, Predicate<BaseHtmlElement> pred, int destinationPosition, bool createRemovedMark)
        {
            // All indices are copied into a list before any slot is overwritten.
            List<int> indexesToMove = new List<int>(fromElement.ChildNodes.FindSequencePositions(pred));

            MoveChildNodes(fromElement.ChildNodes, toElement.ChildNodes, indexesToMove, createRemovedMark, destinationPosition);
        }

        public static void MoveChildNodes(IList<BaseHtmlElement> source, List<BaseHtmlElement> target, List<int> indexesToMove, bool createRemovedMark, int destinationPosition)
        {
            int currentToInsert = destinationPosition;
            foreach (int indexToMove in indexesToMove)
            {
                // Only HtmlElement entries move; other nodes at the chosen indices stay where they
                // are.
                if (source[indexToMove] is HtmlElement)
                {
                    HtmlElement htmlElementToMove = (HtmlElement)source[indexToMove];
                    if (createRemovedMark)
                    {
                        // The slot is overwritten, not removed, so source keeps its length and the
                        // remaining indices still point at the same nodes.
                        source[indexToMove] = CreateRemoveElementMarkForDeletedElement(htmlElementToMove);
                    }
                    else
                    {
                        source[indexToMove] = CreateRemovedElementMark();
                    }
                    // Elements are inserted one after another from destinationPosition, which must
                    // lie within 0..target.Count, in the order of indexesToMove.
                    target.Insert(currentToInsert, htmlElementToMove);
                    AddOriginalPositionDecoration(htmlElementToMove.Decorations);
                    currentToInsert++;
                }
            }
        }

        /// <summary>
        /// Remueve un html element de los childs de un html.Element
        /// </summary>
        public static void RemoveHtmlElementFromParentAtIndex(HtmlElement htmlElement, int positionOfElementToRemove)
        {
            // -1 means nothing is removed. An index past the last child also removes nothing, but
            // ChildNodes is still replaced by a copy.
            if (positionOfElementToRemove != -1)
            {
                int current = 0;
                List<BaseHtmlElement> newChilds = new List<BaseHtmlElement>();

                foreach (BaseHtmlElement child in htmlElement.ChildNodes)
                {
                    if (current == positionOfElementToRemove)
                    {
                        // The child must be an HtmlElement or the cast throws. Its slot becomes a
                        // start mark, then its children in order, then an end mark only when end
                        // tag coordinates exist.
                        HtmlElement removed = (HtmlElement)child;

                        newChilds.Add(CreateRemoveElementMarkForDeletedElement(removed));
                        newChilds.AddRange(removed.ChildNodes);

                        if (ContainsEndTagPositionInformation(removed))
                        {
                            newChilds.Add(CreateRemoveElementMarkForDeletedEndElement(removed));
                        }
                    }
                    else
                    {
                        newChilds.Add(child);
                    }
                    current++;
                }
                htmlElement.ChildNodes = newChilds;
            }
        }

        public static bool IsRemovedHtmlElement(BaseHtmlElement e)
        {
            return e is HtmlElement && HasRemovedDecoration((HtmlElement)e);
        }

        public static bool HasRemovedDecoration(HtmlElement node)
        {
            return node.Decorations.Find(d => d is RemovedDecoration) != null;
        }

        public static bool CleanRemoved(HtmlElement node)
        {
            // The list is rebuilt only when a direct child is flagged; the return value tells the
            // caller whether anything changed.
            if (node.ChildNodes.Find(IsRemovedHtmlElement) != null)
            {
                node.ChildNodes = FlattenRemovedElements(node.ChildNodes);
                return true;
            }
            return false;
        }

        public static bool CleanRemoved(UnknownTag node)
        {
            // The cast requires a List<BaseHtmlElement> at runtime, as does the cast of Content in
            // the two overloads below.
            if (((List<BaseHtmlElement>)node.BaseHtmlElement).Find(IsRemovedHtmlElement) != null)
            {
                node.BaseHtmlElement = FlattenRemovedElements(node.BaseHtmlElement);

                return true;
            }
            return false;
        }

        public static bool CleanRemoved(AspNetControl node)
        {
            if (((List<BaseHtmlElement>)node.Content).Find(IsRemovedHtmlElement) != null)
            {
                node.Content = FlattenRemovedElements(node.Content);
                return true;
            }
            return false;
        }
        public static bool CleanRemoved(AspNetElement node)
        {
            if (((List<BaseHtmlElement>)node.Content).Find(IsRemovedHtmlElement) != null)
            {
                node.Content = FlattenRemovedElements(node.Content);
                return true;
            }
            return false;
        }

        public static List<BaseHtmlElement> FlattenRemovedElements(IEnumerable<BaseHtmlElement> originalNodes)
        {
            List<BaseHtmlElement> resList = new List<BaseHtmlElement>();
            foreach (BaseHtmlElement child in originalNodes)
            {
                // Each flagged element becomes a start mark, its children and an end mark. Unlike
                // RemoveHtmlElementFromParentAtIndex, the end mark is always added, with no
                // position when no end coordinates exist. Only direct children are checked, so
                // flagged elements among the spliced children are copied as they are.
                if (child is HtmlElement && ContainmentUtils.HasRemovedDecoration((HtmlElement)child))
                {
                    resList.Add(ContainmentUtils.CreateRemoveElementMarkForDeletedElement((HtmlElement)child));
                    foreach (var childOfDeleted in ((HtmlElement)child).ChildNodes)
                    {
                        resList.Add(childOfDeleted);
                    }
                    resList.Add(ContainmentUtils.CreateRemoveElementMarkForDeletedEndElement((HtmlElement)child));
                }
                else
                {
                    resList.Add(child);
                }
            }
            return resList;
        }

        public static SearchResult<AttributeData> FindAttributeWithName(HtmlElement node, string name)
        {
            // ignoreCase is true, so HREF and href match; the first match is returned.
            return node.Attributes.FindFirst(data => string.Compare(data.Name, name, true) == 0);
        }

        public static void ReportWarningWithPosition(HtmlElement node, MessageLoggingHelper messageLoggingHelper, string messageId, params string[] parameters)
        {
            PositionDecoration posDec = SimpleAstUtils.GetDecorationOfType<PositionDecoration>(node.Decorations);
            // Row 1 and column 1 are reported when the element has no PositionDecoration.
            int initialStartRow = 1;
            int initialStartCol = 1;
            if (posDec != null)
            {
                initialStartRow = posDec.InitialStartRow;
                initialStartCol = posDec.InitialStartCol;
            }
            messageLoggingHelper.AddMessage(initialStartRow, initialStartCol, messageId, parameters);
        }

        public static bool AspControlCouldBeProcessed(this AspNetControl control)
        {
            // True only for the asp prefix with the name Content or Panel, each compared without
            // regard to case.
            return string.Compare(control.Prefix, "asp", true) == 0 && string.Compare(control.Name, "Content", true) == 0 ||
            string.Compare(control.Prefix, "asp", true) == 0 && string.Compare(control.Name, "Panel", true) == 0;
        }
    }

}
