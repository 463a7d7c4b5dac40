/*
 * Models the XHTML q element (inline quotation) as a syntax-tree node: the sixteen common string
 * attributes, plus cite, plus an optional UnknownAttributes, an optional Decs and inline children.
 * ReadFrom fills a fresh node from an XmlElement, attributes by name first and then child nodes by
 * position, with unknownAttributes and decs accepted only at the front. WriteTo writes a q element
 * in the urn:xhtml.ais namespace with the parts in that same order, leaving out null attributes.
 * Equals compares the seventeen attribute fields.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
	public class InlineQuotation : BaseInlineElement
	{
		/// <summary>
		/// Attribute fields behind the virtual properties below; null stands for an attribute that
		/// WriteTo will not emit.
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
		/// Holds the cite attribute, the one field this class has beyond the common sixteen; it is
		/// read, written and compared like the others, always last in each sequence.
		/// </summary>
		protected string _cite;

		/// <summary>
		/// All seventeen fields start as null; ReadFrom uses this constructor and then sets each
		/// property.
		/// </summary>
		public InlineQuotation(){}

		/// <summary>
		/// Parameters mirror the fields one-to-one, with cite last; because they carry the field
		/// names, the body qualifies each target with this.
		/// </summary>
		public InlineQuotation(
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
			string _onkeyup, 
			string _cite)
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
			this._cite = _cite;
		}

		/// <summary>
		/// Plain accessors with no checks; setting null removes the attribute from the next
		/// WriteTo.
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

		public virtual string Cite
		{
			get { return _cite; }
			set { _cite = value; }
		}

		/// <summary>
		/// Hides the base ReadFrom with new. Attributes are taken by name, then cur walks the child
		/// nodes so that each recognized special node is consumed exactly once.
		/// </summary>
		public new static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			InlineQuotation node=new InlineQuotation();
			int cur=0;

			// A name that is absent from the element yields a null attribute from the indexer,
			// which is then handed to GetAttributeValue.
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
			// cite is read like the common attributes; its position in the source markup is
			// irrelevant since lookup is by name.
			node.Cite=MyUtils.GetAttributeValue(element.Attributes["cite"]);
			// Matches unknownAttributes only at index 0; if anything, even a text node, comes
			// first, cur stays at 0 and that node is later read as a child.
			if(cur<element.ChildNodes.Count){
				if(element.ChildNodes[cur].LocalName=="unknownAttributes"){
					node.UnknownAttributes=(UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[cur]);
					cur++;
				}
			}
			// Tests whichever node cur now points at. Example: children [unknownAttributes, decs,
			// em] advance cur to 1 and then to 2, leaving only em as a child; children [em, decs]
			// match neither check, so both go to the children list.
			if(cur<element.ChildNodes.Count){
				if(element.ChildNodes[cur].LocalName=="decs"){
					node.Decs=(Decs)MyUtils.ReadSingleFrom(element.ChildNodes[cur]);
					cur++;
				}
			}
			// Reads all remaining child nodes from cur onward; when the special nodes filled the
			// whole element, cur equals ChildNodes.Count here.
			node.Children=MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, cur);
			return node;
		}

        /// <summary>
        /// Output order is start tag, attributes, UnknownAttributes, Decs, children, end tag, which
        /// is the same order ReadFrom checks positions in.
        /// </summary>
        public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("q","urn:xhtml.ais");
            // Attributes must precede any child content while the start tag is open; null fields
            // are skipped, and an empty string still produces an attribute with an empty value.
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
            // cite is written last among the attributes, after the sixteen common ones.
            if (_cite != null)
            {
                w.WriteAttributeString("cite", _cite.ToString());
            }
			// Must come before Decs and the children, since ReadFrom only accepts
			// unknownAttributes as the first child node.
			if(this.UnknownAttributes != null){
				this.UnknownAttributes.WriteTo(w);
			}
			if(this.Decs != null){
				this.Decs.WriteTo(w);
			}
			// Writes the children, after which WriteEndElement closes the q element.
			MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}

		/// <summary>
		/// Compares all seventeen attribute fields through CheckEqualObjects, cite included;
		/// children, UnknownAttributes and Decs play no part. The type test accepts InlineQuotation
		/// or any subclass of it, so elements of other classes are never equal.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return obj != null &&
				typeof(InlineQuotation).IsAssignableFrom(obj.GetType()) &&
				MyUtils.CheckEqualObjects(_id, ((InlineQuotation)obj)._id) &&
				MyUtils.CheckEqualObjects(_class, ((InlineQuotation)obj)._class) &&
				MyUtils.CheckEqualObjects(_style, ((InlineQuotation)obj)._style) &&
				MyUtils.CheckEqualObjects(_title, ((InlineQuotation)obj)._title) &&
				MyUtils.CheckEqualObjects(_lang, ((InlineQuotation)obj)._lang) &&
				MyUtils.CheckEqualObjects(_dir, ((InlineQuotation)obj)._dir) &&
				MyUtils.CheckEqualObjects(_onclick, ((InlineQuotation)obj)._onclick) &&
				MyUtils.CheckEqualObjects(_ondblclick, ((InlineQuotation)obj)._ondblclick) &&
				MyUtils.CheckEqualObjects(_onmousedown, ((InlineQuotation)obj)._onmousedown) &&
				MyUtils.CheckEqualObjects(_onmouseup, ((InlineQuotation)obj)._onmouseup) &&
				MyUtils.CheckEqualObjects(_onmouseover, ((InlineQuotation)obj)._onmouseover) &&
				MyUtils.CheckEqualObjects(_onmousemove, ((InlineQuotation)obj)._onmousemove) &&
				MyUtils.CheckEqualObjects(_onmouseout, ((InlineQuotation)obj)._onmouseout) &&
				MyUtils.CheckEqualObjects(_onkeypress, ((InlineQuotation)obj)._onkeypress) &&
				MyUtils.CheckEqualObjects(_onkeydown, ((InlineQuotation)obj)._onkeydown) &&
				MyUtils.CheckEqualObjects(_onkeyup, ((InlineQuotation)obj)._onkeyup) &&
				MyUtils.CheckEqualObjects(_cite, ((InlineQuotation)obj)._cite);
		}
		
		public override int GetHashCode(){
			return base.GetHashCode();
		}
	}
}
