/*
 * Collects text edits that rewrite tag names in the source to lower case. For each HTML element
 * whose recorded original opening or closing name contains an ASCII capital, and for each stray
 * closing tag with one, it adds a ReplaceChange to Changes using row and column data from the
 * position decoration.
 */
using System;
using System.Text.RegularExpressions;

using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.Core.Common;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SpecialNodes;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
    public class TagCasingNavigator : BaseSyntaxFixNavigator
    {

        public TagCasingNavigator(MessagingManager msgManager)
            : base(msgManager)
        {
        }


        #region Node Visitors

        protected override void OnHtmlElement(HtmlElement element)
        {
            OriginalNameDecoration originalName = element.Decorations.GetDecorationOfType<OriginalNameDecoration>();
            PositionDecoration positionDecoration = element.GetPositionDecoration();

            // Only A to Z counts, so a name with no uppercase ASCII letter produces no edit.
            if (Regex.IsMatch(originalName.Name, @"[A-Z]"))
            {
                AddCaseNameChange(element, originalName.Name);
            }

            // Closing names are rewritten only when the decoration holds end tag positions;
            // elements without them are skipped.
            if (Regex.IsMatch(originalName.ClosingName, @"[A-Z]") && positionDecoration.PositionDecorationHasEndTagInfo())
            {
                AddCaseClosingNameChange(element, originalName.ClosingName);
            }
        }

        protected override void OnBaseHtmlElement(BaseHtmlElement e)
        {
            if (e is NonOpenedTag)
            {
                NonOpenedTag nonOpened = (NonOpenedTag)e;

                if(Regex.IsMatch(nonOpened.Name, @"[A-Z]"))
                {

                    PositionDecoration posDec = nonOpened.Decs.Dec.GetDecorationOfType<PositionDecoration>();
                    // The whole span of the stray tag is replaced, so the brackets and slash are
                    // written back around the lowered name.
                    Changes.Add(new Zenletia.Aggiorno.TextChanges.ReplaceChange(posDec.InitialStartRow,
                        posDec.InitialStartCol, posDec.InitialEndRow,
                        posDec.InitialEndCol, string.Format("</{0}>", nonOpened.Name.ToLower())));
                }
                
            }
        }

      

        #endregion


        #region Replacements

        private void AddCaseNameChange(HtmlElement element, string name)
        {
            PositionDecoration positionDec = element.Decorations.GetDecorationOfType<PositionDecoration>();

            // The range starts one column after the start position, skipping '<', and stays on one
            // row. For "DIV" starting at column 5 the range is columns 6 to 8, replaced with
            // "div".
            Changes.Add(new ReplaceChange(positionDec.InitialStartRow,
                positionDec.InitialStartCol + 1, positionDec.InitialStartRow,
                positionDec.InitialStartCol + name.Length, name.ToLower()));
        }
        private void AddCaseClosingNameChange(HtmlElement element, string closingName)
        {
            PositionDecoration positionDec = element.Decorations.GetDecorationOfType<PositionDecoration>();
            int endTagStartCol = positionDec.FinalStartCol;
            int endTagStartRow = positionDec.FinalStartRow;
            int endTagEndCol = positionDec.FinalEndCol;
            int endTagEndRow = positionDec.FinalEndRow;

            //if last position of row, tag is in the next to last row
            if (endTagEndCol == 1 && endTagStartRow < endTagEndRow)
            {
                endTagStartCol++;
                endTagEndRow--;
                endTagEndCol = int.MaxValue;
            }
            else
            {
                // Moving the start past '<' leaves the '/' inside the range, which is why the
                // replacement text begins with '/'.
                endTagStartCol++;
                endTagEndCol--; 
            }
            //the positions exclude the '<' and '>' starts and ends of every tag
            Changes.Add(new ReplaceChange(endTagStartRow,
                endTagStartCol, endTagEndRow,
                endTagEndCol, "/" + closingName.ToLower()));
        }

        #endregion
    }
}
