/*
 * Walks the top-level content of an AspNetElement document and sends each element, by its runtime
 * type, to one of three abstract handlers that subclasses implement. Process changes the document
 * in place and returns the same instance it was given. Only the document's direct children are
 * visited here, so any deeper traversal has to come from the handlers calling ProcessElement on
 * their own children.
 */
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment
{
    public abstract class BaseDocumentProcessor : BaseContaintmentProcessor
    {

        protected abstract void ProcessAspNetControl(AspNetControl control);
        protected abstract void ProcessUnknownTag(UnknownTag unknownTag);
        protected abstract void ProcessHtmlElement(HtmlElement htmlElement);
        
        protected BaseDocumentProcessor(MessagingManager messagingManager): base(messagingManager)
        { }

        /// <summary>
        /// The type tests run in order: HtmlElement, then UnknownTag, then AspNetControl. An
        /// element of any other type falls through every branch and is skipped without notice.
        /// </summary>
        protected virtual void ProcessElement(BaseHtmlElement element)
        {
            if (element is HtmlElement)
            {
                HtmlElement htmlElement = (HtmlElement)element;
                ProcessHtmlElement(htmlElement);
            }
            else
                if (element is UnknownTag)
                {
                    UnknownTag unknownTag = (UnknownTag)element;
                    ProcessUnknownTag(unknownTag);
                }
                else
                    if (element is AspNetControl)
                    {
                        AspNetControl control = (AspNetControl)element;
                        ProcessAspNetControl(control);
                    }
        }

        /// <summary>
        /// Subclasses that override this usually edit the root content first and then call the base
        /// to dispatch the children.
        /// </summary>
        public virtual AspNetElement Process(AspNetElement document)
        {
            foreach (BaseHtmlElement element in document.Content)
                ProcessElement(element);
            return document;
        }
    }
}
