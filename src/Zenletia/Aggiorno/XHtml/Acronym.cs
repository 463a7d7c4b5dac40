/*
 * Models an XHTML acronym element as a syntax-tree node with sixteen optional string attributes,
 * an optional UnknownAttributes, an optional Decs and a list of inline children. ReadFrom builds
 * the node from an XmlElement in two phases. First it copies each attribute by name. Then it
 * consumes child nodes by position: an optional unknownAttributes node, an optional decs node, and
 * everything left over as children. WriteTo emits the same shape under the urn:xhtml.ais namespace
 * and skips null attributes, so its output follows the order ReadFrom checks for. Equals and
 * GetHashCode look only at the sixteen attribute fields.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
	public class Acronym : BaseInlineElement
	{
		/// <summary>
		/// Each attribute field backs the virtual property of the same name; a null value means
		/// WriteTo leaves that attribute out of the output.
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
		/// Leaves every attribute null; ReadFrom starts from this and fills the fields through the
		/// properties.
		/// </summary>
		public Acronym(){}

		/// <summary>
		/// Takes the sixteen attribute values in field declaration order; the parameters share the
		/// field names, so each assignment below needs this. to reach the field rather than the
		/// parameter.
		/// </summary>
		public Acronym(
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
		/// Each property is a plain get/set over its field with no validation, so any string, null
		/// included, is accepted.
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
		/// Declared with new, so it hides the base ReadFrom instead of overriding it. cur marks the
		/// first child node not yet consumed, and it only moves forward.
		/// </summary>
		public new static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Acronym node=new Acronym();
			int cur=0;

			// Attributes are looked up by name, so their order in the source element does not
			// matter; a missing one makes the indexer return null, and that null is what
			// GetAttributeValue receives.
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
			// Only the node at index cur is checked, so unknownAttributes is recognized only as
			// the very first child node; any node ahead of it, a text node included, makes this
			// check fail and leaves that node for the children list.
			if(cur<element.ChildNodes.Count){
				if(element.ChildNodes[cur].LocalName=="unknownAttributes"){
					node.UnknownAttributes=(UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[cur]);
					cur++;
				}
			}
			// decs is recognized only right after unknownAttributes, or first when that is absent.
			// Example: children [decs, b, i] leave cur at 0 after the first check, match here and
			// set cur to 1, so b and i become children; children [decs, unknownAttributes] consume
			// only decs and pass unknownAttributes on at index 1.
			if(cur<element.ChildNodes.Count){
				if(element.ChildNodes[cur].LocalName=="decs"){
					node.Decs=(Decs)MyUtils.ReadSingleFrom(element.ChildNodes[cur]);
					cur++;
				}
			}
			// Everything from cur onward goes to ReadManyFromChilds as BaseHtmlElement children;
			// an empty element, or one holding only the two special nodes, reaches this with cur
			// equal to ChildNodes.Count.
			node.Children=MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, cur);
			return node;
		}

        /// <summary>
        /// Writes the start tag, the attributes, then UnknownAttributes, Decs and the children, in
        /// the order ReadFrom consumes them.
        /// </summary>
        public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("acronym","urn:xhtml.ais");
            // XmlWriter accepts attributes only while the start tag is open, so every attribute is
            // written before any child content; a null field is skipped, while an empty string is
            // written as an empty attribute.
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
			// Written ahead of Decs and the children, because ReadFrom recognizes
			// unknownAttributes only at the first child position.
			if(this.UnknownAttributes != null){
				this.UnknownAttributes.WriteTo(w);
			}
			if(this.Decs != null){
				this.Decs.WriteTo(w);
			}
			// Writes the child collection; WriteEndElement then closes the element opened at the
			// top.
			MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}

		/// <summary>
		/// Compares the sixteen attribute fields pairwise through CheckEqualObjects; children,
		/// UnknownAttributes and Decs are not compared. obj passes the type check only when its
		/// type is Acronym or derives from it, so a Sub or InlineQuotation is never equal to an
		/// Acronym.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null &&
				typeof(Acronym).IsAssignableFrom(obj.GetType()) &&
				MyUtils.CheckEqualObjects(_id, ((Acronym)obj)._id) &&
				MyUtils.CheckEqualObjects(_class, ((Acronym)obj)._class) &&
				MyUtils.CheckEqualObjects(_style, ((Acronym)obj)._style) &&
				MyUtils.CheckEqualObjects(_title, ((Acronym)obj)._title) &&
				MyUtils.CheckEqualObjects(_lang, ((Acronym)obj)._lang) &&
				MyUtils.CheckEqualObjects(_dir, ((Acronym)obj)._dir) &&
				MyUtils.CheckEqualObjects(_onclick, ((Acronym)obj)._onclick) &&
				MyUtils.CheckEqualObjects(_ondblclick, ((Acronym)obj)._ondblclick) &&
				MyUtils.CheckEqualObjects(_onmousedown, ((Acronym)obj)._onmousedown) &&
				MyUtils.CheckEqualObjects(_onmouseup, ((Acronym)obj)._onmouseup) &&
				MyUtils.CheckEqualObjects(_onmouseover, ((Acronym)obj)._onmouseover) &&
				MyUtils.CheckEqualObjects(_onmousemove, ((Acronym)obj)._onmousemove) &&
				MyUtils.CheckEqualObjects(_onmouseout, ((Acronym)obj)._onmouseout) &&
				MyUtils.CheckEqualObjects(_onkeypress, ((Acronym)obj)._onkeypress) &&
				MyUtils.CheckEqualObjects(_onkeydown, ((Acronym)obj)._onkeydown) &&
				MyUtils.CheckEqualObjects(_onkeyup, ((Acronym)obj)._onkeyup);
		}
		
		/// <summary>
		/// Returns a hash of the sixteen attribute fields compared in Equals.
		/// </summary>
		public override int GetHashCode(){
			return MyUtils.HashOf(_id, _class, _style, _title, _lang, _dir, _onclick, _ondblclick, _onmousedown, _onmouseup, _onmouseover, _onmousemove, _onmouseout, _onkeypress, _onkeydown, _onkeyup);
		}
	}
}
