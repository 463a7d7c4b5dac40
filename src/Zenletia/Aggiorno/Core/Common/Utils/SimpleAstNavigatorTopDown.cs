/*
 * Changes the base navigator to a top-down order: each container's hook is called before its
 * children are visited, so a hook can act on a parent before its descendants are processed. Leaf
 * nodes and dispatch are inherited unchanged.
 */
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
	public class SimpleAstNavigatorTopDown
        :
		SimpleAstNavigator
	{
		/// <summary>
		/// Only the messaging-manager constructor is declared.
		/// </summary>
		public SimpleAstNavigatorTopDown(MessagingManager msgManager)
			: base(msgManager)
		{
		}

        protected override void ProcessUnknownElement(UnknownTag tag)
        {
            OnUnknownElement(tag);
            foreach (BaseHtmlElement child in tag.BaseHtmlElement)
            {
                Process(child);
            }
        }
		protected override void ProcessHtmlElement(HtmlElement element)
		{
			OnHtmlElement(element);
			foreach (BaseHtmlElement child in element.ChildNodes)
			{
				Process(child);
			}			
		}
		protected override void ProcessControl(AspNetControl control)
		{
			OnAspNetControl(control);
			foreach (BaseHtmlElement child in control.Content)
			{
				Process(child);
			}
		}

		protected override void ProcessDocument(AspNetElement doc)
		{
			OnDocument(doc);
			foreach (BaseHtmlElement child in doc.Content)
			{
				Process(child);
			}
		}
	}


}
