using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{	
	/// <summary>
	/// Specifies the legend element. Prototype data type: PridalinType
	/// </summary>
	public class Legend: BaseInlineElement
	{		
		#region Variables Declaration

		/// <summary>
		/// Specifies a unique id for the tag in the DOM tree.
		/// </summary>
		protected string _id;
	
		/// <summary>
		/// Specifies the class of the tag. Multiple values are allowed for
		/// this attribute and they should be white space-separated in any order.
		/// The attribute value must be a valid class name declared in the document.
		/// </summary>
		protected string _class;
	
		/// <summary>
		/// Specifies inline element style.
		/// </summary>
		protected string _style;
	
		/// <summary>
		/// Specifies the title of the element. A tool tip is display as the mouse cursor moves over the element.
		/// </summary>
		protected string _title;
	
		/// <summary>
		/// Specifies the name of the language used in the element, which will be
		/// displayed properly by the browser. The language is identified by a
		/// mandatory but an undefined value.
		/// </summary>
		protected string _lang;
	
		/// <summary>
		/// Specifies the base direction of inline formatting for the tag, irrespective of the current culture.
		/// </summary>
		protected string _dir;
	
		/// <summary>
		/// Triggers an event, when the user clicks a tag.
		/// </summary>
		protected string _onclick;
	
		/// <summary>
		/// Triggers an event, when the user double clicks a tag.
		/// </summary>
		protected string _ondblclick;
	
		/// <summary>
		/// Triggers an event, when the user presses the mouse button above a tag.
		/// </summary>
		protected string _onmousedown;
	
		/// <summary>
		/// Triggers an event, when the user releases the mouse button above a tag.
		/// </summary>
		protected string _onmouseup;
	
		/// <summary>
		/// Triggers an event, when the user places the mouse cursor above a tag.
		/// </summary>
		protected string _onmouseover;
	
		/// <summary>
		/// Triggers an event, when the user moves the mouse cursor and passes it
		/// over a tag.
		/// </summary>
		protected string _onmousemove;
	
		/// <summary>
		/// Triggers an event, when the user takes a mouse cursor away from a tag.
		/// </summary>
		protected string _onmouseout;
	
		/// <summary>
		/// Triggers an event, when the user presses a key on the keyboard when the
		/// element is in focus.
		/// </summary>
		protected string _onkeypress;
	
		/// <summary>
		/// Triggers an event, when the user presses a key on the keyboard when the
		/// element is in focus.
		/// </summary>
		protected string _onkeydown;
	
		/// <summary>
		/// Triggers an event, when the user releases a key on the keyboard when the
		/// element is in focus.
		/// </summary>
		protected string _onkeyup;
	
		/// <summary>
		/// Allows user to navigate to an element in a document or a form or focus
		/// on a form field using the keyboard. This attribute specifies the access
		/// key for an element such as an anchor, an area or a form element.
		/// </summary>
		protected string _accesskey;
	
		/// <summary>
		/// This attribute specifies the horizontal alignment of a legend in relation
		/// to the fieldset.
		/// </summary>
		protected string _align;
		
		#endregion
		
		#region Constructors
		/// <summary>
		/// Creates an empty Legend element.
		/// </summary>
		public Legend()
		{
		}

		/// <summary>
		/// Creates a Legend element initialized with the given values.
		/// </summary>
		/// <param name="_id">Specifies a unique id for the tag in the DOM tree.</param>
		/// <param name="_class">Specifies the class of the tag. Multiple values are allowed for
		/// this attribute and they should be white space-separated in any order.
		/// The attribute value must be a valid class name declared in the document.</param>
		/// <param name="_style">Specifies inline element style.</param>
		/// <param name="_title">Specifies the title of the element. A tool tip is display as the mouse cursor moves over the element.</param>
		/// <param name="_lang">Specifies the name of the language used in the element, which will be
		/// displayed properly by the browser. The language is identified by a
		/// mandatory but an undefined value.</param>
		/// <param name="_dir">Specifies the base direction of inline formatting for the tag, irrespective of the current culture.</param>
		/// <param name="_onclick">Triggers an event, when the user clicks a tag.</param>
		/// <param name="_ondblclick">Triggers an event, when the user double clicks a tag.</param>
		/// <param name="_onmousedown">Triggers an event, when the user presses the mouse button above a tag.</param>
		/// <param name="_onmouseup">Triggers an event, when the user releases the mouse button above a tag.</param>
		/// <param name="_onmouseover">Triggers an event, when the user places the mouse cursor above a tag.</param>
		/// <param name="_onmousemove">Triggers an event, when the user moves the mouse cursor and passes it
		/// over a tag.</param>
		/// <param name="_onmouseout">Triggers an event, when the user takes a mouse cursor away from a tag.</param>
		/// <param name="_onkeypress">Triggers an event, when the user presses a key on the keyboard when the
		/// element is in focus.</param>
		/// <param name="_onkeydown">Triggers an event, when the user presses a key on the keyboard when the
		/// element is in focus.</param>
		/// <param name="_onkeyup">Triggers an event, when the user releases a key on the keyboard when the
		/// element is in focus.</param>
		/// <param name="_accesskey">Allows user to navigate to an element in a document or a form or focus
		/// on a form field using the keyboard. This attribute specifies the access
		/// key for an element such as an anchor, an area or a form element.</param>
		/// <param name="_align">This attribute specifies the horizontal alignment of a legend in relation
		/// to the fieldset.</param>
		public Legend(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _accesskey, string _align)
		{
			// All eighteen attribute strings are stored as given; a null value means that
			// attribute is left out when the element is written.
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
			this._accesskey = _accesskey;
			this._align = _align;
		}
		#endregion

		#region Properties
		
		/// <summary>
		/// Specifies a unique id for the tag in the DOM tree.
		/// </summary>
		public virtual string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Specifies the class of the tag. Multiple values are allowed for
		/// this attribute and they should be white space-separated in any order.
		/// The attribute value must be a valid class name declared in the document.
		/// </summary>
		public virtual string Class
		{
			get { return _class; }
			set { _class = value; }
		}

		/// <summary>
		/// Specifies inline element style.
		/// </summary>
		public virtual string Style
		{
			get { return _style; }
			set { _style = value; }
		}

		/// <summary>
		/// Specifies the title of the element. A tool tip is display as the mouse cursor moves over the element.
		/// </summary>
		public virtual string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		/// <summary>
		/// Specifies the name of the language used in the element, which will be
		/// displayed properly by the browser. The language is identified by a
		/// mandatory but an undefined value.
		/// </summary>
		public virtual string Lang
		{
			get { return _lang; }
			set { _lang = value; }
		}

		/// <summary>
		/// Specifies the base direction of inline formatting for the tag, irrespective of the current culture.
		/// </summary>
		public virtual string Dir
		{
			get { return _dir; }
			set { _dir = value; }
		}

		/// <summary>
		/// Triggers an event, when the user clicks a tag.
		/// </summary>
		public virtual string Onclick
		{
			get { return _onclick; }
			set { _onclick = value; }
		}

		/// <summary>
		/// Triggers an event, when the user double clicks a tag.
		/// </summary>
		public virtual string Ondblclick
		{
			get { return _ondblclick; }
			set { _ondblclick = value; }
		}

		/// <summary>
		/// Triggers an event, when the user presses the mouse button above a tag.
		/// </summary>
		public virtual string Onmousedown
		{
			get { return _onmousedown; }
			set { _onmousedown = value; }
		}

		/// <summary>
		/// Triggers an event, when the user releases the mouse button above a tag.
		/// </summary>
		public virtual string Onmouseup
		{
			get { return _onmouseup; }
			set { _onmouseup = value; }
		}

		/// <summary>
		/// Triggers an event, when the user places the mouse cursor above a tag.
		/// </summary>
		public virtual string Onmouseover
		{
			get { return _onmouseover; }
			set { _onmouseover = value; }
		}

		/// <summary>
		/// Triggers an event, when the user moves the mouse cursor and passes it
		/// over a tag.
		/// </summary>
		public virtual string Onmousemove
		{
			get { return _onmousemove; }
			set { _onmousemove = value; }
		}

		/// <summary>
		/// Triggers an event, when the user takes a mouse cursor away from a tag.
		/// </summary>
		public virtual string Onmouseout
		{
			get { return _onmouseout; }
			set { _onmouseout = value; }
		}

		/// <summary>
		/// Triggers an event, when the user presses a key on the keyboard when the
		/// element is in focus.
		/// </summary>
		public virtual string Onkeypress
		{
			get { return _onkeypress; }
			set { _onkeypress = value; }
		}

		/// <summary>
		/// Triggers an event, when the user presses a key on the keyboard when the
		/// element is in focus.
		/// </summary>
		public virtual string Onkeydown
		{
			get { return _onkeydown; }
			set { _onkeydown = value; }
		}

		/// <summary>
		/// Triggers an event, when the user releases a key on the keyboard when the
		/// element is in focus.
		/// </summary>
		public virtual string Onkeyup
		{
			get { return _onkeyup; }
			set { _onkeyup = value; }
		}

		/// <summary>
		/// Allows user to navigate to an element in a document or a form or focus
		/// on a form field using the keyboard. This attribute specifies the access
		/// key for an element such as an anchor, an area or a form element.
		/// </summary>
		public virtual string Accesskey
		{
			get { return _accesskey; }
			set { _accesskey = value; }
		}

		/// <summary>
		/// This attribute specifies the horizontal alignment of a legend in relation
		/// to the fieldset.
		/// </summary>
		public virtual string Align
		{
			get { return _align; }
			set { _align = value; }
		}

		#endregion
		
		/// <summary>
		/// Rebuilds a Legend from its XML form, with the same order rules as Fieldset: attributes,
		/// then the optional unknownAttributes and decs, then the content.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Legend node = new Legend();
			// The index i marks the first child node not yet consumed by the optional leading
			// children.
			int i = 0;
			node.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			node.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
			node.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
			node.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
			node.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
			node.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
			node.Onclick = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
			node.Ondblclick = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
			node.Onmousedown = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
			node.Onmouseup = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
			node.Onmouseover = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
			node.Onmousemove = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
			node.Onmouseout = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
			node.Onkeypress = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
			node.Onkeydown = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
			node.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
			// accesskey and align are extra attributes that a Legend has and a Fieldset does not;
			// their values are read as they stand, without any check.
			node.Accesskey = MyUtils.GetAttributeValue(element.Attributes["accesskey"]);
			node.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);
			// unknownAttributes is recognised only when it is the first child node; anywhere else
			// it is read as content.
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes")
			{
				node.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}
			// decs must come directly after unknownAttributes, or first when that is absent, to be
			// picked up here.
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs")
			{
				node.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}
			// The content is stored through Children, a member of the base class, and not through
			// a field of this class.
			node.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, i);
			return node;
		}
		
        /// <summary>
        /// Writes this XHTML DOM element using the specified XMLwriter.
        /// </summary>
        /// <param name="w">The XMLwriter that is used to write this element.</param>
        public override void WriteTo(XmlWriter w)
        {
            // Output always uses the fixed namespace urn:xhtml.ais.
            w.WriteStartElement("legend", "urn:xhtml.ais");
            // Only fields that are not null are written, so an empty string still produces an
            // attribute with an empty value.
            if (_id != null)
                w.WriteAttributeString("id", _id.ToString());
            if (_class != null)
                w.WriteAttributeString("class", _class.ToString());
            if (_style != null)
                w.WriteAttributeString("style", _style.ToString());
            if (_title != null)
                w.WriteAttributeString("title", _title.ToString());
            if (_lang != null)
                w.WriteAttributeString("lang", _lang.ToString());
            if (_dir != null)
                w.WriteAttributeString("dir", _dir.ToString());
            if (_onclick != null)
                w.WriteAttributeString("onclick", _onclick.ToString());
            if (_ondblclick != null)
                w.WriteAttributeString("ondblclick", _ondblclick.ToString());
            if (_onmousedown != null)
                w.WriteAttributeString("onmousedown", _onmousedown.ToString());
            if (_onmouseup != null)
                w.WriteAttributeString("onmouseup", _onmouseup.ToString());
            if (_onmouseover != null)
                w.WriteAttributeString("onmouseover", _onmouseover.ToString());
            if (_onmousemove != null)
                w.WriteAttributeString("onmousemove", _onmousemove.ToString());
            if (_onmouseout != null)
                w.WriteAttributeString("onmouseout", _onmouseout.ToString());
            if (_onkeypress != null)
                w.WriteAttributeString("onkeypress", _onkeypress.ToString());
            if (_onkeydown != null)
                w.WriteAttributeString("onkeydown", _onkeydown.ToString());
            if (_onkeyup != null)
                w.WriteAttributeString("onkeyup", _onkeyup.ToString());
            // accesskey and align are written after the common attributes; XML attribute order
            // does not affect how ReadFrom reads them back.
            if (_accesskey != null)
                w.WriteAttributeString("accesskey", _accesskey.ToString());
            if (_align != null)
                w.WriteAttributeString("align", _align.ToString());
            // unknownAttributes and decs go before the content, because ReadFrom looks for them
            // only at the first child positions.
            if (this.UnknownAttributes != null)
                this.UnknownAttributes.WriteTo(w);
            if (this.Decs != null)
                this.Decs.WriteTo(w);
            // Writes the content collection named _BaseHtmlElementCollection, which this class
            // does not declare.
            MyUtils.WriteAllTo(_BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }
        
        /// <summary>
        /// Compares with other instance of Legend.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A subclass instance can compare equal to a Legend; any other type, including null,
            // never does.
            if (obj != null && typeof(Legend).IsAssignableFrom(obj.GetType()))
            {
				// Only the eighteen attributes are compared; the content, unknownAttributes and
				// decs have no effect on equality.
				return MyUtils.CheckEqualObjects(_id, ((Legend)obj)._id)
					&& MyUtils.CheckEqualObjects(_class, ((Legend)obj)._class)
					&& MyUtils.CheckEqualObjects(_style, ((Legend)obj)._style)
					&& MyUtils.CheckEqualObjects(_title, ((Legend)obj)._title)
					&& MyUtils.CheckEqualObjects(_lang, ((Legend)obj)._lang)
					&& MyUtils.CheckEqualObjects(_dir, ((Legend)obj)._dir)
					&& MyUtils.CheckEqualObjects(_onclick, ((Legend)obj)._onclick)
					&& MyUtils.CheckEqualObjects(_ondblclick, ((Legend)obj)._ondblclick)
					&& MyUtils.CheckEqualObjects(_onmousedown, ((Legend)obj)._onmousedown)
					&& MyUtils.CheckEqualObjects(_onmouseup, ((Legend)obj)._onmouseup)
					&& MyUtils.CheckEqualObjects(_onmouseover, ((Legend)obj)._onmouseover)
					&& MyUtils.CheckEqualObjects(_onmousemove, ((Legend)obj)._onmousemove)
					&& MyUtils.CheckEqualObjects(_onmouseout, ((Legend)obj)._onmouseout)
					&& MyUtils.CheckEqualObjects(_onkeypress, ((Legend)obj)._onkeypress)
					&& MyUtils.CheckEqualObjects(_onkeydown, ((Legend)obj)._onkeydown)
					&& MyUtils.CheckEqualObjects(_onkeyup, ((Legend)obj)._onkeyup)
					&& MyUtils.CheckEqualObjects(_accesskey, ((Legend)obj)._accesskey)
					&& MyUtils.CheckEqualObjects(_align, ((Legend)obj)._align)
				;
            }
            return false;
        }
        
        /// <summary>
        /// Calculates the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is built from the same eighteen attributes that Equals compares.
            return MyUtils.HashOf(_id, _class, _style, _title, _lang, _dir, _onclick, _ondblclick, _onmousedown, _onmouseup, _onmouseover, _onmousemove, _onmouseout, _onkeypress, _onkeydown, _onkeyup, _accesskey, _align);
        }
    }
}
