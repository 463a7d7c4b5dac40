/*
 * Represents a directive kept only by its name plus the optional unknownAttributes and decs
 * children, serialized as UnknownDirective in urn:asp.ais. ReadFrom and WriteTo handle the same
 * parts in the same order, and GetHashCode rests on the name alone.
 */
using System;
using System.Linq;

using System.Xml;
using AST = Zenletia.Aggiorno.XHtml;
namespace Zenletia.Aggiorno.AspNet
{
	/// <summary>
	/// class <UnknownDirective/>
	/// </summary>
	public class UnknownDirective : 
	    	AspEntity
	     
		
		
	{
			
							
		public UnknownDirective()
		{
		}

		

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			UnknownDirective node = new UnknownDirective();
			int count = 0;
			node.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			// unknownAttributes must come before decs. If a decs child appears first it is still
			// read, but an unknownAttributes child after it is skipped.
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
			w.WriteStartElement("UnknownDirective", "urn:asp.ais");

			if(_name!=null)
			{
				w.WriteAttributeString("name", _name.ToString());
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
		
		/// <summary>
		/// Equality checks the type, the name and the unknownAttributes and decs children.
		/// </summary>
		public override bool Equals(object obj)
		{
			UnknownDirective other = obj as UnknownDirective;
			return other != null && object.Equals(this.Name, other.Name)
				&& object.Equals(this.UnknownAttributes, other.UnknownAttributes)
				&& object.Equals(this.Decs, other.Decs);
		}
			
		public override int GetHashCode()
		{
			// Hashing only the name stays consistent with Equals, since directives that compare
			// equal always share a name; a null name hashes to 0.
			return this.Name == null ? 0 : this.Name.GetHashCode();
		}
		
	}
}
