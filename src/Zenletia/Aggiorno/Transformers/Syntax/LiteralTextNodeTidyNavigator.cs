/*
 * Runs each literal text node that has no KeepDecoration through a list of text tidy operations.
 * If any operation applied, it queues one ReplaceChange that swaps the node's original span for
 * the final text.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
    public class LiteralTextNodeTidyNavigator : BaseSyntaxFixNavigator
    {
        private List<LiteralTextNodeTidy> operationsToApply = new List<LiteralTextNodeTidy>();
 
        public LiteralTextNodeTidyNavigator(IEnumerable<LiteralTextNodeTidy> operationsToApply, MessagingManager msgManager) :base(msgManager)
        {
            // The operations are copied into this navigator's own list, and they run in the order
            // given.
            this.operationsToApply.AddRange(operationsToApply);
        }

        protected override void OnText(LiteralTextNode textNode)
        {
            if (!HasKeepDecoration(textNode))
            {
                CheckAndFixTextNode(textNode);
            }
        }
        private void CheckAndFixTextNode(LiteralTextNode textNode)
        {
            PositionDecoration pd = SimpleAstUtils.GetDecorationOfType<PositionDecoration>(textNode.Decs.Dec);
            
            String content =  textNode.Content;
            bool changed = false;
            foreach (LiteralTextNodeTidy tidy in operationsToApply)
            {
                // Each operation sees the output of the ones before it. changed becomes true
                // whenever an operation applies, even if its result equals its input.
                if (tidy.applies(content))
                {
                    content = tidy.apply(content);
                    changed = true;
                }
            }
            if (changed)
            {
                // The span comes from the node's start and end positions in the source, not from
                // the length of the rewritten content.
                Changes.Add(new ReplaceChange(pd.InitialStartRow, pd.InitialStartCol, pd.InitialEndRow, pd.InitialEndCol, content));
            }
        }

        private bool HasKeepDecoration(LiteralTextNode textNode)
        {
            return !(SimpleAstUtils.GetDecorationOfType<KeepDecoration>(textNode.Decs.Dec) == null);
        }

    }

}
