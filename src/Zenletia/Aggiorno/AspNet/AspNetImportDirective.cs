/*
 * Holds a directive node with a name and a namespace string, read from and written to an
 * aspNetImportDirective element in urn:asp.ais. The namespace travels in an attribute spelled
 * Namespace, with a capital N, in both ReadFrom and WriteTo, beside the lowercase name attribute.
 * The optional unknownAttributes and decs children follow the same fixed order as in the other
 * directive types.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.AspNet
{
	public class AspNetImportDirective : Zenletia.Aggiorno.AspNet.Directive
	{
		protected string _Namespace;
		
		public AspNetImportDirective():base() {}
		public AspNetImportDirective(string _Namespace):base() 
		{
			this._Namespace = _Namespace;

		}

		public virtual string Namespace
		{
			get { return _Namespace; }
			set { this._Namespace = value;}
		}

		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{

            AspNetImportDirective result = new AspNetImportDirective();
			int next = 0;
			result.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			result.Namespace = MyUtils.GetAttributeValue(element.Attributes["Namespace"]);
			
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
			// Attributes must be written before the child elements, and each null field is left
			// out instead of being written as an empty attribute.
			w.WriteStartElement("aspNetImportDirective","urn:asp.ais");
			if (_name != null)
			{
				w.WriteAttributeString("name", _name );
			}
			if (_Namespace != null)
			{
				w.WriteAttributeString("Namespace", _Namespace );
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
			// Equality rests on the namespace alone; name and children are ignored.
			if ( obj != null && typeof(AspNetImportDirective).IsAssignableFrom(obj.GetType())
				&& MyUtils.CheckEqualObjects(_Namespace, ((AspNetImportDirective)obj)._Namespace))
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
