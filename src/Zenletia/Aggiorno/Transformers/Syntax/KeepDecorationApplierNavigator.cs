/*
 * Marks or unmarks the literal text directly inside script and style elements with a
 * KeepDecoration, depending on the flag given at construction. LiteralTextNodeTidyNavigator skips
 * text that carries this decoration. Running this with remove set to false before tidying keeps
 * script and style text unchanged, and running it with true afterwards clears the marks.
 */
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
    public class KeepDecorationApplierNavigator : SimpleAstNavigator
    {
        private bool remove;
        public KeepDecorationApplierNavigator(bool remove, MessagingManager m)
            : base(m)
        {
            this.remove = remove;
        }
        // Applyes only on style and script tags.
        protected override void OnHtmlElement(HtmlElement element)
        {
            if (element.Name == "script" || element.Name == "style")
            {
                if (remove)
                {
                    foreach (BaseHtmlElement child in element.ChildNodes)
	                {
                        if (child is LiteralTextNode)
                        {
		                    LiteralTextNode literal = (LiteralTextNode)child;
                            if (literal.Decs != null)
                            {
                                // Only the first KeepDecoration is removed, so a node marked twice
                                // stays marked after one removing pass. Text nodes with no
                                // decoration list are skipped.
                                int keepIndex = literal.Decs.Dec.FindSequencePosition(e => e is KeepDecoration);
                                if (keepIndex != -1)
                                {
                                    child.Decs.Dec.RemoveAt(keepIndex);
                                }
                            }
	                    }
                    }
                }
                else
                {

                    foreach (BaseHtmlElement child in element.ChildNodes)
                    {
                        if (child is LiteralTextNode)
                        {
                            LiteralTextNode literal = (LiteralTextNode)child;
                            // A missing decoration list is created before the mark is added, and
                            // nothing stops a repeat run from adding a second mark.
                            if (literal.Decs == null)
                            {
                                literal.Decs = new Decs();
                            }
                            literal.Decs.Dec.Add(new KeepDecoration());
                        }
                    }
                }
            }
        }
    }
}
