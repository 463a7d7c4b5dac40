/*
 * Models the XHTML sub element (subscript) as a syntax-tree node with sixteen optional string
 * attributes, an optional UnknownAttributes, an optional Decs and inline children. ReadFrom copies
 * the attributes by name, then takes child nodes by position: unknownAttributes if it comes first,
 * decs if it comes next, and the rest as children. WriteTo writes a sub element under
 * urn:xhtml.ais in that same layout and omits null attributes. Equals checks only the sixteen
 * attribute fields.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
	public class Sub : BaseInlineElement
	{
		/// <summary>
		/// Backing fields for the properties of the same name; a null field produces no attribute
		/// on output.
		/// </summary>
		protected string _id;
		protected string _class;
		protected string _style;
		protected string _title;
		protected string _lang;
		protected string _dir;
		protected string _onclick;
		protected string _ondblclick;
		protected string _onmousedown;
		protected string _onmouseup;
		protected string _onmouseover;
		protected string _onmousemove;
		protected string _onmouseout;
		protected string _onkeypress;
		protected string _onkeydown;
		protected string _onkeyup;

		/// <summary>
		/// Creates a node with all attributes null, which ReadFrom then fills.
		/// </summary>
		public Sub(){}

		/// <summary>
		/// The sixteen arguments map one-to-one onto the fields in declaration order; since the
		/// names collide, this. selects the field in each assignment.
		/// </summary>
		public Sub(
			string _id, 
			string _class, 
			string _style, 
			string _title, 
			string _lang, 
			string _dir, 
			string _onclick, 
			string _ondblclick, 
			string _onmousedown, 
			string _onmouseup, 
			string _onmouseover, 
			string _onmousemove, 
			string _onmouseout, 
			string _onkeypress, 
			string _onkeydown, 
			string _onkeyup)
		{
			this._id = _id;
			this._class = _class;
			this._style = _style;
			this._title = _title;
			this._lang = _lang;
			this._dir = _dir;
			this._onclick = _onclick;
			this._ondblclick = _ondblclick;
			this._onmousedown = _onmousedown;
			this._onmouseup = _onmouseup;
			this._onmouseover = _onmouseover;
			this._onmousemove = _onmousemove;
			this._onmouseout = _onmouseout;
			this._onkeypress = _onkeypress;
			this._onkeydown = _onkeydown;
			this._onkeyup = _onkeyup;
		}

		/// <summary>
		/// No validation in any accessor, so any string, including null or empty, is stored as
		/// given.
		/// </summary>
		public virtual string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public virtual string Class
		{
			get { return _class; }
			set { _class = value; }
		}

		public virtual string Style
		{
			get { return _style; }
			set { _style = value; }
		}

		public virtual string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		public virtual string Lang
		{
			get { return _lang; }
			set { _lang = value; }
		}

		public virtual string Dir
		{
			get { return _dir; }
			set { _dir = value; }
		}

		public virtual string Onclick
		{
			get { return _onclick; }
			set { _onclick = value; }
		}

		public virtual string Ondblclick
		{
			get { return _ondblclick; }
			set { _ondblclick = value; }
		}

		public virtual string Onmousedown
		{
			get { return _onmousedown; }
			set { _onmousedown = value; }
		}

		public virtual string Onmouseup
		{
			get { return _onmouseup; }
			set { _onmouseup = value; }
		}

		public virtual string Onmouseover
		{
			get { return _onmouseover; }
			set { _onmouseover = value; }
		}

		public virtual string Onmousemove
		{
			get { return _onmousemove; }
			set { _onmousemove = value; }
		}

		public virtual string Onmouseout
		{
			get { return _onmouseout; }
			set { _onmouseout = value; }
		}

		public virtual string Onkeypress
		{
			get { return _onkeypress; }
			set { _onkeypress = value; }
		}

		public virtual string Onkeydown
		{
			get { return _onkeydown; }
			set { _onkeydown = value; }
		}

		public virtual string Onkeyup
		{
			get { return _onkeyup; }
			set { _onkeyup = value; }
		}

		/// <summary>
		/// Hides the base ReadFrom via new. Attributes first, then child nodes in order, where cur
		/// points at the first node not yet consumed.
		/// </summary>
		public new static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Sub node=new Sub();
			int cur=0;

			// Lookup by attribute name, so source attribute order does not matter; an attribute
			// the element lacks makes the indexer return null.
			node.Id=MyUtils.GetAttributeValue(element.Attributes["id"]);
			node.Class=MyUtils.GetAttributeValue(element.Attributes["class"]);
			node.Style=MyUtils.GetAttributeValue(element.Attributes["style"]);
			node.Title=MyUtils.GetAttributeValue(element.Attributes["title"]);
			node.Lang=MyUtils.GetAttributeValue(element.Attributes["lang"]);
			node.Dir=MyUtils.GetAttributeValue(element.Attributes["dir"]);
			node.Onclick=MyUtils.GetAttributeValue(element.Attributes["onclick"]);
			node.Ondblclick=MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
			node.Onmousedown=MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
			node.Onmouseup=MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
			node.Onmouseover=MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
			node.Onmousemove=MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
			node.Onmouseout=MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
			node.Onkeypress=MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
			node.Onkeydown=MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
			node.Onkeyup=MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
			// Only the very first child node can be taken as unknownAttributes; a leading text
			// node or element blocks the match and leaves cur at 0.
			if(cur<element.ChildNodes.Count){
				if(element.ChildNodes[cur].LocalName=="unknownAttributes"){
					node.UnknownAttributes=(UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[cur]);
					cur++;
				}
			}
			// Checks the node at cur, which is index 1 after a match above and index 0 otherwise.
			// Example: children [decs, text] consume decs and pass the text node at index 1 on to
			// ReadManyFromChilds.
			if(cur<element.ChildNodes.Count){
				if(element.ChildNodes[cur].LocalName=="decs"){
					node.Decs=(Decs)MyUtils.ReadSingleFrom(element.ChildNodes[cur]);
					cur++;
				}
			}
			// The remaining nodes from cur onward become BaseHtmlElement children; none remain
			// when cur has reached ChildNodes.Count.
			node.Children=MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, cur);
			return node;
		}

        /// <summary>
        /// Writes the start tag, then attributes, UnknownAttributes, Decs and children, the order
        /// ReadFrom's positional checks expect.
        /// </summary>
        public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("sub","urn:xhtml.ais");
            // Every attribute goes out while the start tag is still open, before any content;
            // nulls are omitted, while empty strings are kept as empty attributes.
            if (_id != null)
            {
                w.WriteAttributeString("id", _id.ToString());
            }
            if (_class != null)
            {
                w.WriteAttributeString("class", _class.ToString());
            }
            if (_style != null)
            {
                w.WriteAttributeString("style", _style.ToString());
            }
            if (_title != null)
            {
                w.WriteAttributeString("title", _title.ToString());
            }
            if (_lang != null)
            {
                w.WriteAttributeString("lang", _lang.ToString());
            }
            if (_dir != null)
            {
                w.WriteAttributeString("dir", _dir.ToString());
            }
            if (_onclick != null)
            {
                w.WriteAttributeString("onclick", _onclick.ToString());
            }
            if (_ondblclick != null)
            {
                w.WriteAttributeString("ondblclick", _ondblclick.ToString());
            }
            if (_onmousedown != null)
            {
                w.WriteAttributeString("onmousedown", _onmousedown.ToString());
            }
            if (_onmouseup != null)
            {
                w.WriteAttributeString("onmouseup", _onmouseup.ToString());
            }
            if (_onmouseover != null)
            {
                w.WriteAttributeString("onmouseover", _onmouseover.ToString());
            }
            if (_onmousemove != null)
            {
                w.WriteAttributeString("onmousemove", _onmousemove.ToString());
            }
            if (_onmouseout != null)
            {
                w.WriteAttributeString("onmouseout", _onmouseout.ToString());
            }
            if (_onkeypress != null)
            {
                w.WriteAttributeString("onkeypress", _onkeypress.ToString());
            }
            if (_onkeydown != null)
            {
                w.WriteAttributeString("onkeydown", _onkeydown.ToString());
            }
            if (_onkeyup != null)
            {
                w.WriteAttributeString("onkeyup", _onkeyup.ToString());
            }
			// Placed before Decs and the children to land at the first child position, the only
			// place ReadFrom looks for it.
			if(this.UnknownAttributes != null){
				this.UnknownAttributes.WriteTo(w);
			}
			if(this.Decs != null){
				this.Decs.WriteTo(w);
			}
			// Writes the children; WriteEndElement then closes the sub element.
			MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}

		/// <summary>
		/// Compares the sixteen attribute fields pairwise through CheckEqualObjects and ignores
		/// children, UnknownAttributes and Decs. obj must be a Sub or a subclass of it, so an
		/// Acronym with identical attributes is not equal.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null &&
				typeof(Sub).IsAssignableFrom(obj.GetType()) &&
				MyUtils.CheckEqualObjects(_id, ((Sub)obj)._id) &&
				MyUtils.CheckEqualObjects(_class, ((Sub)obj)._class) &&
				MyUtils.CheckEqualObjects(_style, ((Sub)obj)._style) &&
				MyUtils.CheckEqualObjects(_title, ((Sub)obj)._title) &&
				MyUtils.CheckEqualObjects(_lang, ((Sub)obj)._lang) &&
				MyUtils.CheckEqualObjects(_dir, ((Sub)obj)._dir) &&
				MyUtils.CheckEqualObjects(_onclick, ((Sub)obj)._onclick) &&
				MyUtils.CheckEqualObjects(_ondblclick, ((Sub)obj)._ondblclick) &&
				MyUtils.CheckEqualObjects(_onmousedown, ((Sub)obj)._onmousedown) &&
				MyUtils.CheckEqualObjects(_onmouseup, ((Sub)obj)._onmouseup) &&
				MyUtils.CheckEqualObjects(_onmouseover, ((Sub)obj)._onmouseover) &&
				MyUtils.CheckEqualObjects(_onmousemove, ((Sub)obj)._onmousemove) &&
				MyUtils.CheckEqualObjects(_onmouseout, ((Sub)obj)._onmouseout) &&
				MyUtils.CheckEqualObjects(_onkeypress, ((Sub)obj)._onkeypress) &&
				MyUtils.CheckEqualObjects(_onkeydown, ((Sub)obj)._onkeydown) &&
				MyUtils.CheckEqualObjects(_onkeyup, ((Sub)obj)._onkeyup);
		}
		
		public override int GetHashCode(){
			return base.GetHashCode();
		}
	}
}
