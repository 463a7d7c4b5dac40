/*
 * Rewrites table markup in the parsed HTML tree so that rows, cells, forms and the tfoot, thead
 * and caption tags sit where table nesting expects them. ProcessHtmlElement inspects each element
 * by name and applies the matching fixes to its direct children, then recurses into the possibly
 * rewritten child list; ASP.NET controls and unknown tags only forward their children. Removed or
 * relocated nodes are not simply dropped: removal marks and original-position decorations from
 * ContainmentUtils record what moved. The only user message is raised when a form nested directly
 * in a table cannot be rearranged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.Transformers.Containment
{
    public class SpecialTableCasesProcessor : BaseDocumentProcessor
    {
        public SpecialTableCasesProcessor(Zenletia.Aggiorno.SharedCommon.Logging.MessagingManager messagingManager)
            : base(messagingManager)
        {
        }

        protected override void ProcessAspNetControl(Zenletia.Aggiorno.AspNet.AspNetControl control)
        {
            // Children of controls that ContainmentUtils rejects are not visited at all, so no
            // table fixes happen anywhere below them.
            if (ContainmentUtils.AspControlCouldBeProcessed(control))
            {
                foreach (var node in control.Content)
                {
                    ProcessElement(node);
                }
            }
        }

        protected override void ProcessUnknownTag(UnknownTag unknownTag)
        {
            foreach (var node in unknownTag.BaseHtmlElement)
            {
                ProcessElement(node);
            }
            
            foreach (var childNode in unknownTag.BaseHtmlElement)
            {
                ProcessElement(childNode);
            }
        }

        protected override void ProcessHtmlElement(Zenletia.Aggiorno.SimpleHtml.HtmlElement htmlElement)
        {
            switch (htmlElement.Name)
            {
                // Order matters: tags lifted out of a tbody become the table's children first, so
                // the misplaced-tag check can then see them. Forms are converted before empty rows
                // are collapsed, which means a tr produced from a form is also checked for
                // emptiness.
                case "tbody":
                case "table":
                    CheckIllegalChildsOfTBody(htmlElement);
                    CheckAndFixSingleFormWithSingleEmbeddedForm(htmlElement);
                    CheckForMisplacedUniqueTableTags(htmlElement);
                    CheckAndFixEmptyRows(htmlElement);
                    break;
                // A tr only gets the form-to-cell fix; empty-row collapsing is not applied to a
                // row's own children.
                case "tr":
                    CheckAndFixFormWithSingleColumn(htmlElement);
                    break;
                default:
                    // Any other element still has its empty tr children collapsed, so rows
                    // directly under thead, tfoot or other containers are covered.
                    CheckAndFixEmptyRows(htmlElement);
                    break;
            }

            // This reads ChildNodes after the fixes above, so nodes that were moved, inserted or
            // unwrapped are visited, including removal marks.
            foreach (var childNode in htmlElement.ChildNodes)
            {
                ProcessElement(childNode);
            }
        }

        private void CheckIllegalChildsOfTBody(Zenletia.Aggiorno.SimpleHtml.HtmlElement htmlElement)
        {
            //only for the table case (tbody is treated after)
            if (htmlElement.Name.Equals("table", StringComparison.CurrentCultureIgnoreCase))
            {
                var tbodies = htmlElement.ChildNodes.FindAll(SimpleAstUtils.IsHtmlElementWithNameP("tbody"));
                foreach (SimpleHtml.HtmlElement tbody in tbodies)
                {
                    this.MoveIllegalTbodyChildsToParent("tfoot", tbody, htmlElement);
                    this.MoveIllegalTbodyChildsToParent("thead", tbody, htmlElement);
                    this.MoveIllegalTbodyChildsToParent("caption", tbody, htmlElement);
                }
            }
        }

        private void MoveIllegalTbodyChildsToParent(string tagName, Zenletia.Aggiorno.SimpleHtml.HtmlElement tbodyElement, Zenletia.Aggiorno.SimpleHtml.HtmlElement parentTable)
        {
            // Only direct children of the tbody that match tagName are passed to the move; deeper
            // descendants stay where they are.
            ContainmentUtils.MoveChildNodes(tbodyElement, parentTable,SimpleAstUtils.IsHtmlElementWithNameP(tagName), 0, false);
        }

        private void CheckAndFixFormWithSingleColumn(Zenletia.Aggiorno.SimpleHtml.HtmlElement trElement)
        {
            // Cover the common case where there's only form element and it's containing a td --> 
            // the form should be changed to a td to avoid errors in XSLT generation
            if (trElement.ChildNodes.Find(SimpleAstUtils.IsHtmlElementWithNameP("form")) != null)
            {
                // Each form child of the row is handled separately. A form whose only child is a
                // td or th is swapped with that cell by PropagationUtilities.
                foreach (var oneNode in trElement.ChildNodes)
                {
                    if (SimpleAstUtils.IsHtmlElementWithName(oneNode, "form"))
                    {
                        var form = oneNode as Zenletia.Aggiorno.SimpleHtml.HtmlElement;
                        if (form.ChildNodes.Count == 1)
                        {
                            if (SimpleAstUtils.IsHtmlElementWithName(
                                form.ChildNodes[0], "td")
                                || SimpleAstUtils.IsHtmlElementWithName(
                                form.ChildNodes[0], "th"))
                            {
                                PropagationUtilities.SwapTags(form, form.ChildNodes[0] as SimpleHtml.HtmlElement);
                            }
                        }
                    }
                }
            }
        }

        private void CheckAndFixEmptyRows(Zenletia.Aggiorno.SimpleHtml.HtmlElement htmlElement)
        {
            // The Find pre-check skips rebuilding the list when no empty row exists.
            if (htmlElement.ChildNodes.Find(delegate(BaseHtmlElement e) { return IsEmptyTableRow(e); }) != null)
            {
                var newChildNodes = new List<BaseHtmlElement>();

                foreach (var oneChildNode in htmlElement.ChildNodes)
                {
                    // An empty row is unwrapped rather than deleted. For example, [Spaces,
                    // tr[Comment], tr[td]] becomes [Spaces, start mark, Comment, end mark,
                    // tr[td]]. The end mark is added only when the row carries end-tag position
                    // information.
                    if (IsEmptyTableRow(oneChildNode))
                    {
                        var tr = oneChildNode as Zenletia.Aggiorno.SimpleHtml.HtmlElement;
                        newChildNodes.Add(ContainmentUtils.CreateRemoveElementMarkForDeletedElement(tr));
                        newChildNodes.AddRange(tr.ChildNodes);
                        if (ContainmentUtils.ContainsEndTagPositionInformation(tr))
                        {
                            newChildNodes.Add(ContainmentUtils.CreateRemoveElementMarkForDeletedEndElement(tr));
                        }
                    }
                    else
                    {
                        newChildNodes.Add(oneChildNode);
                    }
                }

                // Replacing the whole list avoids changing ChildNodes while the foreach above is
                // enumerating it.
                htmlElement.ChildNodes = newChildNodes;
            }
        }

        private static bool IsEmptyTableRow(BaseHtmlElement element)
        {
            // Cover the case when the table has an empty row
            if (element is Zenletia.Aggiorno.SimpleHtml.HtmlElement)
            {
                var tr = element as Zenletia.Aggiorno.SimpleHtml.HtmlElement;
                // The name must be exactly "tr", so a row named "TR" is never treated as empty.
                if (tr.Name == "tr")
                {
                    if (tr.ChildNodes.Count == 0)
                    {
                        return true;
                    }
                    // A row counts as empty when it has no children or only whitespace and
                    // comments. A single Spaces child gives true, and any td gives false.
                    return tr.ChildNodes.TrueForAll(delegate(BaseHtmlElement e) 
                                                        { 
                                                            return e is Spaces || e is Comment;
                                                        });
                }

                return false;
            }

            return false;
        }

        private void CheckForMisplacedUniqueTableTags(Zenletia.Aggiorno.SimpleHtml.HtmlElement htmlElement)
        {
            CheckForMisplacedTableTag(htmlElement, "tfoot");
            CheckForMisplacedTableTag(htmlElement, "thead");
            CheckForMisplacedTableTag(htmlElement, "caption");
        }

        private static void CheckForMisplacedTableTag(Zenletia.Aggiorno.SimpleHtml.HtmlElement htmlElement, string tagName)
        {
            // Only the first matching child is handled. Index 0 is already correct, and -1 means
            // the tag is absent.
            int tagIndex = htmlElement.ChildNodes.FindIndex(SimpleAstUtils.IsHtmlElementWithNameP(tagName));
            if (tagIndex >= 1)
            {
                // Remove it from its current posistion
                var element = htmlElement.ChildNodes[tagIndex] as Zenletia.Aggiorno.SimpleHtml.HtmlElement;
                // The old slot keeps a removal mark instead of being deleted, so the list grows by
                // one. For example, [tr, thead] becomes [thead, tr, mark].
                htmlElement.ChildNodes[tagIndex] = ContainmentUtils.CreateRemovedElementMark();
                ContainmentUtils.AddOriginalPositionDecoration(element.Decorations);
                // add it as the first child node
                htmlElement.ChildNodes.Insert(0, element);
            }
        }

        private void CheckAndFixSingleFormWithSingleEmbeddedForm(Zenletia.Aggiorno.SimpleHtml.HtmlElement htmlElement)
        {
            // Cover the case where the "wrapping" form has nested forms as childs
            // the nested form are changed to tr tags (this is wen the column are directly forms to provide "click events")
            if (htmlElement.ChildNodes.Find(SimpleAstUtils.IsHtmlElementWithNameP("form")) != null
                    && !IsSingleContainment(htmlElement))
            {
                // ConvertAll produces a new list in which each form child is replaced by the node
                // CheckAndConvertFormToTr returns. All other children keep their positions.
                htmlElement.ChildNodes = htmlElement.ChildNodes.ConvertAll(delegate(BaseHtmlElement e)
                    {
                        if (SimpleAstUtils.IsHtmlElementWithName(e, "form"))
                        {
                            return CheckAndConvertFormToTr(e as Zenletia.Aggiorno.SimpleHtml.HtmlElement);
                        }
                        return e;
                    });
            }
        }

        private static bool IsSingleContainment(Zenletia.Aggiorno.SimpleHtml.HtmlElement htmlElement)
        {
            var singleChild = ContainmentUtils.GetSingleChildHtmlElement(htmlElement);
            return (singleChild != null && singleChild.Name == "form");
        }

        private BaseHtmlElement CheckAndConvertFormToTr(Zenletia.Aggiorno.SimpleHtml.HtmlElement form)
        {
            // Only the exact shape form > tr > td, with exactly one child at each level, is
            // rearranged. The casts are reached only after the name checks have passed.
            if (form.ChildNodes.Count == 1
                    && SimpleAstUtils.IsHtmlElementWithName(form.ChildNodes[0], "tr")
                    && ((Zenletia.Aggiorno.SimpleHtml.HtmlElement)form.ChildNodes[0]).ChildNodes.Count == 1
                    && SimpleAstUtils.IsHtmlElementWithName(((Zenletia.Aggiorno.SimpleHtml.HtmlElement)form.ChildNodes[0]).ChildNodes[0], "td"))
            {
                var tr = (Zenletia.Aggiorno.SimpleHtml.HtmlElement)form.ChildNodes[0];
                var td = (Zenletia.Aggiorno.SimpleHtml.HtmlElement)tr.ChildNodes[0];
                // The td's content is copied before Clear, because the form takes over that
                // content afterwards. For example, form[tr[td[a, b]]] becomes tr[td[form[a, b]]].
                var tdContent = new List<BaseHtmlElement>(td.ChildNodes);

                td.ChildNodes.Clear();
                td.ChildNodes.Add(form);
                form.ChildNodes = tdContent;

                // All three elements changed position, so each one is decorated, not just the
                // returned tr.
                ContainmentUtils.AddOriginalPositionDecoration(tr.Decorations);
                ContainmentUtils.AddOriginalPositionDecoration(td.Decorations);
                ContainmentUtils.AddOriginalPositionDecoration(form.Decorations);
                                
                return tr;
            }

            // Any other form shape is left unchanged and only reported to the user.
            MsgManager.WriteUserMessage("TableFormTrNestingNotSolved");            

            return form;
        }
    }
}
