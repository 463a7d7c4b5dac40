namespace Zenletia.Aggiorno.XHtml
{
    /// <summary>
    /// Represents the "div" element.
    /// </summary>
    public class Div : Flow
    {
        #region Global Declarations
        // Global attributes declared in the current schema's scope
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
        protected string _align;
        #endregion
        #region Schema Methods
        /// <summary>
        /// Default <see cref="Div" /> constructor
        /// </summary>
        public Div() { }
        /// <summary>
        /// Creates a new <see cref="Div" />
        /// </summary>
        public Div(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _align)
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
            this._align = _align;
        }

        /// <summary>
        /// Creates a new <see cref="Div" /> instance based on a XmlElement
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
        {
            // Attributes are read first, then the optional unknownAttributes and decs wrappers,
            // then child elements from where the wrappers end.
            var result = new Div();
            int count = 0;
            result.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
            result.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
            result.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
            result.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
            result.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
            result.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
            result.Onclick = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
            result.Ondblclick = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
            result.Onmousedown = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
            result.Onmouseup = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
            result.Onmouseover = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
            result.Onmousemove = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
            result.Onmouseout = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
            result.Onkeypress = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
            result.Onkeydown = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
            result.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
            // align is read like the shared attributes; its value is kept as a raw string with no
            // check against allowed alignments.
            result.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);
            // Read the element (capturing UnknownAttributes, Decs)
            if (count < element.ChildNodes.Count && element.ChildNodes[count].LocalName == "unknownAttributes")
            {
                result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[count]);
                count++;
            }
            // decs counts only at the current index, first or right after unknownAttributes;
            // elsewhere it is read as an ordinary child.
            if (count < element.ChildNodes.Count && element.ChildNodes[count].LocalName == "decs")
            {
                result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[count]);
                count++;
            }
            // Read child elements
            result.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, count);
            return result;
        }
        /// <summary>
        /// Writes this element to a XmlWriter
        /// </summary>
        public override void WriteTo(System.Xml.XmlWriter w)
        {

            // Written in the urn:xhtml.ais namespace whatever namespace the input used.
            w.WriteStartElement("div", "urn:xhtml.ais");
            if (_id != null) w.WriteAttributeString("id", _id.ToString());
            if (_class != null) w.WriteAttributeString("class", _class.ToString());
            if (_style != null) w.WriteAttributeString("style", _style.ToString());
            if (_title != null) w.WriteAttributeString("title", _title.ToString());
            if (_lang != null) w.WriteAttributeString("lang", _lang.ToString());
            if (_dir != null) w.WriteAttributeString("dir", _dir.ToString());
            if (_onclick != null) w.WriteAttributeString("onclick", _onclick.ToString());
            if (_ondblclick != null) w.WriteAttributeString("ondblclick", _ondblclick.ToString());
            if (_onmousedown != null) w.WriteAttributeString("onmousedown", _onmousedown.ToString());
            if (_onmouseup != null) w.WriteAttributeString("onmouseup", _onmouseup.ToString());
            if (_onmouseover != null) w.WriteAttributeString("onmouseover", _onmouseover.ToString());
            if (_onmousemove != null) w.WriteAttributeString("onmousemove", _onmousemove.ToString());
            if (_onmouseout != null) w.WriteAttributeString("onmouseout", _onmouseout.ToString());
            if (_onkeypress != null) w.WriteAttributeString("onkeypress", _onkeypress.ToString());
            if (_onkeydown != null) w.WriteAttributeString("onkeydown", _onkeydown.ToString());
            if (_onkeyup != null) w.WriteAttributeString("onkeyup", _onkeyup.ToString());
            // A null align is omitted; an empty one is written as an empty attribute.
            if (_align != null) w.WriteAttributeString("align", _align.ToString());
            // Wrapper order here must match the order ReadFrom expects, or a reread would miss
            // them.
            if (UnknownAttributes != null) UnknownAttributes.WriteTo(w);
            if (Decs != null) Decs.WriteTo(w);
            MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);

            w.WriteEndElement();
        }
        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>        
        public override bool Equals(object obj)
        {
            // Only the seventeen attribute fields are compared; wrappers and children do not
            // affect equality.
            return obj != null
                && typeof(Div).IsAssignableFrom(obj.GetType())
                && MyUtils.CheckEqualObjects(_id, ((Div)obj)._id)
                && MyUtils.CheckEqualObjects(_class, ((Div)obj)._class)
                && MyUtils.CheckEqualObjects(_style, ((Div)obj)._style)
                && MyUtils.CheckEqualObjects(_title, ((Div)obj)._title)
                && MyUtils.CheckEqualObjects(_lang, ((Div)obj)._lang)
                && MyUtils.CheckEqualObjects(_dir, ((Div)obj)._dir)
                && MyUtils.CheckEqualObjects(_onclick, ((Div)obj)._onclick)
                && MyUtils.CheckEqualObjects(_ondblclick, ((Div)obj)._ondblclick)
                && MyUtils.CheckEqualObjects(_onmousedown, ((Div)obj)._onmousedown)
                && MyUtils.CheckEqualObjects(_onmouseup, ((Div)obj)._onmouseup)
                && MyUtils.CheckEqualObjects(_onmouseover, ((Div)obj)._onmouseover)
                && MyUtils.CheckEqualObjects(_onmousemove, ((Div)obj)._onmousemove)
                && MyUtils.CheckEqualObjects(_onmouseout, ((Div)obj)._onmouseout)
                && MyUtils.CheckEqualObjects(_onkeypress, ((Div)obj)._onkeypress)
                && MyUtils.CheckEqualObjects(_onkeydown, ((Div)obj)._onkeydown)
                && MyUtils.CheckEqualObjects(_onkeyup, ((Div)obj)._onkeyup)
                && MyUtils.CheckEqualObjects(_align, ((Div)obj)._align)
            ;
        }
        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>        
        public override int GetHashCode()
        {
            // Built from the same seventeen attribute fields that Equals compares.
            return MyUtils.HashOf(_id, _class, _style, _title, _lang, _dir, _onclick, _ondblclick, _onmousedown, _onmouseup, _onmouseover, _onmousemove, _onmouseout, _onkeypress, _onkeydown, _onkeyup, _align);
        }
        #endregion

        #region Schema Properties

        /// <summary>
        /// The "id" attribute assigns a name to an element. This name must be unique in 
		/// a document.
        /// </summary>		
        public virtual string Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// The "class" attribute assigns one or more class names to an element. The element 
		/// may be said to belong to these classes. A class name may be shared by several 
		/// element instances.
        /// </summary>		
        public virtual string Class
        {
            get { return this._class; }
            set { this._class = value; }
        }

        /// <summary>
        /// The "style" attribute specifies inline style information for the element.
        /// </summary>		
        public virtual string Style
        {
            get { return this._style; }
            set { this._style = value; }
        }

        /// <summary>
        /// The "title" attribute offers advisory information about the element for which 
		/// it is set.
		/// 
		/// Unlike the id attribute, the title attribute is not restricted as to the number of times 
		/// it can be assigned in a document.
        /// </summary>		
        public virtual string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }

        /// <summary>
        /// The "lang" attribute specifies a language code for element attribute and text content.
        /// </summary>		
        public virtual string Lang
        {
            get { return this._lang; }
            set { this._lang = value; }
        }

        /// <summary>
        /// The "dir" attribute specifies the base direction for element content. It is 
		/// inherited by all elements until a new direction is specified.
        /// </summary>		
        public virtual string Dir
        {
            get { return this._dir; }
            set { this._dir = value; }
        }

        /// <summary>
        /// The "onclick" attribute in conjunction with a script allows HTML elements to 
		/// respond to mouse clicks.
        /// </summary>		
        public virtual string Onclick
        {
            get { return this._onclick; }
            set { this._onclick = value; }
        }

        /// <summary>
        /// The "ondblclick" attribute in conjunction with a script allows HTML elements 
		/// to respond to double mouse clicks.
        /// </summary>		
        public virtual string Ondblclick
        {
            get { return this._ondblclick; }
            set { this._ondblclick = value; }
        }

        /// <summary>
        /// The "onmousedown" attribute in conjunction with a script allows HTML elements 
		/// to respond to depressing a mouse button.
        /// </summary>		
        public virtual string Onmousedown
        {
            get { return this._onmousedown; }
            set { this._onmousedown = value; }
        }

        /// <summary>
        /// The "onmouseup" attribute in conjunction with a script allows HTML elements 
		/// to respond to releasing a mouse button.
        /// </summary>		
        public virtual string Onmouseup
        {
            get { return this._onmouseup; }
            set { this._onmouseup = value; }
        }

        /// <summary>
        /// The "onmouseover" attribute in conjunction with a script allows HTML elements 
		/// to respond to the mouse moving over an element.
        /// </summary>		
        public virtual string Onmouseover
        {
            get { return this._onmouseover; }
            set { this._onmouseover = value; }
        }

        /// <summary>
        /// The "onmousemove" attribute in conjunction with a script allows HTML elements 
		/// to respond to the mouse moving over an element.
        /// </summary>		
        public virtual string Onmousemove
        {
            get { return this._onmousemove; }
            set { this._onmousemove = value; }
        }

        /// <summary>
        /// The "onmouseout" attribute in conjunction with a script allows HTML elements 
		/// to respond to the mouse being moved away from an element.
        /// </summary>		
        public virtual string Onmouseout
        {
            get { return this._onmouseout; }
            set { this._onmouseout = value; }
        }

        /// <summary>
        /// The "onkeypress" attribute in conjunction with a script allows HTML elements 
		/// to respond to a key being pressed and released.
        /// </summary>		
        public virtual string Onkeypress
        {
            get { return this._onkeypress; }
            set { this._onkeypress = value; }
        }

        /// <summary>
        /// The "onkeydown" attribute in conjunction with a script allows HTML elements 
		/// to respond to a key being pressed.
        /// </summary>		
        public virtual string Onkeydown
        {
            get { return this._onkeydown; }
            set { this._onkeydown = value; }
        }

        /// <summary>
        /// The "onkeyup" attribute in conjunction with a script allows HTML elements to 
		/// respond to a key being released.
        /// </summary>		
        public virtual string Onkeyup
        {
            get { return this._onkeyup; }
            set { this._onkeyup = value; }
        }

        /// <summary>
        /// The "align" attribute has special meaning in element and defines th horizontal 
		/// (and vertical) alignment of its contents.
        /// </summary>		
        public virtual string Align
        {
            get { return this._align; }
            set { this._align = value; }
        }

        #endregion
    }
}
