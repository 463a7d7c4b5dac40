// Automatically generated

using System;

using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
    /// <summary>
    /// Syntax-tree node for a horizontal rule. It holds the common attributes plus align, noshade,
    /// size and width, all kept as raw strings with null meaning absent. It has no child-element
    /// list.
    /// </summary>
    public class Hr : BaseHtmlElement
    {
        /// <summary>
        /// Holds the id attribute text exactly as read or set. Null marks it absent, and WriteTo
        /// then leaves the attribute out. Every field below follows the same null-means-absent
        /// rule.
        /// </summary>
        protected string _id;
        protected string _class;
        protected string _style;
        protected string _title;
        protected string _lang;
        protected string _dir;
        /// <summary>
        /// The event-handler fields store script text as plain strings. Nothing here parses or
        /// checks it, so ReadFrom keeps what the source contained and WriteTo writes it back
        /// unchanged.
        /// </summary>
        protected string _onclick;
        protected string _ondblclick;
        protected string _onmousedown;
        protected string _onmouseup;
        protected string _onmouseover;
        /// <summary>
        /// Equals compares each handler field on its own, so two rules that differ only in one
        /// handler's script text are unequal.
        /// </summary>
        protected string _onmousemove;
        protected string _onmouseout;
        protected string _onkeypress;
        protected string _onkeydown;
        protected string _onkeyup;
        /// <summary>
        /// Alignment is kept as text, not as an enumeration, so any value read in is kept and
        /// written back, and Equals compares it as text.
        /// </summary>
        protected string _align;
        /// <summary>
        /// Noshade is a string rather than a flag. Any non-null value makes WriteTo emit the
        /// attribute with that text, and null leaves it out.
        /// </summary>
        protected string _noshade;
        /// <summary>
        /// Size holds the attribute text without numeric parsing, so a value such as 3 or abc is
        /// stored and written back the same way.
        /// </summary>
        protected string _size;
        /// <summary>
        /// Width is text too, so a value like 50% keeps its unit and is written back exactly as
        /// read.
        /// </summary>
        protected string _width;

        /// <summary>
        /// Leaves every attribute null, so a rule written from a default node carries no
        /// attributes.
        /// </summary>
        public Hr()
        {}

        /// <summary>
        /// Stores each argument as it is. Size and width are not parsed here, so any text is
        /// accepted.
        /// </summary>
        public Hr(string _id,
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
            string _align,
            string _noshade,
            string _size,
            string _width)
        {
            // Each argument goes to the field of the same name by position. All twenty are
            // strings, so two arguments passed in swapped order still compile and are stored
            // swapped.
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
            // The four rule-specific values come after the sixteen common ones, in the same order
            // as the field declarations and as ReadFrom and WriteTo handle them.
            this._align = _align;
            this._noshade = _noshade;
            this._size = _size;
            this._width = _width;
        }

        /// <summary>
        /// The properties pass values straight through with no checks. WriteTo and Equals read the
        /// fields directly, so overriding a getter in a subclass changes neither what is written
        /// nor what is compared.
        /// </summary>
        public virtual string Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        public virtual string Class
        {
            get { return this._class; }
            set { this._class = value; }
        }

        public virtual string Style
        {
            get { return this._style; }
            set { this._style = value; }
        }

        public virtual string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }

        public virtual string Lang
        {
            get { return this._lang; }
            set { this._lang = value; }
        }

        public virtual string Dir
        {
            get { return this._dir; }
            set { this._dir = value; }
        }

        public virtual string Onclick
        {
            get { return this._onclick; }
            set { this._onclick = value; }
        }

        public virtual string Ondblclick
        {
            get { return this._ondblclick; }
            set { this._ondblclick = value; }
        }

        public virtual string Onmousedown
        {
            get { return this._onmousedown; }
            set { this._onmousedown = value; }
        }

        public virtual string Onmouseup
        {
            get { return this._onmouseup; }
            set { this._onmouseup = value; }
        }

        public virtual string Onmouseover
        {
            get { return this._onmouseover; }
            set { this._onmouseover = value; }
        }

        public virtual string Onmousemove
        {
            get { return this._onmousemove; }
            set { this._onmousemove = value; }
        }

        public virtual string Onmouseout
        {
            get { return this._onmouseout; }
            set { this._onmouseout = value; }
        }

        public virtual string Onkeypress
        {
            get { return this._onkeypress; }
            set { this._onkeypress = value; }
        }

        public virtual string Onkeydown
        {
            get { return this._onkeydown; }
            set { this._onkeydown = value; }
        }

        public virtual string Onkeyup
        {
            get { return this._onkeyup; }
            set { this._onkeyup = value; }
        }

        /// <summary>
        /// ReadFrom sets this through the setter on a plain Hr, so a subclass override of it is not
        /// reached while reading.
        /// </summary>
        public virtual string Align
        {
            get { return this._align; }
            set { this._align = value; }
        }

        public virtual string Noshade
        {
            get { return this._noshade; }
            set { this._noshade = value; }
        }

        public virtual string Size
        {
            get { return this._size; }
            set { this._size = value; }
        }

        public virtual string Width
        {
            get { return this._width; }
            set { this._width = value; }
        }

        /// <summary>
        /// Builds an Hr from its XML form. Only the optional unknownAttributes and decs children
        /// are read, in that order and from the front. Any further children are ignored and do not
        /// appear in the node.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            // ReadFrom always creates an Hr, never a subclass, and returns it typed as
            // AbstractSyntaxNode, so a caller that needs Hr members must cast the result.
            Hr result = new Hr();
            // Position of the next unread child. The bounds checks below keep an empty element
            // from being indexed.
            int index = 0;
            // The name indexer of XmlAttributeCollection gives null when the element has no
            // attribute of that name, so GetAttributeValue is called with null for each missing
            // one.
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
            // The four rule-specific attributes are read after the common ones. Each call sets a
            // different field, so the order of these calls has no effect on the result.
            result.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);
            result.Noshade = MyUtils.GetAttributeValue(element.Attributes["noshade"]);
            result.Size = MyUtils.GetAttributeValue(element.Attributes["size"]);
            result.Width = MyUtils.GetAttributeValue(element.Attributes["width"]);
            // This is matched only at child index 0. If unknownAttributes appears later, it is
            // skipped.
            if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "unknownAttributes"))
            {
                // The result of ReadSingleFrom is cast to UnknownAttributes. If it produces any
                // other type, the cast throws InvalidCastException and ReadFrom fails.
                result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]);;
                // Moving index past the consumed node makes the decs test below look at the next
                // child instead of the same one.
                index++;
            }
            // This is matched at index 0 when unknownAttributes is absent and at index 1 when it
            // is present.
            if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "decs"))
            {
                // Cast to Decs. A result of another type here throws InvalidCastException.
                result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]);;
                // After this step index is 0, 1 or 2, but it is not used again, since Hr keeps no
                // content list.
                index++;
            }
            // UnknownAttributes and Decs stay null when their children were not found, and WriteTo
            // then skips them.
            return result;
        }

        /// <summary>
        /// Writes the element with no content children, so any children ignored by ReadFrom are
        /// lost on a round trip. The attribute order follows the field order, and null attributes
        /// are omitted.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            // The element is named hr in the urn:xhtml.ais namespace. The attributes written below
            // use the two-argument overload and so carry no namespace.
            w.WriteStartElement("hr", "urn:xhtml.ais");
            // Because the value was just checked to be non-null, String.Format with a lone {0}
            // placeholder returns the same text, so the attribute is written as stored.
            if (this._id != null)
                w.WriteAttributeString("id", String.Format("{0}", this._id));
            if (this._class != null)
                w.WriteAttributeString("class", String.Format("{0}", this._class));
            if (this._style != null)
                w.WriteAttributeString("style", String.Format("{0}", this._style));
            if (this._title != null)
                w.WriteAttributeString("title", String.Format("{0}", this._title));
            if (this._lang != null)
                w.WriteAttributeString("lang", String.Format("{0}", this._lang));
            if (this._dir != null)
                w.WriteAttributeString("dir", String.Format("{0}", this._dir));
            if (this._onclick != null)
                w.WriteAttributeString("onclick", String.Format("{0}", this._onclick));
            if (this._ondblclick != null)
                w.WriteAttributeString("ondblclick", String.Format("{0}", this._ondblclick));
            if (this._onmousedown != null)
                w.WriteAttributeString("onmousedown", String.Format("{0}", this._onmousedown));
            if (this._onmouseup != null)
                w.WriteAttributeString("onmouseup", String.Format("{0}", this._onmouseup));
            if (this._onmouseover != null)
                w.WriteAttributeString("onmouseover", String.Format("{0}", this._onmouseover));
            if (this._onmousemove != null)
                w.WriteAttributeString("onmousemove", String.Format("{0}", this._onmousemove));
            if (this._onmouseout != null)
                w.WriteAttributeString("onmouseout", String.Format("{0}", this._onmouseout));
            if (this._onkeypress != null)
                w.WriteAttributeString("onkeypress", String.Format("{0}", this._onkeypress));
            if (this._onkeydown != null)
                w.WriteAttributeString("onkeydown", String.Format("{0}", this._onkeydown));
            if (this._onkeyup != null)
                w.WriteAttributeString("onkeyup", String.Format("{0}", this._onkeyup));
            // The rule-specific attributes are written after the common ones. XML gives no meaning
            // to attribute order, but keeping it fixed makes the output stable from run to run.
            if (this._align != null)
                w.WriteAttributeString("align", String.Format("{0}", this._align));
            if (this._noshade != null)
                w.WriteAttributeString("noshade", String.Format("{0}", this._noshade));
            if (this._size != null)
                w.WriteAttributeString("size", String.Format("{0}", this._size));
            if (this._width != null)
                w.WriteAttributeString("width", String.Format("{0}", this._width));
            // The special nodes are written after all attributes. Writing a child element first
            // would end the start tag, and attributes written after that point would fail.
            if (this.UnknownAttributes != null)
            {
                			// UnknownAttributes is written as a child element inside hr, which is
                			// where ReadFrom looks for it, at index 0.
                			this.UnknownAttributes.WriteTo(w);
            }
            if (this.Decs != null)
            {
            			// Decs follows UnknownAttributes, so a written node puts it at index 1
            			// when both exist, which matches the order ReadFrom checks them.
            			this.Decs.WriteTo(w);
            }
            // When neither special node was written, the element has no content, and XmlWriter
            // closes it as an empty tag.
            w.WriteEndElement();
        }

        /// <summary>
        /// Compares all twenty attributes. UnknownAttributes and Decs are ignored. Subclasses of Hr
        /// pass the type test. A null obj is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The type test runs first, so every later cast to Hr succeeds. The && chain stops at
            // the first field that differs, checking in field-declaration order.
            return ((obj != null && typeof(Hr).IsAssignableFrom(obj.GetType()))
                        && MyUtils.CheckEqualObjects(_id, ((Hr)obj)._id)
                        && MyUtils.CheckEqualObjects(_class, ((Hr)obj)._class)
                        && MyUtils.CheckEqualObjects(_style, ((Hr)obj)._style)
                        && MyUtils.CheckEqualObjects(_title, ((Hr)obj)._title)
                        && MyUtils.CheckEqualObjects(_lang, ((Hr)obj)._lang)
                        && MyUtils.CheckEqualObjects(_dir, ((Hr)obj)._dir)
                        && MyUtils.CheckEqualObjects(_onclick, ((Hr)obj)._onclick)
                        && MyUtils.CheckEqualObjects(_ondblclick, ((Hr)obj)._ondblclick)
                        && MyUtils.CheckEqualObjects(_onmousedown, ((Hr)obj)._onmousedown)
                        && MyUtils.CheckEqualObjects(_onmouseup, ((Hr)obj)._onmouseup)
                        && MyUtils.CheckEqualObjects(_onmouseover, ((Hr)obj)._onmouseover)
                        && MyUtils.CheckEqualObjects(_onmousemove, ((Hr)obj)._onmousemove)
                        && MyUtils.CheckEqualObjects(_onmouseout, ((Hr)obj)._onmouseout)
                        && MyUtils.CheckEqualObjects(_onkeypress, ((Hr)obj)._onkeypress)
                        && MyUtils.CheckEqualObjects(_onkeydown, ((Hr)obj)._onkeydown)
                        && MyUtils.CheckEqualObjects(_onkeyup, ((Hr)obj)._onkeyup)
                        && MyUtils.CheckEqualObjects(_align, ((Hr)obj)._align)
                        && MyUtils.CheckEqualObjects(_noshade, ((Hr)obj)._noshade)
                        && MyUtils.CheckEqualObjects(_size, ((Hr)obj)._size)
                        && MyUtils.CheckEqualObjects(_width, ((Hr)obj)._width)
            );
        }

        /// <summary>
        /// Uses the base hash, which does not follow from the values that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
