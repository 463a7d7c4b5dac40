/*
 * Finds a child table of the parent whose content includes text, div or inline elements (other
 * than script and object), either directly or inside its rows or tbody/thead/tfoot sections, and
 * moves that content out to just before the table. Match scans the parent's children for such a
 * table; Solve takes the first one, and RemoveInvalidElements walks it depth first, collecting the
 * offending nodes in document order. Any tr, td or th found inside a moved node stays in the
 * table, wrapped in a new tr. Moved nodes get original-position decorations for later whitespace
 * fixing.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    /// <summary>
    /// Embedded inline text and markup elements inside a table.
    /// 
    /// Moves any inline text, Div or inline markup elements inside a table, before the table.
    /// </summary>
    public class InvalidTableChildSolver : ContainmentSolver
    {
        public InvalidTableChildSolver(TagContainmentInformationHelper helper) : base(helper) { }

        bool IsInlineOrTextElement(BaseHtmlElement e)
        {
            // div is treated as misplaced content too, while script and object stay in the table
            // even when they count as inline.
            return e is LiteralTextNode ||
                   e.IsHtmlElementWithName("div") ||
                   (e is HtmlElement && ContainmentHelper.IsInlineTag(((HtmlElement)e).Name) && ((HtmlElement)e).Name != "script" && ((HtmlElement)e).Name != "object");
        }

        bool LookForTroublesomeTables(BaseHtmlElement e)
        {
            if (e is HtmlElement)
            {
                var he = (HtmlElement)e;
                // Only three levels are checked: direct children of the table, children of its
                // rows, and children of its sections or of rows inside those sections. Content
                // inside a td or th never makes the table troublesome.
                return he.Name == "table"
                    && he.ChildNodes.Count > 0
                    && (he.ChildNodes.Find(IsInlineOrTextElement) != null
                        || he.ChildNodes.Find(IsTroublesomeRow) != null
                        || he.ChildNodes.Find(IsTroublesomeTableSection) != null
                    );
            }
            return false;
        }

        public override bool Match(HtmlElement parent)
        {
            return parent.ChildNodes.Count > 0 && parent.ChildNodes.Find(LookForTroublesomeTables) != null;
        }

        bool IsTroublesomeRow (BaseHtmlElement e)
        {
            return e.IsHtmlElementWithName("tr") && ((HtmlElement)e).ChildNodes.Find(IsInlineOrTextElement) != null;
        }

        bool IsTroublesomeTableSection(BaseHtmlElement e) 
        {
            return IsTableSectionElement(e) 
                   && (((HtmlElement)e).ChildNodes.Find(IsInlineOrTextElement) != null 
                       || ((HtmlElement)e).ChildNodes.Find(IsTroublesomeRow) != null);
        }

        private static bool IsTableSectionElement(BaseHtmlElement e)
        {
            return e.IsHtmlElementWithName("tbody") || e.IsHtmlElementWithName("thead") ||
                   e.IsHtmlElementWithName("tfoot");
        }

        public override bool Solve(HtmlElement parent)
        {
            // Only the first troublesome table is handled per call.
            var troublesomeTableIndex = parent.ChildNodes.FindSequencePosition(LookForTroublesomeTables);
            var troublesomeTable = (HtmlElement)parent.ChildNodes[troublesomeTableIndex];
            if (troublesomeTableIndex != -1)
            {
                var elementsToMove = new List<BaseHtmlElement>();

                RemoveInvalidElements(troublesomeTable, elementsToMove);

                // The position advances after each insert, so moved nodes keep their order and the
                // table is pushed right. For example, with the table at index 2 and three nodes to
                // move, they land at 2, 3 and 4, and the table ends at 5.
                var insertionPosition = troublesomeTableIndex;
                foreach (var e in elementsToMove)
                {
                    parent.ChildNodes.Insert(insertionPosition++, e);
                }
            }
            else
                throw new InvalidOperationException("Internal problem");

            return true;
        }

        private void RemoveInvalidElements(HtmlElement parentTableElement, List<BaseHtmlElement> elementsToMove)
        {
            // Each matching child is either recursed into or replaced in place, never removed, so
            // the indices stay valid until CleanRemoved drops the marks at the end.
            foreach (var index in parentTableElement.ChildNodes.FindSequencePositions(e => IsInlineOrTextElement(e) || IsTroublesomeRow(e) || IsTroublesomeTableSection(e)))
            {
                var currentElementToMove = (parentTableElement.ChildNodes[index]);
                if (currentElementToMove.IsHtmlElementWithName("tr") ||
                    IsTableSectionElement(currentElementToMove))
                {
                    // Rows and sections themselves stay in the table; only their invalid children
                    // are pulled out, into the same shared list.
                    RemoveInvalidElements((HtmlElement)currentElementToMove, elementsToMove);
                }
                else
                {
                    // Get any nested tr's to add to a containing tr
                    var validChildren = ExtractValidTableElementsInDepth(currentElementToMove);

                    elementsToMove.Add(currentElementToMove);
                    AddOriginalPositionDecoration(currentElementToMove);

                    if (validChildren.Count > 0)
                    {
                        // The wrapper row carries a RemovedDecoration, and the extracted tr, td
                        // and th elements become its children. It takes the moved node's slot, so
                        // that table content stays where it was.
                        var containingRow = new HtmlElement { Name = "tr" };
                        containingRow.Decorations.Add(new RemovedDecoration());
                        containingRow.ChildNodes = validChildren;

                        // Add position information so we can fix whitespace later.
                        foreach (BaseHtmlElement moved in validChildren)
                        {
                            // Extraction only yields HtmlElement nodes, so every extracted child
                            // gets a decoration here.
                            if (moved is HtmlElement)
                                ContainmentUtils.AddOriginalPositionDecoration(((HtmlElement) moved).Decorations);
                        }

                        parentTableElement.ChildNodes[index] = containingRow;
                    }
                    else
                        parentTableElement.ChildNodes[index] = ContainmentUtils.CreateRemovedElementMark();
                }
            }

            ContainmentUtils.CleanRemoved(parentTableElement);
        }

        /// <summary>
        /// Text and other non-element nodes have no children, so they yield an empty list.
        /// </summary>
        private List<BaseHtmlElement> ExtractValidTableElementsInDepth(BaseHtmlElement currentElementToMove)
        {
            var result = new List<BaseHtmlElement>();
            if (currentElementToMove is HtmlElement)
            {
                var htmlElement = (HtmlElement) currentElementToMove;
                ExtractingValidTableElementsInDepth(result, htmlElement);
                return result;
            }
            // Dont do anything for LiteralTextNode, OnlyComment and Doctype
            return result;
        }

        /// <summary>
        /// Recursion stops at the first tr, td or th on each path, so a td inside a found tr goes
        /// along with its row. For div &gt; span &gt; tr &gt; td, the result is [tr], and the tr's
        /// old slot in the span becomes a removal mark.
        /// </summary>
        private static void ExtractingValidTableElementsInDepth(List<BaseHtmlElement> elements, HtmlElement element)
        {
            for (int i = 0; i < element.ChildNodes.Count; i++)
            {
                BaseHtmlElement childNode = element.ChildNodes[i];
                if (childNode is HtmlElement)
                {
                    var htmlElement = (HtmlElement) childNode;

                    switch(htmlElement.Name)
                    {
                        case "tr":
                        case "td":
                        case "th":
                            elements.Add(htmlElement);
                            // The node is replaced rather than removed, which keeps i pointing at
                            // the right child for the rest of the loop.
                            element.ChildNodes[i] = ContainmentUtils.CreateRemovedElementMark();
                            break;

                        default:
                            ExtractingValidTableElementsInDepth(elements, htmlElement);
                            break;
                    }                    
                }
            }
        }

        private static void AddOriginalPositionDecoration(BaseHtmlElement currentElementToMove)
        {
            // Only LiteralTextNode or HtmlElement nodes pass IsInlineOrTextElement, so the cast in
            // the else branch holds for every node that reaches this method.
            if (currentElementToMove is HtmlElement)
                ContainmentUtils.AddOriginalPositionDecoration(((HtmlElement)currentElementToMove).Decorations);
            else
                ContainmentUtils.AddOriginalPositionDecoration((((LiteralTextNode)currentElementToMove).Decs.Dec));
        }
    }
}
