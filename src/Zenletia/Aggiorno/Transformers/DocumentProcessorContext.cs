/*
 * Tracks how deep a tree walk has gone: callers pair one start and one end notification per node,
 * and the base counter rises and falls with them.
 */
using System.Collections.Generic;

using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers
{
    public class DocumentProcessorContext
    {
        /// <summary>
        /// Depth limit read by callers; TagContainmentProcessor throws once CurrentLevel exceeds
        /// it.
        /// </summary>
        public const int MaxLevel = 1000;
        private int depthLevel = 0;

        public virtual void NotifyStartProcessingElement(AbstractSyntaxNode element)
        {
            depthLevel++;
        }

        public virtual void NotifyEndProcessingElement(AbstractSyntaxNode element)
        {
            depthLevel--;
        }

        /// <summary>
        /// Gets the current depth level of the document processing
        /// </summary>
        public int CurrentLevel
        {
            get { return depthLevel; }
        }
    }

    public class ElementStackDocumentProcessorContext : DocumentProcessorContext
    {
        /// <summary>
        /// Mirrors the nesting of nodes whose processing has started and not yet ended.
        /// </summary>
        Stack<AbstractSyntaxNode> stack = new Stack<AbstractSyntaxNode>();
        public override void NotifyStartProcessingElement(AbstractSyntaxNode element)
        {
            base.NotifyStartProcessingElement(element);

            stack.Push(element);
        }


        public override void NotifyEndProcessingElement(AbstractSyntaxNode element)
        {
            base.NotifyEndProcessingElement(element);
            // Pop assumes each end call follows a matching start; an unbalanced end throws on the
            // empty stack.
            stack.Pop();
        }
    }
}
