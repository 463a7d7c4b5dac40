/*
 * Holds a directive node with a name and a virtual path, mapped to an aspNetMasterTypeDirective
 * element in urn:asp.ais. It follows the same read and write pattern as the other directive types:
 * ReadFrom takes the name and VirtualPath attributes and then the optional unknownAttributes and
 * decs children by position, and WriteTo emits them in the same order.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.AspNet
{
	public class AspNetMasterTypeDirective : Zenletia.Aggiorno.AspNet.Directive
	{
		protected string _VirtualPath;
		
		public AspNetMasterTypeDirective():base() {}
		public AspNetMasterTypeDirective(string _VirtualPath):base() 
		{
			this._VirtualPath = _VirtualPath;

		}

		public virtual string VirtualPath
		{
			get { return _VirtualPath; }
			set { this._VirtualPath = value;}
		}

		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{

            AspNetMasterTypeDirective result = new AspNetMasterTypeDirective();
			// Children are matched by position: with children [decs], unknownAttributes is skipped
			// and decs is read at index 0; with [decs, unknownAttributes] the trailing
			// unknownAttributes is never read.
			int next = 0;
			result.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			result.VirtualPath = MyUtils.GetAttributeValue(element.Attributes["VirtualPath"]);
			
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
			w.WriteStartElement("aspNetMasterTypeDirective","urn:asp.ais");
			if (_name != null)
			{
				w.WriteAttributeString("name", _name );
			}
			if (_VirtualPath != null)
			{
				w.WriteAttributeString("VirtualPath", _VirtualPath );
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
			// Two instances are equal when their virtual paths match, whatever their names.
			if ( obj != null && typeof(AspNetMasterTypeDirective).IsAssignableFrom(obj.GetType())
				&& MyUtils.CheckEqualObjects(_VirtualPath, ((AspNetMasterTypeDirective)obj)._VirtualPath))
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
