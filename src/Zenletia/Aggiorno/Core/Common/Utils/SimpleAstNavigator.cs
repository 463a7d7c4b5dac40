/*
 * Walks a parsed HTML/ASP.NET tree and calls overridable On* hooks for each node kind. Container
 * nodes have their children visited before their own hook is called, giving a bottom-up order.
 * Every default hook forwards to OnBaseHtmlElement, so overriding that one method sees every node.
 */
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
	public class SimpleAstNavigator
	{

		/// <summary>
		/// The first matching type test wins, so a more specific type must be tested before any
		/// base type it shares with another branch. Types that match no test go straight to
		/// OnBaseHtmlElement.
		/// </summary>
		public virtual void Process(Zenletia.Aggiorno.XHtml.BaseHtmlElement e)
		{
			if (e is AspNetElement)
			{
				AspNetElement document = (AspNetElement)e;
				ProcessDocument(document);
			}
			else if (e is LiteralTextNode)
			{
				// Text, doctype, directive and inline code nodes are leaves here: only their hook
				// is called and no children are visited.
				LiteralTextNode textNode = (LiteralTextNode)e;
				OnText(textNode);
			}
			else if (e is Doctype)
			{
				Doctype doctype = (Doctype)e;
				OnDoctype(doctype);
			}
			else if (e is Directive)
			{
				Directive aspPageDirectives = ((Directive)e);				
				OnAspNetDirective(aspPageDirectives);
			}
			else if (e is AspNetInlineCodeBlock)
			{
				AspNetInlineCodeBlock aspInlineCodeBlock = (AspNetInlineCodeBlock)e;
				OnInlineCodeBlock(aspInlineCodeBlock);
			}
			else if (e is AspNetControl)
			{
				AspNetControl aspControl = (AspNetControl)e;
				ProcessControl(aspControl);				
			}
			else if (e is HtmlElement)
            {
				HtmlElement htmlElement = (HtmlElement)e;
				ProcessHtmlElement(htmlElement);
			}
            else if (e is UnknownTag)
            {
                UnknownTag unknownElement = (UnknownTag)e;
                ProcessUnknownElement(unknownElement);
            }
			else
				OnBaseHtmlElement(e);
		}

	    protected virtual void ProcessUnknownElement(UnknownTag tag)
        {
            // An unknown tag's children are read from its BaseHtmlElement property.
            foreach (BaseHtmlElement child in tag.BaseHtmlElement)
            {
                Process(child);
            }
		    OnUnknownElement(tag);
	    }
		protected virtual void ProcessHtmlElement(HtmlElement element)
		{
			foreach (BaseHtmlElement child in element.ChildNodes)
			{
				Process(child);
			}
			OnHtmlElement(element);			
		}
		protected virtual void ProcessControl(AspNetControl control)
		{
			foreach (BaseHtmlElement child in control.Content)
			{
				Process(child);
			}
			OnAspNetControl(control);
		}

		protected virtual void ProcessDocument(AspNetElement doc)
		{
			foreach (BaseHtmlElement child in doc.Content)
			{
				Process(child);
			}
			OnDocument(doc);
		}


		protected virtual void OnBaseHtmlElement(BaseHtmlElement e) {}
		protected virtual void OnDocument(AspNetElement document)
		{
			OnBaseHtmlElement(document);
		}
		protected virtual void OnText(LiteralTextNode textNode)
		{
			OnBaseHtmlElement(textNode);
		}
		protected virtual void OnDoctype(Doctype doctype)
		{
			OnBaseHtmlElement(doctype);
		}


		protected virtual void OnAspNetDirective(Directive control)
		{
			OnBaseHtmlElement(control);
		}
		protected virtual void OnInlineCodeBlock(AspNetInlineCodeBlock inlineCodeBlock)
		{
			OnBaseHtmlElement(inlineCodeBlock);
		}
		protected virtual void OnAspNetControl(AspNetControl control)
		{
			OnBaseHtmlElement(control);
		}
        protected virtual void OnUnknownElement(UnknownTag tag)
        {
            OnBaseHtmlElement(tag);
        }
		protected virtual void OnHtmlElement(HtmlElement element)
		{
			OnBaseHtmlElement(element);
		}

		/// <summary>
		/// This is null when the navigator is built with the parameterless constructor, so
		/// subclasses must check before using it.
		/// </summary>
		protected MessagingManager MsgManager
		{
			get { return msgManager; }
		}

		private MessagingManager msgManager;

		public SimpleAstNavigator(MessagingManager msgManager)
		{
			this.msgManager = msgManager;
		}
		/// <summary>
		/// Chains to the main constructor with no messaging manager.
		/// </summary>
		public SimpleAstNavigator()
            :
			this(null)
		{
		}
	}
}
