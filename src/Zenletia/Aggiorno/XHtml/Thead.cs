/*
 * Models a thead element with twenty optional string attributes and a list of Tr rows. ReadFrom
 * fills a new node from an XmlElement. It reads attributes by name, then an optional leading
 * unknownAttributes child and an optional decs child, and reads the remaining child nodes as Tr.
 * WriteTo emits attributes, UnknownAttributes, Decs and rows in that order, and Equals compares
 * the attributes together with the row lists. Rows are stored in a List<Tr>, and the Tr setter
 * casts incoming lists to that type.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
        /// <summary>
        /// Unlike Caption, this derives from BaseHtmlElement and keeps its rows in its own
        /// _trCollection instead of an inherited child collection.
        /// </summary>
        public class Thead : BaseHtmlElement
        {

                #region Constructors

                /// <summary>
                /// Starts with an empty row list, so Tr is non-null on a fresh node and rows can be
                /// added through the getter; all attribute fields stay null.
                /// </summary>
                public Thead()
                {
                        this._trCollection = new List<Tr>();
                }

                /// <summary>
                /// The first seventeen parameters match Caption's constructor; char, charoff,
                /// valign and the rows follow. Null strings mean omitted attributes.
                /// </summary>
                public Thead(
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
                        System.String _align,
                        System.String _char,
                        System.String _charoff,
                        System.String _valign,
                        IList<Tr> _trCollection
                )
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
                        this._char = _char;
                        this._charoff = _charoff;
                        this._valign = _valign;
                        // Copies the rows into a new List<Tr>, so later changes to the caller's
                        // list do not reach this node; the Tr objects themselves are shared, not
                        // copied. A null _trCollection makes the List<Tr> constructor throw
                        // ArgumentNullException.
                        this._trCollection = new List<Tr>(_trCollection);
                }

                #endregion Constructors

                #region Properties

                /// <summary>
                /// As with every string field here, null means the attribute is left out on write,
                /// while an empty string is written.
                /// </summary>
                protected System.String _id;

                public virtual System.String Id {
                        get { return this._id; }
                        set { this._id = value; }
                }

                protected System.String _class;

                public virtual System.String Class {
                        get { return this._class; }
                        set { this._class = value; }
                }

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

                protected System.String _align;

                public virtual System.String Align {
                        get { return this._align; }
                        set { this._align = value; }
                }

                /// <summary>
                /// Unlike Caption, Thead carries _char, _charoff and _valign; ReadFrom, WriteTo and
                /// Equals all handle them after _align in this order.
                /// </summary>
                protected System.String _char;

                public virtual System.String Char {
                        get { return this._char; }
                        set { this._char = value; }
                }

                protected System.String _charoff;

                public virtual System.String Charoff {
                        get { return this._charoff; }
                        set { this._charoff = value; }
                }

                protected System.String _valign;

                public virtual System.String Valign {
                        get { return this._valign; }
                        set { this._valign = value; }
                }

                /// <summary>
                /// Typed as List&lt;Tr&gt; rather than IList&lt;Tr&gt;, which is why the Tr setter
                /// has to cast.
                /// </summary>
                protected List<Tr> _trCollection;

                /// <summary>
                /// The getter returns the live list, so edits through it change the node directly.
                /// The setter casts to List&lt;Tr&gt;: an array or any other IList&lt;Tr&gt;
                /// implementation throws InvalidCastException, and null is stored as null.
                /// </summary>
                public virtual IList<Tr> Tr {
                        get { return this._trCollection; }
                        set { this._trCollection = (List<Tr>)value; }
                }

                #endregion Properties

                #region Read methods

                /// <summary>
                /// Reads the same way as Caption.ReadFrom: attributes by name, optional children by
                /// position, then the rest as rows. The node is returned as AbstractSyntaxNode, so
                /// callers cast it back to Thead.
                /// </summary>
                public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
                {
                        Thead node = new Thead();
                        // Counts the leading optional children consumed; it is 0, 1 or 2 by the
                        // time the rows are read.
                        int currentReadingIndex = 0;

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
                        // Each of these reads a separate attribute, so their order has no effect
                        // on the resulting node.
                        node.Char = MyUtils.GetAttributeValue(element.Attributes["char"]);
                        node.Charoff = MyUtils.GetAttributeValue(element.Attributes["charoff"]);
                        node.Valign = MyUtils.GetAttributeValue(element.Attributes["valign"]);

                        // Because only position 0 is tested, unknownAttributes is honoured only as
                        // the first child; the bounds test keeps an empty thead from indexing
                        // ChildNodes.
                        if (currentReadingIndex < element.ChildNodes.Count
                                && element.ChildNodes[currentReadingIndex].LocalName == "unknownAttributes"
                        ) {
                                node.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[currentReadingIndex]);
                                // Advancing here makes the decs check look at the next child
                                // instead of the one just consumed.
                                ++currentReadingIndex;
                        }

                        // decs is recognised at index 0 or 1, depending on whether
                        // unknownAttributes was found. With children [unknownAttributes, tr,
                        // decs], index 1 holds tr, so decs is not taken here. It stays among the
                        // remaining nodes passed on below.
                        if (currentReadingIndex < element.ChildNodes.Count
                                && element.ChildNodes[currentReadingIndex].LocalName == "decs"
                        ) {
                                node.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[currentReadingIndex]);
                                ++currentReadingIndex;
                        }

                        // Remaining child nodes are read as Tr starting at currentReadingIndex.
                        // The result replaces the constructor's empty list and passes through the
                        // Tr setter's cast, so at runtime it must be a List<Tr> or null.
                        node.Tr = MyUtils.ReadManyFromChilds<Tr>(element, currentReadingIndex);

                        return node;
                }

                #endregion Read methods

                #region Write methods

                /// <summary>
                /// Follows Caption.WriteTo's order, but uses the element name thead and writes the
                /// rows last from _trCollection.
                /// </summary>
                public override void WriteTo(XmlWriter w)
                {
                        w.WriteStartElement("thead", "urn:xhtml.ais");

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

                        // char, charoff and valign follow align, the same order ReadFrom and
                        // Equals use.
                        if (this._char != null)
                        {
                                w.WriteAttributeString("char", this._char.ToString());
                        }

                        if (this._charoff != null)
                        {
                                w.WriteAttributeString("charoff", this._charoff.ToString());
                        }

                        if (this._valign != null)
                        {
                                w.WriteAttributeString("valign", this._valign.ToString());
                        }

                        // Both optional members go after every attribute, since XmlWriter accepts
                        // attributes only before child content. They also go before the rows, so
                        // ReadFrom's positional checks meet them first.
                        if (this.UnknownAttributes != null)
                        {
                                this.UnknownAttributes.WriteTo(w);
                        }

                        if (this.Decs != null)
                        {
                                this.Decs.WriteTo(w);
                        }

                        // Rows are written from the field, bypassing the virtual Tr getter, in
                        // list order.
                        MyUtils.WriteAllTo(this._trCollection, w);
                        
                        w.WriteEndElement();
                }

                #endregion Write methods

                #region Equals and GetHashCode methods

                /// <summary>
                /// True when obj is a Thead or subclass, all twenty attribute fields match under
                /// CheckEqualObjects, and MyUtils.ElementsEquals accepts the two row lists. Unlike
                /// Caption.Equals, the children take part, though UnknownAttributes and Decs still
                /// do not. The &amp;&amp; chain stops at the first mismatch, so rows are compared
                /// only when every attribute already matches.
                /// </summary>
                public override bool Equals(object obj)
                {
                        return obj != null && typeof(Thead).IsAssignableFrom(obj.GetType())
                        && MyUtils.CheckEqualObjects(this._id, ((Thead)obj)._id)

                        && MyUtils.CheckEqualObjects(this._class, ((Thead)obj)._class)

                        && MyUtils.CheckEqualObjects(this._style, ((Thead)obj)._style)

                        && MyUtils.CheckEqualObjects(this._title, ((Thead)obj)._title)

                        && MyUtils.CheckEqualObjects(this._lang, ((Thead)obj)._lang)

                        && MyUtils.CheckEqualObjects(this._dir, ((Thead)obj)._dir)

                        && MyUtils.CheckEqualObjects(this._onclick, ((Thead)obj)._onclick)

                        && MyUtils.CheckEqualObjects(this._ondblclick, ((Thead)obj)._ondblclick)

                        && MyUtils.CheckEqualObjects(this._onmousedown, ((Thead)obj)._onmousedown)

                        && MyUtils.CheckEqualObjects(this._onmouseup, ((Thead)obj)._onmouseup)

                        && MyUtils.CheckEqualObjects(this._onmouseover, ((Thead)obj)._onmouseover)

                        && MyUtils.CheckEqualObjects(this._onmousemove, ((Thead)obj)._onmousemove)

                        && MyUtils.CheckEqualObjects(this._onmouseout, ((Thead)obj)._onmouseout)

                        && MyUtils.CheckEqualObjects(this._onkeypress, ((Thead)obj)._onkeypress)

                        && MyUtils.CheckEqualObjects(this._onkeydown, ((Thead)obj)._onkeydown)

                        && MyUtils.CheckEqualObjects(this._onkeyup, ((Thead)obj)._onkeyup)

                        && MyUtils.CheckEqualObjects(this._align, ((Thead)obj)._align)

                        && MyUtils.CheckEqualObjects(this._char, ((Thead)obj)._char)

                        && MyUtils.CheckEqualObjects(this._charoff, ((Thead)obj)._charoff)

                        && MyUtils.CheckEqualObjects(this._valign, ((Thead)obj)._valign)

                        && MyUtils.ElementsEquals(this._trCollection, ((Thead)obj)._trCollection);

                }

                /// <summary>
                /// Returns the base class hash; neither the attributes nor the rows feed into it.
                /// </summary>
                public override int GetHashCode()
                {
                        return base.GetHashCode();
                }

                #endregion Equals and GetHashCode methods
        }
}
