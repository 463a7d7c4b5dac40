/*
 * Represents an ASP.NET server control node with a name, a prefix and a list of nested HTML
 * elements, and converts it to and from an aspNetControl element in the urn:asp.ais namespace.
 * ReadFrom reads the attributes first, then the optional unknownAttributes and decs children, then
 * every remaining child as content. WriteTo emits the same parts in the same order, so a written
 * node reads back into an equivalent one. Equals compares the name, the prefix and the nested
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;
using AST = Zenletia.Aggiorno.XHtml;
namespace Zenletia.Aggiorno.AspNet
{
	/// <summary>
	/// class <aspNetControl/>
	/// </summary>
	public class AspNetControl : 
	    	BaseAspNetElement
	     
		
		
	{
			
		protected string _name;			
		protected string _prefix;			
		/// <summary>
		/// Holds the child nodes; both constructors allocate a List, so this is not null after
		/// construction.
		/// </summary>
		protected List<AST.BaseHtmlElement> _BaseHtmlElementCollection;
							
		public AspNetControl()
		{
				_BaseHtmlElementCollection = new List<AST.BaseHtmlElement>();
		}
						
		public AspNetControl(
		                  string _name ,                  string _prefix ,				        IList<AST.BaseHtmlElement> _BaseHtmlElementCollection
				)
		{
				// The incoming list is copied, so later changes to the caller's list do not reach
				// this node.
				this._name = _name;				this._prefix = _prefix;				this._BaseHtmlElementCollection =
				new List<AST.BaseHtmlElement>(_BaseHtmlElementCollection);			
			}

		public virtual string Name {
		    get { return _name; }
		    set { _name = value; }
	    }

		public virtual string Prefix {
		    get { return _prefix; }
		    set { _prefix = value; }
	    }

		public virtual IList<AST.BaseHtmlElement> Content {
		    get { return _BaseHtmlElementCollection; }
		    set { 
			    // The cast makes assigning an IList that is not a List<BaseHtmlElement> throw
			    // InvalidCastException; an accepted list is stored as given, not copied.
			    _BaseHtmlElementCollection = (List<AST.BaseHtmlElement>) value;
		    }
	    }


		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			AspNetControl node = new AspNetControl();
			// count is the index of the next unread child. ChildNodes also counts text and
			// whitespace nodes, so the optional children are only recognised when they are the
			// very first children.
			int count = 0;
			node.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			node.Prefix = MyUtils.GetAttributeValue(element.Attributes["prefix"]);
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
			// Everything from index count onward is content: with both optional children present
			// count is 2, so reading starts at the third child.
			node.Content = MyUtils.ReadManyFromChilds<AST.BaseHtmlElement>(element, count); 

			return node;
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("aspNetControl", "urn:asp.ais");

			if(_name!=null)
			{
				w.WriteAttributeString("name", _name.ToString());
			}					
			if(_prefix!=null)
			{
				w.WriteAttributeString("prefix", _prefix.ToString());
			}					
			if (this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}

			MyUtils.WriteAllTo<AST.BaseHtmlElement>(this._BaseHtmlElementCollection,w);
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			
			// Instances of subclasses also pass the type test; UnknownAttributes and Decs are not
			// part of the comparison.
			return  obj != null && (typeof(AspNetControl).IsAssignableFrom(obj.GetType())) && 					MyUtils.CheckEqualObjects(this._name, ((AspNetControl)obj)._name) &&					MyUtils.CheckEqualObjects(this._prefix, ((AspNetControl)obj)._prefix) &&					MyUtils.ElementsEquals(this._BaseHtmlElementCollection,((AspNetControl)obj)._BaseHtmlElementCollection);	
		}
			
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
	}
}
