/*
 * Represents an inline code block with a kind and a text body, serialized as aspNetInlineCodeBlock
 * in urn:asp.ais. The kind is written as an attribute and the body as a content child element.
 * ReadFrom skips the optional unknownAttributes and decs children by position and then takes the
 * body from text, not from a named child.
 */
using System;
using System.Linq;

using System.Xml;
using AST = Zenletia.Aggiorno.XHtml;
namespace Zenletia.Aggiorno.AspNet
{
	/// <summary>
	/// class <aspNetInlineCodeBlock/>
	/// </summary>
	public class AspNetInlineCodeBlock : 
	    	BaseAspNetElement
	     
		
		
	{
			
		protected string _kind;			
		protected string _content;
							
		public AspNetInlineCodeBlock()
		{
		}
						
		public AspNetInlineCodeBlock(
		                  string _kind ,				        string _content
				)
		{
				this._kind = _kind;				this._content = _content;			
			}

		public virtual string Kind {
		    get { return _kind; }
		    set { _kind = value; }
	    }

		public virtual string Content {
		    get { return _content; }
		    set { _content = value; }
	    }


		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			AspNetInlineCodeBlock node = new AspNetInlineCodeBlock();
			int count = 0;
			node.Kind = MyUtils.GetAttributeValue(element.Attributes["kind"]);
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
			// Takes the first text node anywhere below the element, in document order. An element
			// with no text gives an empty string, never null.
			XmlNode value = element.SelectSingleNode(".//text()");
			node.Content = (value != null ? value.Value : string.Empty);

			return node;
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("aspNetInlineCodeBlock", "urn:asp.ais");

			if(_kind!=null)
			{
				w.WriteAttributeString("kind", _kind.ToString());
			}					
			if (this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}

			// WriteElementString writes the whole content child in one call, so the single
			// WriteEndElement that follows closes aspNetInlineCodeBlock.
			w.WriteElementString("content","urn:asp.ais",_content);w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			
			// Both the kind and the body must match; the annotation children are not compared.
			return  obj != null && (typeof(AspNetInlineCodeBlock).IsAssignableFrom(obj.GetType())) && 					MyUtils.CheckEqualObjects(this._kind, ((AspNetInlineCodeBlock)obj)._kind) &&					MyUtils.CheckEqualObjects(this._content, ((AspNetInlineCodeBlock)obj)._content);	
		}
			
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
	}
}
