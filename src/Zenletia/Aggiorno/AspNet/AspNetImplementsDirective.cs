/*
 * Holds a directive node with a name and an interface string and moves it to and from XML in the
 * urn:asp.ais namespace. ReadFrom fills a new instance from the name and interface attributes and
 * then from optional unknownAttributes and decs children, while WriteTo writes those same
 * attributes and children back in that order.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.AspNet
{
	public class AspNetImplementsDirective : Zenletia.Aggiorno.AspNet.Directive
	{
		protected string _interface;
		
		public AspNetImplementsDirective():base() {}
		public AspNetImplementsDirective(string _interface):base() 
		{
			this._interface = _interface;

		}

		public virtual string Interface
		{
			get { return _interface; }
			set { this._interface = value;}
		}

		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{

            AspNetImplementsDirective result = new AspNetImplementsDirective();
			// next is the index of the child under test: unknownAttributes is read only as the
			// first child, decs only as the first or the one right after it, and any other
			// children are ignored.
			int next = 0;
			result.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			result.Interface = MyUtils.GetAttributeValue(element.Attributes["interface"]);
			
			if (next < element.ChildNodes.Count && element.ChildNodes[next].LocalName == "unknownAttributes")
			{
				result.UnknownAttributes = (Zenletia.Aggiorno.XHtml.UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[next]);
				next++;
			}
			if (next < element.ChildNodes.Count && element.ChildNodes[next].LocalName == "decs")
			{
				result.Decs = (Zenletia.Aggiorno.XHtml.Decs)MyUtils.ReadSingleFrom(element.ChildNodes[next]);
				next++;
			}

            return result;
	        
		}

		public override void WriteTo(System.Xml.XmlWriter w) 
		{
			w.WriteStartElement("aspNetImplementsDirective","urn:asp.ais");
			if (_name != null)
			{
				w.WriteAttributeString("name", _name );
			}
			if (_interface != null)
			{
				w.WriteAttributeString("interface", _interface );
			}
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
			// Only the interface is compared, so directives with different names still match, and
			// a subclass instance can match too; the cast is reached only after the type check
			// passes.
			if ( obj != null && typeof(AspNetImplementsDirective).IsAssignableFrom(obj.GetType())
				&& MyUtils.CheckEqualObjects(_interface, ((AspNetImplementsDirective)obj)._interface))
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
