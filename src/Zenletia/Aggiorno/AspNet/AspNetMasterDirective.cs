/*
 * Represents the master directive of an ASP.NET page, serialized as aspNetMasterDirective in
 * urn:asp.ais. Its name and five directive settings live in AspEntity and map one to one onto XML
 * attributes. ReadFrom fills them, along with the optional unknownAttributes and decs children.
 * WriteTo writes them back in the same order and leaves out each setting whose field is null.
 */
using System;
using System.Linq;

using System.Xml;
using AST = Zenletia.Aggiorno.XHtml;
namespace Zenletia.Aggiorno.AspNet
{
	/// <summary>
	/// class <aspNetMasterDirective/>
	/// </summary>
	public class AspNetMasterDirective : 
	    	AspEntity
	     
		
		
	{
			
							
		public AspNetMasterDirective()
		{
		}



		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			AspNetMasterDirective node = new AspNetMasterDirective();
			int count = 0;
			node.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			// Attribute names keep the directive's own capitalisation, such as Language and
			// CodeFile. XML attribute lookup is case-sensitive, so these must match the spellings
			// WriteTo uses.
			node.Language = MyUtils.GetAttributeValue(element.Attributes["Language"]);
			node.AutoEventWireup = MyUtils.GetAttributeValue(element.Attributes["AutoEventWireup"]);
			node.CodeFile = MyUtils.GetAttributeValue(element.Attributes["CodeFile"]);
			node.CodeBehind = MyUtils.GetAttributeValue(element.Attributes["CodeBehind"]);
			node.Inherits = MyUtils.GetAttributeValue(element.Attributes["Inherits"]);
			if ((count < element.ChildNodes.Count) &&
				element.ChildNodes[count].LocalName == "unknownAttributes")
			{
				node.UnknownAttributes = (AST.UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[count]);
				count += 1;
			}
			if ((count < element.ChildNodes.Count) &&
				element.ChildNodes[count].LocalName == "decs")
			{
				node.Decs = (AST.Decs)MyUtils.ReadSingleFrom(element.ChildNodes[count]);
				count += 1;
			}
			return node;
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("aspNetMasterDirective", "urn:asp.ais");

			// These fields come from AspEntity. The null checks make an unset value produce no
			// attribute at all.
			if(_name!=null)
			{
				w.WriteAttributeString("name", _name.ToString());
			}					
			if(_Language!=null)
			{
				w.WriteAttributeString("Language", _Language.ToString());
			}					
			if(_AutoEventWireup!=null)
			{
				w.WriteAttributeString("AutoEventWireup", _AutoEventWireup.ToString());
			}					
			if(_CodeFile!=null)
			{
				w.WriteAttributeString("CodeFile", _CodeFile.ToString());
			}					
			if(_CodeBehind!=null)
			{
				w.WriteAttributeString("CodeBehind", _CodeBehind.ToString());
			}					
			if(_Inherits!=null)
			{
				w.WriteAttributeString("Inherits", _Inherits.ToString());
			}					
			if (this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			// Any two instances, or an instance and a subclass instance, are equal here whatever
			// their attribute values.
			return obj != null && (typeof(AspNetMasterDirective).IsAssignableFrom(obj.GetType()));
		}
			
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
	}
}
