/*
 * Models a caption element as a tree node with seventeen optional string attributes, an optional
 * UnknownAttributes member, an optional Decs member and inherited child elements. ReadFrom builds
 * a node from an XmlElement in two stages. First it copies attributes through the property
 * setters. Then it consumes child nodes by position: an unknownAttributes node, then a decs node,
 * then everything left as children. WriteTo emits attributes, UnknownAttributes, Decs and children
 * in the order ReadFrom expects, and Equals compares the seventeen attribute fields.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
        /// <summary>
        /// UnknownAttributes, Decs, Children and _BaseHtmlElementCollection are inherited; this
        /// class adds the attribute fields and the logic that reads, writes and compares them.
        /// </summary>
        public class Caption : BaseInlineElement
        {

                #region Constructors

                /// <summary>
                /// Leaves every attribute field null, which WriteTo treats as absent; ReadFrom
                /// starts from this state and fills the fields one at a time.
                /// </summary>
                public Caption()
                {
                }

                /// <summary>
                /// Sets all seventeen attributes in one call, in the same order WriteTo emits them.
                /// Any argument may be null, meaning that attribute is omitted on write. Inherited
                /// members such as UnknownAttributes and Decs are not set here.
                /// </summary>
                public Caption(
                        System.String _id,
                        System.String _class,
                        System.String _style,
                        System.String _title,
                        System.String _lang,
                        System.String _dir,
                        System.String _onclick,
                        System.String _ondblclick,
                        System.String _onmousedown,
                        System.String _onmouseup,
                        System.String _onmouseover,
                        System.String _onmousemove,
                        System.String _onmouseout,
                        System.String _onkeypress,
                        System.String _onkeydown,
                        System.String _onkeyup,
                        System.String _align
                )
                {
                        // The parameters share the field names, so this. is what reaches the
                        // fields; without it each line would assign a parameter to itself.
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

                #endregion Constructors

                #region Properties

                /// <summary>
                /// Null means the attribute is absent, and this holds for every attribute field
                /// here. An empty string counts as present, and WriteTo still writes it.
                /// </summary>
                protected System.String _id;

                /// <summary>
                /// The properties are virtual, but WriteTo and Equals read the fields directly, so
                /// an overriding getter in a subclass does not change what is written or compared.
                /// </summary>
                public virtual System.String Id {
                        get { return this._id; }
                        set { this._id = value; }
                }

                /// <summary>
                /// Holds the raw class attribute text; several space-separated names stay one
                /// string and are not split.
                /// </summary>
                protected System.String _class;

                public virtual System.String Class {
                        get { return this._class; }
                        set { this._class = value; }
                }

                /// <summary>
                /// Inline style text is kept verbatim; neither the setter nor ReadFrom parses it.
                /// </summary>
                protected System.String _style;

                public virtual System.String Style {
                        get { return this._style; }
                        set { this._style = value; }
                }

                protected System.String _title;

                public virtual System.String Title {
                        get { return this._title; }
                        set { this._title = value; }
                }

                /// <summary>
                /// _lang and _dir accept any string; no check against a set of allowed values
                /// happens in the setter, in ReadFrom or in WriteTo.
                /// </summary>
                protected System.String _lang;

                public virtual System.String Lang {
                        get { return this._lang; }
                        set { this._lang = value; }
                }

                protected System.String _dir;

                public virtual System.String Dir {
                        get { return this._dir; }
                        set { this._dir = value; }
                }

                /// <summary>
                /// _onclick and the following on* fields hold handler script as opaque text, copied
                /// on read and written back unchanged.
                /// </summary>
                protected System.String _onclick;

                public virtual System.String Onclick {
                        get { return this._onclick; }
                        set { this._onclick = value; }
                }

                protected System.String _ondblclick;

                public virtual System.String Ondblclick {
                        get { return this._ondblclick; }
                        set { this._ondblclick = value; }
                }

                protected System.String _onmousedown;

                public virtual System.String Onmousedown {
                        get { return this._onmousedown; }
                        set { this._onmousedown = value; }
                }

                protected System.String _onmouseup;

                public virtual System.String Onmouseup {
                        get { return this._onmouseup; }
                        set { this._onmouseup = value; }
                }

                protected System.String _onmouseover;

                public virtual System.String Onmouseover {
                        get { return this._onmouseover; }
                        set { this._onmouseover = value; }
                }

                protected System.String _onmousemove;

                public virtual System.String Onmousemove {
                        get { return this._onmousemove; }
                        set { this._onmousemove = value; }
                }

                protected System.String _onmouseout;

                public virtual System.String Onmouseout {
                        get { return this._onmouseout; }
                        set { this._onmouseout = value; }
                }

                protected System.String _onkeypress;

                public virtual System.String Onkeypress {
                        get { return this._onkeypress; }
                        set { this._onkeypress = value; }
                }

                protected System.String _onkeydown;

                public virtual System.String Onkeydown {
                        get { return this._onkeydown; }
                        set { this._onkeydown = value; }
                }

                protected System.String _onkeyup;

                public virtual System.String Onkeyup {
                        get { return this._onkeyup; }
                        set { this._onkeyup = value; }
                }

                /// <summary>
                /// _align keeps the same last position in ReadFrom, WriteTo and Equals.
                /// </summary>
                protected System.String _align;

                public virtual System.String Align {
                        get { return this._align; }
                        set { this._align = value; }
                }

                #endregion Properties

                #region Read methods

                /// <summary>
                /// Builds a Caption from an XmlElement. Attributes are looked up by name through
                /// element.Attributes and passed through MyUtils.GetAttributeValue. Child nodes are
                /// then consumed left to right, with currentReadingIndex marking the first node not
                /// yet used. The result is returned as AbstractSyntaxNode, so callers cast it to
                /// reach Caption members.
                /// </summary>
                public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
                {
                        Caption node = new Caption();
                        // Each recognised optional child advances this index by one; whatever
                        // remains from here on is read as children.
                        int currentReadingIndex = 0;
                        
                        // Each value is assigned through its property, not its field, and stored
                        // exactly as GetAttributeValue returns it.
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
                        node.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);

                        // Only the child at the current index is checked, so unknownAttributes is
                        // recognised only as the very first child node. ChildNodes also contains
                        // text and comment nodes, so such a node in first place makes this test
                        // fail. The bounds test comes first so an element with no children is
                        // never indexed.
                        if (currentReadingIndex < element.ChildNodes.Count
                                && element.ChildNodes[currentReadingIndex].LocalName == "unknownAttributes"
                        ) {
                                // The cast requires MyUtils.ReadSingleFrom to return an
                                // UnknownAttributes for this node; any other type throws
                                // InvalidCastException.
                                node.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[currentReadingIndex]);
                                ++currentReadingIndex;
                        }

                        // This check runs after the unknownAttributes check, so the order of
                        // children matters. With children [decs, unknownAttributes], decs matches
                        // at index 0 and the index moves to 1. The unknownAttributes node then
                        // reaches ReadManyFromChilds as an ordinary child.
                        if (currentReadingIndex < element.ChildNodes.Count
                                && element.ChildNodes[currentReadingIndex].LocalName == "decs"
                        ) {
                                node.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[currentReadingIndex]);
                                ++currentReadingIndex;
                        }

                        // Passes everything from currentReadingIndex onward to ReadManyFromChilds
                        // as BaseHtmlElement. For children [unknownAttributes, decs, span, em],
                        // the index ends at 2 and only span and em are read here.
                        node.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, currentReadingIndex);

                        return node;
                }

                #endregion Read methods

                #region Write methods

                /// <summary>
                /// Writes the node as a caption element in the namespace URI given to
                /// WriteStartElement. All attributes come first, then UnknownAttributes, Decs and
                /// the children. Attributes must precede them because XmlWriter refuses attribute
                /// writes once element content has started.
                /// </summary>
                public override void WriteTo(XmlWriter w)
                {
                        w.WriteStartElement("caption", "urn:xhtml.ais");

                        // Each attribute is written only when its field is non-null, so an empty
                        // string still yields an attribute with an empty value.
                        if (this._id != null)
                        {
                                w.WriteAttributeString("id", this._id.ToString());
                        }

                        if (this._class != null)
                        {
                                w.WriteAttributeString("class", this._class.ToString());
                        }

                        if (this._style != null)
                        {
                                w.WriteAttributeString("style", this._style.ToString());
                        }

                        if (this._title != null)
                        {
                                w.WriteAttributeString("title", this._title.ToString());
                        }

                        if (this._lang != null)
                        {
                                w.WriteAttributeString("lang", this._lang.ToString());
                        }

                        if (this._dir != null)
                        {
                                w.WriteAttributeString("dir", this._dir.ToString());
                        }

                        if (this._onclick != null)
                        {
                                w.WriteAttributeString("onclick", this._onclick.ToString());
                        }

                        if (this._ondblclick != null)
                        {
                                w.WriteAttributeString("ondblclick", this._ondblclick.ToString());
                        }

                        if (this._onmousedown != null)
                        {
                                w.WriteAttributeString("onmousedown", this._onmousedown.ToString());
                        }

                        if (this._onmouseup != null)
                        {
                                w.WriteAttributeString("onmouseup", this._onmouseup.ToString());
                        }

                        if (this._onmouseover != null)
                        {
                                w.WriteAttributeString("onmouseover", this._onmouseover.ToString());
                        }

                        if (this._onmousemove != null)
                        {
                                w.WriteAttributeString("onmousemove", this._onmousemove.ToString());
                        }

                        if (this._onmouseout != null)
                        {
                                w.WriteAttributeString("onmouseout", this._onmouseout.ToString());
                        }

                        if (this._onkeypress != null)
                        {
                                w.WriteAttributeString("onkeypress", this._onkeypress.ToString());
                        }

                        if (this._onkeydown != null)
                        {
                                w.WriteAttributeString("onkeydown", this._onkeydown.ToString());
                        }

                        if (this._onkeyup != null)
                        {
                                w.WriteAttributeString("onkeyup", this._onkeyup.ToString());
                        }

                        if (this._align != null)
                        {
                                w.WriteAttributeString("align", this._align.ToString());
                        }

                        // UnknownAttributes and Decs write themselves; a null member is skipped
                        // with nothing written in its place.
                        if (this.UnknownAttributes != null)
                        {
                                this.UnknownAttributes.WriteTo(w);
                        }

                        if (this.Decs != null)
                        {
                                this.Decs.WriteTo(w);
                        }

                        // Children come from the inherited _BaseHtmlElementCollection field and
                        // follow both optional members, which is where ReadFrom looks for them.
                        MyUtils.WriteAllTo(this._BaseHtmlElementCollection, w);
                        
                        // Closes the element opened by the single WriteStartElement above.
                        w.WriteEndElement();
                }

                #endregion Write methods

                #region Equals and GetHashCode methods

                /// <summary>
                /// True when obj is a Caption or a subclass and all seventeen attribute fields
                /// match under MyUtils.CheckEqualObjects. Children, UnknownAttributes and Decs are
                /// not compared, so two captions with equal attributes but different content are
                /// equal. A null obj returns false before any cast, and the type test guards every
                /// (Caption) cast.
                /// </summary>
                public override bool Equals(object obj)
                {
                        return obj != null && typeof(Caption).IsAssignableFrom(obj.GetType())
                        && MyUtils.CheckEqualObjects(this._id, ((Caption)obj)._id)

                        && MyUtils.CheckEqualObjects(this._class, ((Caption)obj)._class)

                        && MyUtils.CheckEqualObjects(this._style, ((Caption)obj)._style)

                        && MyUtils.CheckEqualObjects(this._title, ((Caption)obj)._title)

                        && MyUtils.CheckEqualObjects(this._lang, ((Caption)obj)._lang)

                        && MyUtils.CheckEqualObjects(this._dir, ((Caption)obj)._dir)

                        && MyUtils.CheckEqualObjects(this._onclick, ((Caption)obj)._onclick)

                        && MyUtils.CheckEqualObjects(this._ondblclick, ((Caption)obj)._ondblclick)

                        && MyUtils.CheckEqualObjects(this._onmousedown, ((Caption)obj)._onmousedown)

                        && MyUtils.CheckEqualObjects(this._onmouseup, ((Caption)obj)._onmouseup)

                        && MyUtils.CheckEqualObjects(this._onmouseover, ((Caption)obj)._onmouseover)

                        && MyUtils.CheckEqualObjects(this._onmousemove, ((Caption)obj)._onmousemove)

                        && MyUtils.CheckEqualObjects(this._onmouseout, ((Caption)obj)._onmouseout)

                        && MyUtils.CheckEqualObjects(this._onkeypress, ((Caption)obj)._onkeypress)

                        && MyUtils.CheckEqualObjects(this._onkeydown, ((Caption)obj)._onkeydown)

                        && MyUtils.CheckEqualObjects(this._onkeyup, ((Caption)obj)._onkeyup)

                        && MyUtils.CheckEqualObjects(this._align, ((Caption)obj)._align);

                }

                /// <summary>
                /// Returns the base class hash and uses none of the fields that Equals compares.
                /// </summary>
                public override int GetHashCode()
                {
                        return base.GetHashCode();
                }

                #endregion Equals and GetHashCode methods
        }
}
