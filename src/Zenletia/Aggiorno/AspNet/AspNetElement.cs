/*
 * Represents an ASP.NET element that holds a file name and a list of nested HTML elements,
 * serialized as aspNetElement in urn:asp.ais. Its nested elements sit inside a separate content
 * wrapper element, both when WriteTo emits them and when ReadFrom reads them back after the
 * optional unknownAttributes and decs children.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;
using AST = Zenletia.Aggiorno.XHtml;
namespace Zenletia.Aggiorno.AspNet
{
	/// <summary>
	/// class <aspNetElement/>
	/// </summary>
	public class AspNetElement : 
	    	AST.BaseHtmlElement
	     
		
		
	{
			
		protected string _fileName;			
		protected List<AST.BaseHtmlElement> content;
							
		public AspNetElement()
		{
				content = new List<AST.BaseHtmlElement>();
		}
						
		public AspNetElement(
		                  string _fileName ,				        IList<AST.BaseHtmlElement> content
				)
		{
				// The content list is copied, so the node owns its own collection.
				this._fileName = _fileName;				this.content =
				new List<AST.BaseHtmlElement>(content);			
			}

		public virtual string FileName {
		    get { return _fileName; }
		    set { _fileName = value; }
	    }

		public virtual IList<AST.BaseHtmlElement> Content {
		    get { return content; }
		    set { 
			    // Assigning a value that is not a List<BaseHtmlElement> makes this cast throw
			    // InvalidCastException.
			    content = (List<AST.BaseHtmlElement>) value;
		    }
	    }


		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			AspNetElement node = new AspNetElement();
			int count = 0;
			node.FileName = MyUtils.GetAttributeValue(element.Attributes["fileName"]);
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
			// Reads the children of the single child at index count, which is expected to be the
			// content wrapper; with neither optional child present, count is 0, so the first child
			// must be that wrapper.
			node.Content = MyUtils.ReadManyFromChilds<AST.BaseHtmlElement>((XmlElement)element.ChildNodes[count]);
			count += 1;

			return node;
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("aspNetElement", "urn:asp.ais");

			if(_fileName!=null)
			{
				w.WriteAttributeString("fileName", _fileName.ToString());
			}					
			if (this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}

			w.WriteStartElement("content","urn:asp.ais");
			// The first WriteEndElement closes content and the next one closes aspNetElement.
			MyUtils.WriteAllTo<AST.BaseHtmlElement>(this.content,w);w.WriteEndElement();
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			
			// Only the file name and the nested elements are compared.
			return  obj != null && (typeof(AspNetElement).IsAssignableFrom(obj.GetType())) && 					MyUtils.CheckEqualObjects(this._fileName, ((AspNetElement)obj)._fileName) &&					MyUtils.ElementsEquals(this.content,((AspNetElement)obj).content);	
		}
			
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
	}
}
