/*
 * Converts four XHTML elements (span, bdo, br and kbd) between XmlElement nodes and syntax-tree
 * objects, and writes them back with an XmlWriter under the urn:xhtml.ais namespace. Each class
 * keeps every attribute it knows as a string field, where null means the attribute is absent. The
 * static ReadFrom fills those fields from the element's attributes, then takes an optional leading
 * unknownAttributes child and an optional decs child right after it. For span, bdo and kbd,
 * ReadFrom passes the remaining child nodes to MyUtils.ReadManyFromChilds. WriteTo emits the same
 * parts in the same order, and Equals compares only the attribute fields.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
    // Span
    public class Span : BaseInlineElement
    {

        /// <summary>
        /// One field per attribute the span element can carry; null means the attribute is absent,
        /// and WriteTo skips any null field rather than writing an empty attribute.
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
        /// Leaves every attribute null, which is the starting state ReadFrom relies on before it
        /// assigns each field.
        /// </summary>
        public Span() { }
        /// <summary>
        /// Arguments are positional and all strings, so callers must follow this exact order: lang
        /// and dir come right after title here, unlike Bdo, where they come last.
        /// </summary>
        public Span(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup)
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
        /// Plain accessors over the protected fields; being virtual, a subclass override also
        /// changes what ReadFrom assigns through them, while WriteTo and Equals read the fields
        /// directly and bypass any override.
        /// </summary>
        public virtual string Id { get { return _id; } set { _id = value; } }
        public virtual string Class { get { return _class; } set { _class = value; } }
        public virtual string Style { get { return _style; } set { _style = value; } }
        public virtual string Title { get { return _title; } set { _title = value; } }
        public virtual string Lang { get { return _lang; } set { _lang = value; } }
        public virtual string Dir { get { return _dir; } set { _dir = value; } }
        public virtual string Onclick { get { return _onclick; } set { _onclick = value; } }
        public virtual string Ondblclick { get { return _ondblclick; } set { _ondblclick = value; } }
        public virtual string Onmousedown { get { return _onmousedown; } set { _onmousedown = value; } }
        public virtual string Onmouseup { get { return _onmouseup; } set { _onmouseup = value; } }
        public virtual string Onmouseover { get { return _onmouseover; } set { _onmouseover = value; } }
        public virtual string Onmousemove { get { return _onmousemove; } set { _onmousemove = value; } }
        public virtual string Onmouseout { get { return _onmouseout; } set { _onmouseout = value; } }
        public virtual string Onkeypress { get { return _onkeypress; } set { _onkeypress = value; } }
        public virtual string Onkeydown { get { return _onkeydown; } set { _onkeydown = value; } }
        public virtual string Onkeyup { get { return _onkeyup; } set { _onkeyup = value; } }

        /// <summary>
        /// Builds a Span from a parsed element; the return type is the base AbstractSyntaxNode, so
        /// callers that need Span members must cast the result.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            Span result = new Span();
            // Cursor into element.ChildNodes: it advances past each optional leading child that is
            // recognised, and its final value is where generic child parsing starts.
            int i = 0;

            // Every attribute is looked up by its unprefixed name through the element's attribute
            // collection, so namespaced attributes with these local names are not matched by these
            // lookups.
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

            // The unknownAttributes child is recognised only as the very first child node, matched
            // by LocalName alone, without checking its namespace. ChildNodes also holds text and
            // whitespace nodes, whose LocalName is "#text" or "#whitespace". If such a node comes
            // first, this test fails and the unknownAttributes element is passed on with the
            // ordinary children instead.
            if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes")
            {
                // The cast throws InvalidCastException if MyUtils.ReadSingleFrom returns some
                // other node type for this element.
                result.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }

            // The decs child must come directly after unknownAttributes, or first if that child is
            // absent. Example: children [unknownAttributes, decs, b, em] move i from 0 to 1 to 2.
            // Children [decs, unknownAttributes, b] read decs at 0, so i becomes 1, and
            // unknownAttributes is then parsed as an ordinary child.
            if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs")
            {
                result.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }

            // Everything from index i onward goes to MyUtils.ReadManyFromChilds as content; with
            // [unknownAttributes, decs, b, em] that is the call with start index 2.
            result.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, i);
            return result;
        }

        /// <summary>
        /// Serialises the span as one element. The order is its own attributes, then the unknown
        /// attributes, then decs, then the children, which is the order ReadFrom expects when
        /// reading back.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            // The element is written in the urn:xhtml.ais namespace, while ReadFrom never checks
            // the namespace, so reading accepts elements that this method would never produce.
            w.WriteStartElement("span", "urn:xhtml.ais");

            // Attributes go first because XmlWriter throws InvalidOperationException when
            // WriteAttributeString is called after any child content has been written to the
            // element. A null field writes nothing, while an empty string still writes an
            // attribute with an empty value.
            if(_id != null)
            {
                w.WriteAttributeString("id", _id.ToString());
            }

            if(_class != null)
            {
                w.WriteAttributeString("class", _class.ToString());
            }

            if(_style != null)
            {
                w.WriteAttributeString("style", _style.ToString());
            }

            if(_title != null)
            {
                w.WriteAttributeString("title", _title.ToString());
            }

            if(_lang != null)
            {
                w.WriteAttributeString("lang", _lang.ToString());
            }

            if(_dir != null)
            {
                w.WriteAttributeString("dir", _dir.ToString());
            }

            if(_onclick != null)
            {
                w.WriteAttributeString("onclick", _onclick.ToString());
            }

            if(_ondblclick != null)
            {
                w.WriteAttributeString("ondblclick", _ondblclick.ToString());
            }

            if(_onmousedown != null)
            {
                w.WriteAttributeString("onmousedown", _onmousedown.ToString());
            }

            if(_onmouseup != null)
            {
                w.WriteAttributeString("onmouseup", _onmouseup.ToString());
            }

            if(_onmouseover != null)
            {
                w.WriteAttributeString("onmouseover", _onmouseover.ToString());
            }

            if(_onmousemove != null)
            {
                w.WriteAttributeString("onmousemove", _onmousemove.ToString());
            }

            if(_onmouseout != null)
            {
                w.WriteAttributeString("onmouseout", _onmouseout.ToString());
            }

            if(_onkeypress != null)
            {
                w.WriteAttributeString("onkeypress", _onkeypress.ToString());
            }

            if(_onkeydown != null)
            {
                w.WriteAttributeString("onkeydown", _onkeydown.ToString());
            }

            if(_onkeyup != null)
            {
                w.WriteAttributeString("onkeyup", _onkeyup.ToString());
            }

            // Written ahead of decs and the children because ReadFrom only recognises the
            // unknownAttributes child in the first child position.
            if(this.UnknownAttributes != null)
            {
                this.UnknownAttributes.WriteTo(w);
            }
            
            // Must follow the unknown attributes and precede the children, matching the second
            // positional check in ReadFrom; writing it later would make ReadFrom treat it as an
            // ordinary child.
            if(this.Decs != null)
            {
                this.Decs.WriteTo(w);
            }
            
            // Emits the contents of _BaseHtmlElementCollection in order through MyUtils.WriteAllTo
            // after all other parts.
            MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
            // Closes the span element opened above, so every WriteTo leaves the writer at the same
            // depth it started at.
            w.WriteEndElement();
        }

        /// <summary>
        /// Equality is decided only by the sixteen attribute fields; UnknownAttributes, Decs and
        /// the children take no part in it, so two spans with different content but identical
        /// attributes compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // IsAssignableFrom accepts obj when it is a Span or any subclass of Span, so the casts
            // that follow cannot fail. A Kbd or Bdo is never equal to a Span, even with identical
            // fields, because neither derives from Span. The && chain stops at the first pair that
            // MyUtils.CheckEqualObjects reports as different.
            return obj != null &&
                typeof(Span).IsAssignableFrom(obj.GetType()) &&
                MyUtils.CheckEqualObjects(_id,((Span) obj)._id) &&
                MyUtils.CheckEqualObjects(_class,((Span) obj)._class) &&
                MyUtils.CheckEqualObjects(_style,((Span) obj)._style) &&
                MyUtils.CheckEqualObjects(_title,((Span) obj)._title) &&
                MyUtils.CheckEqualObjects(_lang,((Span) obj)._lang) &&
                MyUtils.CheckEqualObjects(_dir,((Span) obj)._dir) &&
                MyUtils.CheckEqualObjects(_onclick,((Span) obj)._onclick) &&
                MyUtils.CheckEqualObjects(_ondblclick,((Span) obj)._ondblclick) &&
                MyUtils.CheckEqualObjects(_onmousedown,((Span) obj)._onmousedown) &&
                MyUtils.CheckEqualObjects(_onmouseup,((Span) obj)._onmouseup) &&
                MyUtils.CheckEqualObjects(_onmouseover,((Span) obj)._onmouseover) &&
                MyUtils.CheckEqualObjects(_onmousemove,((Span) obj)._onmousemove) &&
                MyUtils.CheckEqualObjects(_onmouseout,((Span) obj)._onmouseout) &&
                MyUtils.CheckEqualObjects(_onkeypress,((Span) obj)._onkeypress) &&
                MyUtils.CheckEqualObjects(_onkeydown,((Span) obj)._onkeydown) &&
                MyUtils.CheckEqualObjects(_onkeyup,((Span) obj)._onkeyup);
            
        }

        /// <summary>
        /// Returns the base class hash code and does not combine any of the attribute fields
        /// compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }


    // Bdo
    public class Bdo : BaseInlineElement
    {

        /// <summary>
        /// Holds the same sixteen attributes as Span, but lang and dir are declared last, and that
        /// order carries through the constructor, ReadFrom and WriteTo.
        /// </summary>
        protected string _id;
        protected string _class;
        protected string _style;
        protected string _title;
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
        protected string _lang;
        protected string _dir;
        public Bdo() { }
        /// <summary>
        /// Positional like the Span constructor, but here lang and dir are the last two arguments,
        /// after onkeyup; copying an argument list from Span or Kbd would shift these values into
        /// the wrong fields.
        /// </summary>
        public Bdo(string _id, string _class, string _style, string _title, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _lang, string _dir)
        {
            this._id = _id;
            this._class = _class;
            this._style = _style;
            this._title = _title;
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
            this._lang = _lang;
            this._dir = _dir;
        }
        public virtual string Id { get { return _id; } set { _id = value; } }
        public virtual string Class { get { return _class; } set { _class = value; } }
        public virtual string Style { get { return _style; } set { _style = value; } }
        public virtual string Title { get { return _title; } set { _title = value; } }
        public virtual string Onclick { get { return _onclick; } set { _onclick = value; } }
        public virtual string Ondblclick { get { return _ondblclick; } set { _ondblclick = value; } }
        public virtual string Onmousedown { get { return _onmousedown; } set { _onmousedown = value; } }
        public virtual string Onmouseup { get { return _onmouseup; } set { _onmouseup = value; } }
        public virtual string Onmouseover { get { return _onmouseover; } set { _onmouseover = value; } }
        public virtual string Onmousemove { get { return _onmousemove; } set { _onmousemove = value; } }
        public virtual string Onmouseout { get { return _onmouseout; } set { _onmouseout = value; } }
        public virtual string Onkeypress { get { return _onkeypress; } set { _onkeypress = value; } }
        public virtual string Onkeydown { get { return _onkeydown; } set { _onkeydown = value; } }
        public virtual string Onkeyup { get { return _onkeyup; } set { _onkeyup = value; } }
        public virtual string Lang { get { return _lang; } set { _lang = value; } }
        public virtual string Dir { get { return _dir; } set { _dir = value; } }

        /// <summary>
        /// Same reading steps as Span.ReadFrom: first the attributes, then an optional first child
        /// named unknownAttributes, then an optional decs child after it, then the remaining nodes
        /// as content.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            Bdo result = new Bdo();
            int i = 0;

            result.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
            result.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
            result.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
            result.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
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
            // Reading lang and dir last has no effect on the result, because each attribute is
            // looked up by name rather than by position.
            result.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
            result.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);

            // Matched by LocalName at index 0 only; a leading whitespace or text node makes this
            // check fail, and the element then falls through to the content parsing below.
            if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes")
            {
                result.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }

            // Checked at whichever index i now holds, 0 or 1, so decs is recognised only if it
            // comes first or directly after unknownAttributes.
            if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs")
            {
                result.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }

            // All child nodes from index i onward are parsed as content; when neither optional
            // child is present, i is 0 and every child node goes through
            // MyUtils.ReadManyFromChilds.
            result.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, i);
            return result;
        }

        /// <summary>
        /// Writes a bdo element in the urn:xhtml.ais namespace with the same layout as
        /// Span.WriteTo, apart from the position of lang and dir among the attributes.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            w.WriteStartElement("bdo", "urn:xhtml.ais");

            if(_id != null)
            {
                w.WriteAttributeString("id", _id.ToString());
            }

            if(_class != null)
            {
                w.WriteAttributeString("class", _class.ToString());
            }

            if(_style != null)
            {
                w.WriteAttributeString("style", _style.ToString());
            }

            if(_title != null)
            {
                w.WriteAttributeString("title", _title.ToString());
            }

            if(_onclick != null)
            {
                w.WriteAttributeString("onclick", _onclick.ToString());
            }

            if(_ondblclick != null)
            {
                w.WriteAttributeString("ondblclick", _ondblclick.ToString());
            }

            if(_onmousedown != null)
            {
                w.WriteAttributeString("onmousedown", _onmousedown.ToString());
            }

            if(_onmouseup != null)
            {
                w.WriteAttributeString("onmouseup", _onmouseup.ToString());
            }

            if(_onmouseover != null)
            {
                w.WriteAttributeString("onmouseover", _onmouseover.ToString());
            }

            if(_onmousemove != null)
            {
                w.WriteAttributeString("onmousemove", _onmousemove.ToString());
            }

            if(_onmouseout != null)
            {
                w.WriteAttributeString("onmouseout", _onmouseout.ToString());
            }

            if(_onkeypress != null)
            {
                w.WriteAttributeString("onkeypress", _onkeypress.ToString());
            }

            if(_onkeydown != null)
            {
                w.WriteAttributeString("onkeydown", _onkeydown.ToString());
            }

            if(_onkeyup != null)
            {
                w.WriteAttributeString("onkeyup", _onkeyup.ToString());
            }

            // lang and dir are written after the event attributes here, the reverse of Span and
            // Kbd. XML does not give attribute order any meaning, but output text from this class
            // differs from Span's for the same values.
            if(_lang != null)
            {
                w.WriteAttributeString("lang", _lang.ToString());
            }

            if(_dir != null)
            {
                w.WriteAttributeString("dir", _dir.ToString());
            }

            // Written before decs and the children so that a later ReadFrom finds it at child
            // index 0.
            if(this.UnknownAttributes != null)
            {
                this.UnknownAttributes.WriteTo(w);
            }
            
            if(this.Decs != null)
            {
                this.Decs.WriteTo(w);
            }
            
            // The children go last, after any unknownAttributes and decs output, so ReadFrom's
            // positional checks do not mistake them for those optional parts.
            MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }

        /// <summary>
        /// Compares the sixteen attribute fields only. A Span with the same values is not equal to
        /// a Bdo, because Span is not assignable to Bdo.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                typeof(Bdo).IsAssignableFrom(obj.GetType()) &&
                MyUtils.CheckEqualObjects(_id,((Bdo) obj)._id) &&
                MyUtils.CheckEqualObjects(_class,((Bdo) obj)._class) &&
                MyUtils.CheckEqualObjects(_style,((Bdo) obj)._style) &&
                MyUtils.CheckEqualObjects(_title,((Bdo) obj)._title) &&
                MyUtils.CheckEqualObjects(_onclick,((Bdo) obj)._onclick) &&
                MyUtils.CheckEqualObjects(_ondblclick,((Bdo) obj)._ondblclick) &&
                MyUtils.CheckEqualObjects(_onmousedown,((Bdo) obj)._onmousedown) &&
                MyUtils.CheckEqualObjects(_onmouseup,((Bdo) obj)._onmouseup) &&
                MyUtils.CheckEqualObjects(_onmouseover,((Bdo) obj)._onmouseover) &&
                MyUtils.CheckEqualObjects(_onmousemove,((Bdo) obj)._onmousemove) &&
                MyUtils.CheckEqualObjects(_onmouseout,((Bdo) obj)._onmouseout) &&
                MyUtils.CheckEqualObjects(_onkeypress,((Bdo) obj)._onkeypress) &&
                MyUtils.CheckEqualObjects(_onkeydown,((Bdo) obj)._onkeydown) &&
                MyUtils.CheckEqualObjects(_onkeyup,((Bdo) obj)._onkeyup) &&
                MyUtils.CheckEqualObjects(_lang,((Bdo) obj)._lang) &&
                MyUtils.CheckEqualObjects(_dir,((Bdo) obj)._dir);
            
        }

        /// <summary>
        /// Returns the base class hash code without using any field that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }


    // Br
    public class Br : BaseHtmlElement
    {

        /// <summary>
        /// Br keeps only five attributes: the shared id, class, style and title plus clear, with no
        /// lang, dir or event-handler attributes.
        /// </summary>
        protected string _id;
        protected string _class;
        protected string _style;
        protected string _title;
        /// <summary>
        /// Stored and written only when not null, like the other fields; nothing here checks or
        /// restricts its value.
        /// </summary>
        protected string _clear;
        public Br() { }
        /// <summary>
        /// Positional order is id, class, style, title and then clear.
        /// </summary>
        public Br(string _id, string _class, string _style, string _title, string _clear)
        {
            this._id = _id;
            this._class = _class;
            this._style = _style;
            this._title = _title;
            this._clear = _clear;
        }
        public virtual string Id { get { return _id; } set { _id = value; } }
        public virtual string Class { get { return _class; } set { _class = value; } }
        public virtual string Style { get { return _style; } set { _style = value; } }
        public virtual string Title { get { return _title; } set { _title = value; } }
        public virtual string Clear { get { return _clear; } set { _clear = value; } }

        /// <summary>
        /// Unlike the other three readers, this one never parses content: after the optional
        /// unknownAttributes and decs children, any further child nodes are ignored and lost.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            Br result = new Br();
            int i = 0;

            result.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
            result.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
            result.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
            result.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
            // Looked up by the unprefixed name "clear", like the other attributes.
            result.Clear = MyUtils.GetAttributeValue(element.Attributes["clear"]);

            // Recognised only as the first child node, by LocalName, with no namespace check.
            if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes")
            {
                result.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }

            // Recognised at index 0 or 1, depending on whether unknownAttributes was found first.
            if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs")
            {
                result.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }

            // The cursor i is incremented but never read after this point, because Br passes
            // nothing on to content parsing.
            return result;
        }

        /// <summary>
        /// Writes a br element with its non-null attributes, then unknownAttributes and decs, and
        /// writes no children.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            w.WriteStartElement("br", "urn:xhtml.ais");

            if(_id != null)
            {
                w.WriteAttributeString("id", _id.ToString());
            }

            if(_class != null)
            {
                w.WriteAttributeString("class", _class.ToString());
            }

            if(_style != null)
            {
                w.WriteAttributeString("style", _style.ToString());
            }

            if(_title != null)
            {
                w.WriteAttributeString("title", _title.ToString());
            }

            // A null clear writes no attribute; any other string, including an empty one, is
            // written as given.
            if(_clear != null)
            {
                w.WriteAttributeString("clear", _clear.ToString());
            }

            // Kept in the first child position to match ReadFrom's check at index 0.
            if(this.UnknownAttributes != null)
            {
                this.UnknownAttributes.WriteTo(w);
            }
            
            if(this.Decs != null)
            {
                this.Decs.WriteTo(w);
            }
            
            // Closes the element; with no attributes set and neither optional child present, only
            // an empty br element in the urn:xhtml.ais namespace is written.
            w.WriteEndElement();
        }

        /// <summary>
        /// Compares the five attribute fields only; UnknownAttributes and Decs are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                typeof(Br).IsAssignableFrom(obj.GetType()) &&
                MyUtils.CheckEqualObjects(_id,((Br) obj)._id) &&
                MyUtils.CheckEqualObjects(_class,((Br) obj)._class) &&
                MyUtils.CheckEqualObjects(_style,((Br) obj)._style) &&
                MyUtils.CheckEqualObjects(_title,((Br) obj)._title) &&
                MyUtils.CheckEqualObjects(_clear,((Br) obj)._clear);
            
        }

        /// <summary>
        /// Returns the base class hash code, independent of the five fields compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }


    // Kbd
    public class Kbd : BaseInlineElement
    {

        /// <summary>
        /// Same sixteen attributes in the same order as Span, so Kbd's constructor, reader and
        /// writer take arguments and emit attributes in Span's order.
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
        public Kbd() { }
        /// <summary>
        /// Argument order matches Span's: id, class, style, title, lang, dir, then the ten event
        /// handlers.
        /// </summary>
        public Kbd(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup)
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
        public virtual string Id { get { return _id; } set { _id = value; } }
        public virtual string Class { get { return _class; } set { _class = value; } }
        public virtual string Style { get { return _style; } set { _style = value; } }
        public virtual string Title { get { return _title; } set { _title = value; } }
        public virtual string Lang { get { return _lang; } set { _lang = value; } }
        public virtual string Dir { get { return _dir; } set { _dir = value; } }
        public virtual string Onclick { get { return _onclick; } set { _onclick = value; } }
        public virtual string Ondblclick { get { return _ondblclick; } set { _ondblclick = value; } }
        public virtual string Onmousedown { get { return _onmousedown; } set { _onmousedown = value; } }
        public virtual string Onmouseup { get { return _onmouseup; } set { _onmouseup = value; } }
        public virtual string Onmouseover { get { return _onmouseover; } set { _onmouseover = value; } }
        public virtual string Onmousemove { get { return _onmousemove; } set { _onmousemove = value; } }
        public virtual string Onmouseout { get { return _onmouseout; } set { _onmouseout = value; } }
        public virtual string Onkeypress { get { return _onkeypress; } set { _onkeypress = value; } }
        public virtual string Onkeydown { get { return _onkeydown; } set { _onkeydown = value; } }
        public virtual string Onkeyup { get { return _onkeyup; } set { _onkeyup = value; } }

        /// <summary>
        /// Builds a Kbd the same way Span.ReadFrom builds a Span, and returns it typed as
        /// AbstractSyntaxNode.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            Kbd result = new Kbd();
            int i = 0;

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

            // As in the other readers, the unknownAttributes child counts only when it is the
            // first child node.
            if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes")
            {
                result.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }

            // Optional decs child, accepted only directly after unknownAttributes or as the first
            // child.
            if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs")
            {
                result.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }

            // Remaining child nodes from index i become the Kbd's children; ReadFrom returns the
            // Kbd even when this leaves it with no children.
            result.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, i);
            return result;
        }

        /// <summary>
        /// Writes a kbd element in the urn:xhtml.ais namespace, with attributes in the same order
        /// as Span.WriteTo.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            w.WriteStartElement("kbd", "urn:xhtml.ais");

            if(_id != null)
            {
                w.WriteAttributeString("id", _id.ToString());
            }

            if(_class != null)
            {
                w.WriteAttributeString("class", _class.ToString());
            }

            if(_style != null)
            {
                w.WriteAttributeString("style", _style.ToString());
            }

            if(_title != null)
            {
                w.WriteAttributeString("title", _title.ToString());
            }

            if(_lang != null)
            {
                w.WriteAttributeString("lang", _lang.ToString());
            }

            if(_dir != null)
            {
                w.WriteAttributeString("dir", _dir.ToString());
            }

            if(_onclick != null)
            {
                w.WriteAttributeString("onclick", _onclick.ToString());
            }

            if(_ondblclick != null)
            {
                w.WriteAttributeString("ondblclick", _ondblclick.ToString());
            }

            if(_onmousedown != null)
            {
                w.WriteAttributeString("onmousedown", _onmousedown.ToString());
            }

            if(_onmouseup != null)
            {
                w.WriteAttributeString("onmouseup", _onmouseup.ToString());
            }

            if(_onmouseover != null)
            {
                w.WriteAttributeString("onmouseover", _onmouseover.ToString());
            }

            if(_onmousemove != null)
            {
                w.WriteAttributeString("onmousemove", _onmousemove.ToString());
            }

            if(_onmouseout != null)
            {
                w.WriteAttributeString("onmouseout", _onmouseout.ToString());
            }

            if(_onkeypress != null)
            {
                w.WriteAttributeString("onkeypress", _onkeypress.ToString());
            }

            if(_onkeydown != null)
            {
                w.WriteAttributeString("onkeydown", _onkeydown.ToString());
            }

            if(_onkeyup != null)
            {
                w.WriteAttributeString("onkeyup", _onkeyup.ToString());
            }

            if(this.UnknownAttributes != null)
            {
                this.UnknownAttributes.WriteTo(w);
            }
            
            if(this.Decs != null)
            {
                this.Decs.WriteTo(w);
            }
            
            // Children are written last so they follow unknownAttributes and decs, the layout
            // Kbd.ReadFrom parses positionally.
            MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }

        /// <summary>
        /// Compares only the sixteen attribute fields. IsAssignableFrom makes any subclass of Kbd
        /// with matching fields equal to a Kbd.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                typeof(Kbd).IsAssignableFrom(obj.GetType()) &&
                MyUtils.CheckEqualObjects(_id,((Kbd) obj)._id) &&
                MyUtils.CheckEqualObjects(_class,((Kbd) obj)._class) &&
                MyUtils.CheckEqualObjects(_style,((Kbd) obj)._style) &&
                MyUtils.CheckEqualObjects(_title,((Kbd) obj)._title) &&
                MyUtils.CheckEqualObjects(_lang,((Kbd) obj)._lang) &&
                MyUtils.CheckEqualObjects(_dir,((Kbd) obj)._dir) &&
                MyUtils.CheckEqualObjects(_onclick,((Kbd) obj)._onclick) &&
                MyUtils.CheckEqualObjects(_ondblclick,((Kbd) obj)._ondblclick) &&
                MyUtils.CheckEqualObjects(_onmousedown,((Kbd) obj)._onmousedown) &&
                MyUtils.CheckEqualObjects(_onmouseup,((Kbd) obj)._onmouseup) &&
                MyUtils.CheckEqualObjects(_onmouseover,((Kbd) obj)._onmouseover) &&
                MyUtils.CheckEqualObjects(_onmousemove,((Kbd) obj)._onmousemove) &&
                MyUtils.CheckEqualObjects(_onmouseout,((Kbd) obj)._onmouseout) &&
                MyUtils.CheckEqualObjects(_onkeypress,((Kbd) obj)._onkeypress) &&
                MyUtils.CheckEqualObjects(_onkeydown,((Kbd) obj)._onkeydown) &&
                MyUtils.CheckEqualObjects(_onkeyup,((Kbd) obj)._onkeyup);
            
        }

        /// <summary>
        /// Returns the base class hash code and ignores the attribute fields.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }


}
