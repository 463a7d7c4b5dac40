/*
 * Represents an XHTML table cell as a syntax tree node and converts it to and from an XML form in
 * the urn:xhtml.ais namespace. ReadFrom copies thirty attributes from an XmlElement into string
 * fields, then takes optional unknownAttributes and decs children by position and reads the rest
 * as content. WriteTo emits the same attributes, then those two children, then the content, so its
 * output has the layout ReadFrom expects. Equals compares the attribute fields only. ReadCodeReg
 * fills a registry in MyUtils that pairs element names in that namespace with reader delegates,
 * Td's among them.
 */
using System;
using System.Xml;
using System.Collections.Generic;//For List class

using Zenletia.Aggiorno;

namespace Zenletia.Aggiorno.XHtml
{
  /// TABLE CELL
public class Td : Flow {
	/// <summary>
	/// Each attribute is kept as a raw string, with null meaning absent: WriteTo skips null fields,
	/// while an empty string is still written out as an empty attribute.
	/// </summary>
	protected string _id;
	public virtual string Id {
		get { return _id; }
		set { _id = value; }
	}
	protected string _class;
	public virtual string Class {
		get { return _class; }
		set { _class = value; }
	}
	protected string _style;
	public virtual string Style {
		get { return _style; }
		set { _style = value; }
	}
	protected string _title;
	public virtual string Title {
		get { return _title; }
		set { _title = value; }
	}
	protected string _lang;
	public virtual string Lang {
		get { return _lang; }
		set { _lang = value; }
	}
	protected string _dir;
	public virtual string Dir {
		get { return _dir; }
		set { _dir = value; }
	}
	protected string _onclick;
	public virtual string Onclick {
		get { return _onclick; }
		set { _onclick = value; }
	}
	protected string _ondblclick;
	public virtual string Ondblclick {
		get { return _ondblclick; }
		set { _ondblclick = value; }
	}
	protected string _onmousedown;
	public virtual string Onmousedown {
		get { return _onmousedown; }
		set { _onmousedown = value; }
	}
	protected string _onmouseup;
	public virtual string Onmouseup {
		get { return _onmouseup; }
		set { _onmouseup = value; }
	}
	protected string _onmouseover;
	public virtual string Onmouseover {
		get { return _onmouseover; }
		set { _onmouseover = value; }
	}
	protected string _onmousemove;
	public virtual string Onmousemove {
		get { return _onmousemove; }
		set { _onmousemove = value; }
	}
	protected string _onmouseout;
	public virtual string Onmouseout {
		get { return _onmouseout; }
		set { _onmouseout = value; }
	}
	protected string _onkeypress;
	public virtual string Onkeypress {
		get { return _onkeypress; }
		set { _onkeypress = value; }
	}
	protected string _onkeydown;
	public virtual string Onkeydown {
		get { return _onkeydown; }
		set { _onkeydown = value; }
	}
	protected string _onkeyup;
	public virtual string Onkeyup {
		get { return _onkeyup; }
		set { _onkeyup = value; }
	}
	protected string _abbr;
	public virtual string Abbr {
		get { return _abbr; }
		set { _abbr = value; }
	}
	protected string _axis;
	public virtual string Axis {
		get { return _axis; }
		set { _axis = value; }
	}
	protected string _headers;
	public virtual string Headers {
		get { return _headers; }
		set { _headers = value; }
	}
	protected string _scope;
	public virtual string Scope {
		get { return _scope; }
		set { _scope = value; }
	}
	/// <summary>
	/// Span counts stay as text and are never parsed here, so a value such as "2" or even "abc"
	/// passes through reading, writing and comparison unchanged; this class makes no range or
	/// number check.
	/// </summary>
	protected string _rowspan;
	public virtual string Rowspan {
		get { return _rowspan; }
		set { _rowspan = value; }
	}
	protected string _colspan;
	public virtual string Colspan {
		get { return _colspan; }
		set { _colspan = value; }
	}
	protected string _align;
	public virtual string Align {
		get { return _align; }
		set { _align = value; }
	}
	protected string _char;
	public virtual string Char {
		get { return _char; }
		set { _char = value; }
	}
	protected string _charoff;
	public virtual string Charoff {
		get { return _charoff; }
		set { _charoff = value; }
	}
	protected string _valign;
	public virtual string Valign {
		get { return _valign; }
		set { _valign = value; }
	}
	/// <summary>
	/// Nowrap is a string like the rest, not a flag, so only a non-null value marks it as present.
	/// </summary>
	protected string _nowrap;
	public virtual string Nowrap {
		get { return _nowrap; }
		set { _nowrap = value; }
	}
	protected string _bgcolor;
	public virtual string Bgcolor {
		get { return _bgcolor; }
		set { _bgcolor = value; }
	}
	protected string _width;
	public virtual string Width {
		get { return _width; }
		set { _width = value; }
	}
	protected string _height;
	public virtual string Height {
		get { return _height; }
		set { _height = value; }
	}
	/// <summary>
	/// Leaves all thirty attribute fields null, so writing such a cell right away emits none of
	/// them.
	/// </summary>
	public Td() {}
	/// <summary>
	/// Takes all thirty values positionally, in field declaration order; because every parameter is
	/// a string, swapping two arguments still compiles and stores each value under the wrong
	/// attribute. Parameters shadow the fields, hence the this. prefix on each assignment.
	/// </summary>
	public Td(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _abbr, string _axis, string _headers, string _scope, string _rowspan, string _colspan, string _align, string _char, string _charoff, string _valign, string _nowrap, string _bgcolor, string _width, string _height) {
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
		this._abbr = _abbr;
		this._axis = _axis;
		this._headers = _headers;
		this._scope = _scope;
		this._rowspan = _rowspan;
		this._colspan = _colspan;
		this._align = _align;
		this._char = _char;
		this._charoff = _charoff;
		this._valign = _valign;
		this._nowrap = _nowrap;
		this._bgcolor = _bgcolor;
		this._width = _width;
		this._height = _height;
	}

