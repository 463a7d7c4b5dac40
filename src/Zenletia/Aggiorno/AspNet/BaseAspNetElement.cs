/*
 * Base node for the urn:asp.ais types: it adds no fields, writes a BaseAspNetElement element
 * holding only the inherited unknownAttributes and decs children, and its Equals accepts any
 * non-null BaseAspNetElement or subclass.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.AspNet
{
	public class BaseAspNetElement : Zenletia.Aggiorno.XHtml.BaseHtmlElement
	{
		public BaseAspNetElement() : base() {}
        
		public override void WriteTo(System.Xml.XmlWriter w) 
		{
			w.WriteStartElement("BaseAspNetElement","urn:asp.ais");
			if (UnknownAttributes != null)
			{
				UnknownAttributes.WriteTo(w);
			}
			if (Decs != null)
			{
				Decs.WriteTo(w);
			}

			w.WriteEndElement();
		}

		public override bool Equals(Object obj)
		{
			if ( obj != null && typeof(BaseAspNetElement).IsAssignableFrom(obj.GetType()))
				return true;
			else 
				return false;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
