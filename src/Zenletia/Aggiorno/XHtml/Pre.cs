// Automatically generated

using System;

using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
    /// <summary>
    /// Syntax-tree node for preformatted text. It holds the common attributes plus width. The child
    /// list it reads and writes is inherited from BasePre.
    /// </summary>
    public class Pre : BasePre
    {
        /// <summary>
        /// Pre declares its own attribute fields. The child list it writes,
        /// _BaseHtmlElementCollection, comes from BasePre. Each field here uses null to mean the
        /// attribute is absent.
        /// </summary>
        protected string _id;
        protected string _class;
        protected string _style;
        protected string _title;
        protected string _lang;
        protected string _dir;
        /// <summary>
        /// Event-handler text is stored as given with no parsing, so ReadFrom and WriteTo carry it
        /// through unchanged.
        /// </summary>
        protected string _onclick;
        protected string _ondblclick;
        protected string _onmousedown;
        protected string _onmouseup;
        protected string _onmouseover;
        protected string _onmousemove;
        /// <summary>
        /// Equals compares each handler field on its own, so two pre nodes that differ only in one
        /// handler's text are unequal.
        /// </summary>
        protected string _onmouseout;
        protected string _onkeypress;
        protected string _onkeydown;
        protected string _onkeyup;
        /// <summary>
        /// Width is the only attribute Pre adds to the common set. It stays text, so a value such
        /// as 80 is never turned into a number.
        /// </summary>
        protected string _width;

        /// <summary>
        /// Does not set the inherited child list. Whether WriteTo can run after this constructor
        /// depends on how BasePre initialises that list.
        /// </summary>
        public Pre()
        {}

        /// <summary>
        /// Sets only the attributes. Children are assigned through the inherited BaseHtmlElement
        /// property.
        /// </summary>
        public Pre(string _id,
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
            string _width)
        {
            // Arguments are stored by position into the fields of the same name. All are strings,
            // so two arguments passed in swapped order compile and stay swapped.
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
            // Width comes last here, in field order, and WriteTo also writes it after the common
            // attributes.
            this._width = _width;
        }

        /// <summary>
        /// The properties pass values through with no checks. WriteTo and Equals read the fields,
        /// not these virtual properties, so an override in a subclass changes neither the output
        /// nor equality.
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
        /// ReadFrom calls this setter on a plain Pre, so an override in a subclass is not used
        /// while reading.
        /// </summary>
        public virtual string Width
        {
            get { return this._width; }
            set { this._width = value; }
        }

        /// <summary>
        /// Builds a Pre from its XML form. It reads the attributes, then an optional
        /// unknownAttributes child at the front, then an optional decs child, and treats the rest
        /// as content children.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            // ReadFrom always builds a plain Pre and returns it typed as AbstractSyntaxNode. The
            // children are set below through the inherited BaseHtmlElement property, so reading
            // does not depend on what the default constructor left in the child list.
            Pre result = new Pre();
            // Child cursor. Each special node found moves the content start forward by one.
            int index = 0;
            // The name indexer of XmlAttributeCollection yields null for an attribute that is not
            // there, and that null is what GetAttributeValue receives.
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
            // Width is read last among the attributes. Each call sets its own field, so the order
            // of these reads does not change the result.
            result.Width = MyUtils.GetAttributeValue(element.Attributes["width"]);
            // The bounds check guards an empty pre element before indexing its first child.
            if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "unknownAttributes"))
            {
                // If ReadSingleFrom returns something other than an UnknownAttributes here, this
                // cast throws InvalidCastException.
                result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]);;
                // Advancing index makes the decs test look at the next child. Without it, decs
                // could never be found once unknownAttributes was present.
                index++;
            }
            if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "decs"))
            {
                // Decs is matched only at index 0 or 1. A decs element placed later is left to the
                // content reading below.
                result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]);;
                // Here index is 0, 1 or 2. For example, a pre whose children are unknownAttributes
                // followed by a text node starts its content at 1.
                index++;
            }
            // Reads content from index onward. With no special nodes present, this is every
            // child starting at index 0.
            result.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, index);
            // Special nodes that were not found stay null, so WriteTo leaves them out on output.
            return result;
        }

        /// <summary>
        /// Writes the attributes, then the special nodes, then the inherited children. This is the
        /// same order ReadFrom reads them back in.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            // Pre uses the same urn:xhtml.ais namespace as the other elements, and its attributes
            // below are written without a namespace.
            w.WriteStartElement("pre", "urn:xhtml.ais");
            // Formatting a non-null string with a single {0} placeholder gives back the same text,
            // so each attribute value is written as stored.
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
            // Width is written as the raw string it holds, and null means omitted.
            if (this._width != null)
                w.WriteAttributeString("width", String.Format("{0}", this._width));
            // The special nodes go after every attribute and before the content, in the positions
            // where ReadFrom looks for them.
            if (this.UnknownAttributes != null)
            {
                			// Written first, so a read-back finds it at child index 0.
                			this.UnknownAttributes.WriteTo(w);
            }
            if (this.Decs != null)
            {
            			// Written second, so it sits at index 1 when unknownAttributes exists and
            			// at index 0 otherwise.
            			this.Decs.WriteTo(w);
            }
            // Writes the inherited child list, so this needs that list to be non-null.
            MyUtils.WriteAllTo<BaseHtmlElement>(this._BaseHtmlElementCollection, w);
            // Closes the pre element opened above. Everything written since WriteStartElement,
            // including the children, ends up inside it.
            w.WriteEndElement();
        }

        /// <summary>
        /// Equality covers the attributes only. Child content, UnknownAttributes and Decs are not
        /// compared, so two pre nodes with different text can compare equal. A null obj is
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The type test comes before the casts, so every cast to Pre succeeds. The chain stops
            // at the first attribute that differs, and width is checked last.
            return ((obj != null && typeof(Pre).IsAssignableFrom(obj.GetType()))
                        && MyUtils.CheckEqualObjects(_id, ((Pre)obj)._id)
                        && MyUtils.CheckEqualObjects(_class, ((Pre)obj)._class)
                        && MyUtils.CheckEqualObjects(_style, ((Pre)obj)._style)
                        && MyUtils.CheckEqualObjects(_title, ((Pre)obj)._title)
                        && MyUtils.CheckEqualObjects(_lang, ((Pre)obj)._lang)
                        && MyUtils.CheckEqualObjects(_dir, ((Pre)obj)._dir)
                        && MyUtils.CheckEqualObjects(_onclick, ((Pre)obj)._onclick)
                        && MyUtils.CheckEqualObjects(_ondblclick, ((Pre)obj)._ondblclick)
                        && MyUtils.CheckEqualObjects(_onmousedown, ((Pre)obj)._onmousedown)
                        && MyUtils.CheckEqualObjects(_onmouseup, ((Pre)obj)._onmouseup)
                        && MyUtils.CheckEqualObjects(_onmouseover, ((Pre)obj)._onmouseover)
                        && MyUtils.CheckEqualObjects(_onmousemove, ((Pre)obj)._onmousemove)
                        && MyUtils.CheckEqualObjects(_onmouseout, ((Pre)obj)._onmouseout)
                        && MyUtils.CheckEqualObjects(_onkeypress, ((Pre)obj)._onkeypress)
                        && MyUtils.CheckEqualObjects(_onkeydown, ((Pre)obj)._onkeydown)
                        && MyUtils.CheckEqualObjects(_onkeyup, ((Pre)obj)._onkeyup)
                        && MyUtils.CheckEqualObjects(_width, ((Pre)obj)._width)
            );
        }

        /// <summary>
        /// The base hash does not depend on the fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