	/// <summary>
	/// Reads a element from an XML tree
	/// </summary>
	public static new AbstractSyntaxNode ReadFrom(XmlElement element) {
		// The new modifier hides any inherited static ReadFrom; static members are not virtual, so
		// a call written against the base type does not reach this method, only the Td.ReadFrom
		// delegate registered for td in ReadCodeReg.
		Td result = new Td();
		// start indexes element.ChildNodes and moves past each optional leading child that is
		// recognised; for children [unknownAttributes, decs, p] it ends at 2, for [decs, p] at 1,
		// and for [p] it stays 0.
		int start = 0;
		// XmlAttributeCollection's name indexer yields null for a missing attribute, and XML names
		// are case-sensitive, so an attribute spelled ID is not taken as id.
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
		result.Abbr = MyUtils.GetAttributeValue(element.Attributes["abbr"]);
		result.Axis = MyUtils.GetAttributeValue(element.Attributes["axis"]);
		result.Headers = MyUtils.GetAttributeValue(element.Attributes["headers"]);
		result.Scope = MyUtils.GetAttributeValue(element.Attributes["scope"]);
		result.Rowspan = MyUtils.GetAttributeValue(element.Attributes["rowspan"]);
		result.Colspan = MyUtils.GetAttributeValue(element.Attributes["colspan"]);
		result.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);
		result.Char = MyUtils.GetAttributeValue(element.Attributes["char"]);
		result.Charoff = MyUtils.GetAttributeValue(element.Attributes["charoff"]);
		result.Valign = MyUtils.GetAttributeValue(element.Attributes["valign"]);
		result.Nowrap = MyUtils.GetAttributeValue(element.Attributes["nowrap"]);
		result.Bgcolor = MyUtils.GetAttributeValue(element.Attributes["bgcolor"]);
		result.Width = MyUtils.GetAttributeValue(element.Attributes["width"]);
		result.Height = MyUtils.GetAttributeValue(element.Attributes["height"]);
		// Checks are positional and use the local name only, ignoring namespace: unknownAttributes
		// counts only as the first child, so in [decs, unknownAttributes] it falls through to
		// content. The count test keeps an element with no children from reaching
		// ChildNodes[start], which would be null there.
		if(start<element.ChildNodes.Count && element.ChildNodes[start].LocalName == "unknownAttributes") {
			// The cast throws InvalidCastException if the reader chosen for this node returns
			// anything other than UnknownAttributes; start then steps past the consumed child.
			result.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[start]);
			start++;
		}
		// decs is looked for at index 0 when no unknownAttributes child was taken, otherwise at
		// index 1.
		if(start<element.ChildNodes.Count && element.ChildNodes[start].LocalName == "decs") {
			result.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[start]);
			start++;
		}
		// All children from start onward become the cell's content; when none remain, start equals
		// the count.
		result.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, start);
		// Returned as AbstractSyntaxNode so the method fits the MyUtils.ReadFromDelegate it is
		// wrapped in during registration.
		return result;
	}

	/// <summary>
	/// Writes this node into an xml file
	/// </summary>
	public override void WriteTo(XmlWriter w) {
		// Uses the same namespace and local name, urn:xhtml.ais and td, that ReadCodeReg registers
		// for Td.ReadFrom, so written cells can be looked up again on reading.
		w.WriteStartElement("td", "urn:xhtml.ais");
		// XmlWriter accepts attributes only before any child content, so every attribute write
		// must precede the child writes below; ToString on a string returns the same string.
		if(_id != null) w.WriteAttributeString("id", _id.ToString() );
		if(_class != null) w.WriteAttributeString("class", _class.ToString() );
		if(_style != null) w.WriteAttributeString("style", _style.ToString() );
		if(_title != null) w.WriteAttributeString("title", _title.ToString() );
		if(_lang != null) w.WriteAttributeString("lang", _lang.ToString() );
		if(_dir != null) w.WriteAttributeString("dir", _dir.ToString() );
		if(_onclick != null) w.WriteAttributeString("onclick", _onclick.ToString() );
		if(_ondblclick != null) w.WriteAttributeString("ondblclick", _ondblclick.ToString() );
		if(_onmousedown != null) w.WriteAttributeString("onmousedown", _onmousedown.ToString() );
		if(_onmouseup != null) w.WriteAttributeString("onmouseup", _onmouseup.ToString() );
		if(_onmouseover != null) w.WriteAttributeString("onmouseover", _onmouseover.ToString() );
		if(_onmousemove != null) w.WriteAttributeString("onmousemove", _onmousemove.ToString() );
		if(_onmouseout != null) w.WriteAttributeString("onmouseout", _onmouseout.ToString() );
		if(_onkeypress != null) w.WriteAttributeString("onkeypress", _onkeypress.ToString() );
		if(_onkeydown != null) w.WriteAttributeString("onkeydown", _onkeydown.ToString() );
		if(_onkeyup != null) w.WriteAttributeString("onkeyup", _onkeyup.ToString() );
		if(_abbr != null) w.WriteAttributeString("abbr", _abbr.ToString() );
		if(_axis != null) w.WriteAttributeString("axis", _axis.ToString() );
		if(_headers != null) w.WriteAttributeString("headers", _headers.ToString() );
		if(_scope != null) w.WriteAttributeString("scope", _scope.ToString() );
		if(_rowspan != null) w.WriteAttributeString("rowspan", _rowspan.ToString() );
		if(_colspan != null) w.WriteAttributeString("colspan", _colspan.ToString() );
		if(_align != null) w.WriteAttributeString("align", _align.ToString() );
		if(_char != null) w.WriteAttributeString("char", _char.ToString() );
		if(_charoff != null) w.WriteAttributeString("charoff", _charoff.ToString() );
		if(_valign != null) w.WriteAttributeString("valign", _valign.ToString() );
		if(_nowrap != null) w.WriteAttributeString("nowrap", _nowrap.ToString() );
		if(_bgcolor != null) w.WriteAttributeString("bgcolor", _bgcolor.ToString() );
		if(_width != null) w.WriteAttributeString("width", _width.ToString() );
		if(_height != null) w.WriteAttributeString("height", _height.ToString() );
		// Written before decs and the content, matching ReadFrom, which looks for
		// unknownAttributes only at position 0 and decs right after it; in any other order they
		// would be read back as content.
		if(this.UnknownAttributes != null) this.UnknownAttributes.WriteTo(w);
		if(this.Decs != null) this.Decs.WriteTo(w);
		// Content elements come last, after the two optional children, in the order ReadFrom
		// consumes them.
		MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
		// Closes the td element opened at the start, after its attributes and children.
		w.WriteEndElement();
	}

	/// <summary>
	/// Checks whether another object is equal to this one
	/// </summary>
	public override bool Equals(object obj) {
		// True only for a non-null Td or subclass instance whose thirty attribute fields all match
		// pairwise through CheckEqualObjects, stopping at the first difference; UnknownAttributes,
		// Decs and the content are not compared, so cells with equal attributes but different text
		// are equal.
		return obj != null && typeof(Td).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_id, ((Td) obj)._id) && MyUtils.CheckEqualObjects(_class, ((Td) obj)._class) && MyUtils.CheckEqualObjects(_style, ((Td) obj)._style) && MyUtils.CheckEqualObjects(_title, ((Td) obj)._title) && MyUtils.CheckEqualObjects(_lang, ((Td) obj)._lang) && MyUtils.CheckEqualObjects(_dir, ((Td) obj)._dir) && MyUtils.CheckEqualObjects(_onclick, ((Td) obj)._onclick) && MyUtils.CheckEqualObjects(_ondblclick, ((Td) obj)._ondblclick) && MyUtils.CheckEqualObjects(_onmousedown, ((Td) obj)._onmousedown) && MyUtils.CheckEqualObjects(_onmouseup, ((Td) obj)._onmouseup) && MyUtils.CheckEqualObjects(_onmouseover, ((Td) obj)._onmouseover) && MyUtils.CheckEqualObjects(_onmousemove, ((Td) obj)._onmousemove) && MyUtils.CheckEqualObjects(_onmouseout, ((Td) obj)._onmouseout) && MyUtils.CheckEqualObjects(_onkeypress, ((Td) obj)._onkeypress) && MyUtils.CheckEqualObjects(_onkeydown, ((Td) obj)._onkeydown) && MyUtils.CheckEqualObjects(_onkeyup, ((Td) obj)._onkeyup) && MyUtils.CheckEqualObjects(_abbr, ((Td) obj)._abbr) && MyUtils.CheckEqualObjects(_axis, ((Td) obj)._axis) && MyUtils.CheckEqualObjects(_headers, ((Td) obj)._headers) && MyUtils.CheckEqualObjects(_scope, ((Td) obj)._scope) && MyUtils.CheckEqualObjects(_rowspan, ((Td) obj)._rowspan) && MyUtils.CheckEqualObjects(_colspan, ((Td) obj)._colspan) && MyUtils.CheckEqualObjects(_align, ((Td) obj)._align) && MyUtils.CheckEqualObjects(_char, ((Td) obj)._char) && MyUtils.CheckEqualObjects(_charoff, ((Td) obj)._charoff) && MyUtils.CheckEqualObjects(_valign, ((Td) obj)._valign) && MyUtils.CheckEqualObjects(_nowrap, ((Td) obj)._nowrap) && MyUtils.CheckEqualObjects(_bgcolor, ((Td) obj)._bgcolor) && MyUtils.CheckEqualObjects(_width, ((Td) obj)._width) && MyUtils.CheckEqualObjects(_height, ((Td) obj)._height);
	}

	/// <summary>
	/// Uses base class implementation for hash code
	/// </summary>
	public override int GetHashCode() {
		return base.GetHashCode();
	}

}

  /// <summary>
  /// Each Register call pairs the urn:xhtml.ais namespace and a local element name with the
  /// ReadFrom of the class that parses it; run it before reading stored trees so those lookups have
  /// entries.
  /// </summary>
  public static class ReadCodeReg {
    /// <summary>
    /// This static method register all functions for reading AST elements from an XML
    /// </summary>
    public static void RegisterElements() {
      // Keys are matched as written, and XML names are case-sensitive: helper nodes such as
      // PositionDecoration, Comment and Spaces use capitalised keys, and a key differing in case
      // from the name a WriteTo emits would not match.
      MyUtils.Register("urn:xhtml.ais", "PositionDecoration", new MyUtils.ReadFromDelegate(PositionDecoration.ReadFrom));
      // unknownAttributes and decs are the same names Td.ReadFrom looks for among a cell's leading
      // children.
      MyUtils.Register("urn:xhtml.ais", "unknownAttribute", new MyUtils.ReadFromDelegate(UnknownAttribute.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "unknownAttributes", new MyUtils.ReadFromDelegate(UnknownAttributes.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "dec", new MyUtils.ReadFromDelegate(Dec.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "decs", new MyUtils.ReadFromDelegate(Decs.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "Comment", new MyUtils.ReadFromDelegate(Comment.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "Spaces", new MyUtils.ReadFromDelegate(Spaces.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "LiteralTextNode", new MyUtils.ReadFromDelegate(LiteralTextNode.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "UnknownTag", new MyUtils.ReadFromDelegate(UnknownTag.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "doctype", new MyUtils.ReadFromDelegate(Doctype.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "html", new MyUtils.ReadFromDelegate(Html.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "head", new MyUtils.ReadFromDelegate(Head.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "title", new MyUtils.ReadFromDelegate(Title.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "base", new MyUtils.ReadFromDelegate(Base.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "meta", new MyUtils.ReadFromDelegate(Meta.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "link", new MyUtils.ReadFromDelegate(Link.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "style", new MyUtils.ReadFromDelegate(Style.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "script", new MyUtils.ReadFromDelegate(Script.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "noscript", new MyUtils.ReadFromDelegate(Noscript.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "iframe", new MyUtils.ReadFromDelegate(Iframe.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "noframes", new MyUtils.ReadFromDelegate(Noframes.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "body", new MyUtils.ReadFromDelegate(Body.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "div", new MyUtils.ReadFromDelegate(Div.ReadFrom));
      // Class names need not mirror tags: p maps to Paragraph, h3 to Heading3Element and q to
      // InlineQuotation; the XML carries the key, not the class name.
      MyUtils.Register("urn:xhtml.ais", "p", new MyUtils.ReadFromDelegate(Paragraph.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "h1", new MyUtils.ReadFromDelegate(Heading1.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "h2", new MyUtils.ReadFromDelegate(Heading2.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "h3", new MyUtils.ReadFromDelegate(Heading3Element.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "h4", new MyUtils.ReadFromDelegate(Heading4Element.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "h5", new MyUtils.ReadFromDelegate(Heading5Element.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "h6", new MyUtils.ReadFromDelegate(Heading6Element.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "ul", new MyUtils.ReadFromDelegate(UnorderedList.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "ol", new MyUtils.ReadFromDelegate(OrderedList.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "menu", new MyUtils.ReadFromDelegate(Menu.ReadFrom));
      // dir here is the element name for Dir; Td's dir attribute is read through the element's
      // attribute collection and never through this registry.
      MyUtils.Register("urn:xhtml.ais", "dir", new MyUtils.ReadFromDelegate(Dir.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "li", new MyUtils.ReadFromDelegate(ListItem.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "dl", new MyUtils.ReadFromDelegate(DefinitionList.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "dt", new MyUtils.ReadFromDelegate(DefinitionTerm.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "dd", new MyUtils.ReadFromDelegate(DefinitionDescription.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "address", new MyUtils.ReadFromDelegate(Address.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "hr", new MyUtils.ReadFromDelegate(Hr.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "pre", new MyUtils.ReadFromDelegate(Pre.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "blockquote", new MyUtils.ReadFromDelegate(Blockquote.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "center", new MyUtils.ReadFromDelegate(Center.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "ins", new MyUtils.ReadFromDelegate(Ins.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "del", new MyUtils.ReadFromDelegate(Del.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "a", new MyUtils.ReadFromDelegate(AnchorElement.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "span", new MyUtils.ReadFromDelegate(Span.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "bdo", new MyUtils.ReadFromDelegate(Bdo.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "br", new MyUtils.ReadFromDelegate(Br.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "kbd", new MyUtils.ReadFromDelegate(Kbd.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "var", new MyUtils.ReadFromDelegate(Var.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "cite", new MyUtils.ReadFromDelegate(Cite.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "abbr", new MyUtils.ReadFromDelegate(Abbr.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "acronym", new MyUtils.ReadFromDelegate(Acronym.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "q", new MyUtils.ReadFromDelegate(InlineQuotation.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "sub", new MyUtils.ReadFromDelegate(Sub.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "sup", new MyUtils.ReadFromDelegate(Superscript.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "tt", new MyUtils.ReadFromDelegate(Teletype.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "i", new MyUtils.ReadFromDelegate(Italic.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "b", new MyUtils.ReadFromDelegate(BoldElement.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "big", new MyUtils.ReadFromDelegate(Big.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "small", new MyUtils.ReadFromDelegate(Small.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "u", new MyUtils.ReadFromDelegate(UnderlineElement.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "s", new MyUtils.ReadFromDelegate(StrikethroughElement.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "strike", new MyUtils.ReadFromDelegate(Strike.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "code", new MyUtils.ReadFromDelegate(Code.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "em", new MyUtils.ReadFromDelegate(Em.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "strong", new MyUtils.ReadFromDelegate(Strong.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "dfn", new MyUtils.ReadFromDelegate(Dfn.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "samp", new MyUtils.ReadFromDelegate(Samp.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "basefont", new MyUtils.ReadFromDelegate(Basefont.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "font", new MyUtils.ReadFromDelegate(Font.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "object", new MyUtils.ReadFromDelegate(ObjectElement.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "param", new MyUtils.ReadFromDelegate(Param.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "applet", new MyUtils.ReadFromDelegate(Applet.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "img", new MyUtils.ReadFromDelegate(Img.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "map", new MyUtils.ReadFromDelegate(Map.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "area", new MyUtils.ReadFromDelegate(Area.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "form", new MyUtils.ReadFromDelegate(Form.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "label", new MyUtils.ReadFromDelegate(Label.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "input", new MyUtils.ReadFromDelegate(Input.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "select", new MyUtils.ReadFromDelegate(Select.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "optgroup", new MyUtils.ReadFromDelegate(Optgroup.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "option", new MyUtils.ReadFromDelegate(Option.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "textarea", new MyUtils.ReadFromDelegate(Textarea.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "fieldset", new MyUtils.ReadFromDelegate(Fieldset.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "legend", new MyUtils.ReadFromDelegate(Legend.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "button", new MyUtils.ReadFromDelegate(Button.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "isindex", new MyUtils.ReadFromDelegate(Isindex.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "table", new MyUtils.ReadFromDelegate(Table.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "caption", new MyUtils.ReadFromDelegate(Caption.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "thead", new MyUtils.ReadFromDelegate(Thead.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "tfoot", new MyUtils.ReadFromDelegate(Tfoot.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "tbody", new MyUtils.ReadFromDelegate(Tbody.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "colgroup", new MyUtils.ReadFromDelegate(Colgroup.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "col", new MyUtils.ReadFromDelegate(Col.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "tr", new MyUtils.ReadFromDelegate(Tr.ReadFrom));
      MyUtils.Register("urn:xhtml.ais", "th", new MyUtils.ReadFromDelegate(Th.ReadFrom));
      // The td key points at Td.ReadFrom, the counterpart of the td element that Td.WriteTo
      // writes.
      MyUtils.Register("urn:xhtml.ais", "td", new MyUtils.ReadFromDelegate(Td.ReadFrom));
    }
  }
}
