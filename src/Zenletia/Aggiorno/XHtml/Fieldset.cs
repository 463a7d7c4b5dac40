using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{	
	/// <summary>
	/// Specifies the fieldset element. Prototype data type: PridalinType
	/// </summary>
	public class Fieldset: BaseHtmlElement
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
		/// Tags inside a fieldset element.
		/// </summary>
		protected List<BaseHtmlElement> _BaseHtmlElementCollection;
		
		#endregion
		
		#region Constructors
		/// <summary>
		/// Creates an empty Fieldset element.
		/// </summary>
		public Fieldset()
		{
			// The child list starts empty rather than null, so ReadFrom, WriteTo and Equals can
			// run on a freshly created Fieldset without a null check on the collection.
			_BaseHtmlElementCollection = new List<BaseHtmlElement>();
		}

		/// <summary>
		/// Creates a Fieldset element initialized with the given values.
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
		/// <param name="_BaseHtmlElementCollection">Tags inside a fieldset element.</param>
		public Fieldset(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, IList<BaseHtmlElement> _BaseHtmlElementCollection)
		{
			// All sixteen attribute strings are stored as given, so null stays null and WriteTo
			// will then leave that attribute out of the output entirely.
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
			// The children are copied into a new List, so later adds or removes on the caller's
			// list do not change this element; a null argument makes the List constructor throw.
			this._BaseHtmlElementCollection = new List<BaseHtmlElement>(_BaseHtmlElementCollection);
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
		/// Tags inside a fieldset element.
		/// </summary>
		public virtual IList<BaseHtmlElement> BaseHtmlElement
		{
			get { return _BaseHtmlElementCollection; }
			// The setter casts to List, so assigning any IList that is not a List, such as an
			// array, throws an InvalidCastException; a List that is passed in is kept by
			// reference, not copied.
			set { _BaseHtmlElementCollection = (List<BaseHtmlElement>) value; }
		}

		#endregion
		
		/// <summary>
		/// Rebuilds a Fieldset from its XML form, the reverse of WriteTo: attributes first, then
		/// the optional unknownAttributes and decs children, then every remaining child as page
		/// content.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Fieldset node = new Fieldset();
			// The index i marks the first child node not yet consumed; each optional child that is
			// found moves it forward by one.
			int i = 0;
			// Every attribute is read by name, so a missing attribute ends up as whatever
			// GetAttributeValue returns for a null XmlAttribute, and the order of attributes in
			// the source does not matter.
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
			// unknownAttributes is recognised only as the very first child node, and only by local
			// name; if it appears anywhere else it is treated as ordinary content.
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes")
			{
				node.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}
			// decs is checked only at the current index, so it must come directly after
			// unknownAttributes, or first when that is absent. This matches the order in which
			// WriteTo emits them.
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs")
			{
				node.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}
			// Every child node from index i onward becomes content. For example, with
			// unknownAttributes and decs both present, i is 2 and the content starts at the third
			// child.
			node.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, i);
			return node;
		}
		
        /// <summary>
        /// Writes this XHTML DOM element using the specified XMLwriter.
        /// </summary>
        /// <param name="w">The XMLwriter that is used to write this element.</param>
        public override void WriteTo(XmlWriter w)
        {
            // Output always uses the fixed namespace urn:xhtml.ais, whatever namespace the
            // element was read from.
            w.WriteStartElement("fieldset", "urn:xhtml.ais");
            // A null field is skipped, while an empty string is still written as an empty
            // attribute, so null and empty survive a round trip as different values.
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
            // unknownAttributes and decs are written after all attributes and before the content,
            // in the same order that ReadFrom expects them.
            if (this.UnknownAttributes != null)
                this.UnknownAttributes.WriteTo(w);
            if (this.Decs != null)
                this.Decs.WriteTo(w);
            // The content is written last, so changing this order would make ReadFrom misread the
            // leading children.
            MyUtils.WriteAllTo(_BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }
        
        /// <summary>
        /// Compares with other instance of Fieldset.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A subclass instance is accepted as equal, but a Fieldset compared with a Legend, or
            // with any other type, is never equal.
            if (obj != null && typeof(Fieldset).IsAssignableFrom(obj.GetType()))
            {
				// Attributes and content are compared by value, but unknownAttributes and decs
				// take no part in equality.
				return MyUtils.CheckEqualObjects(_id, ((Fieldset)obj)._id)
					&& MyUtils.CheckEqualObjects(_class, ((Fieldset)obj)._class)
					&& MyUtils.CheckEqualObjects(_style, ((Fieldset)obj)._style)
					&& MyUtils.CheckEqualObjects(_title, ((Fieldset)obj)._title)
					&& MyUtils.CheckEqualObjects(_lang, ((Fieldset)obj)._lang)
					&& MyUtils.CheckEqualObjects(_dir, ((Fieldset)obj)._dir)
					&& MyUtils.CheckEqualObjects(_onclick, ((Fieldset)obj)._onclick)
					&& MyUtils.CheckEqualObjects(_ondblclick, ((Fieldset)obj)._ondblclick)
					&& MyUtils.CheckEqualObjects(_onmousedown, ((Fieldset)obj)._onmousedown)
					&& MyUtils.CheckEqualObjects(_onmouseup, ((Fieldset)obj)._onmouseup)
					&& MyUtils.CheckEqualObjects(_onmouseover, ((Fieldset)obj)._onmouseover)
					&& MyUtils.CheckEqualObjects(_onmousemove, ((Fieldset)obj)._onmousemove)
					&& MyUtils.CheckEqualObjects(_onmouseout, ((Fieldset)obj)._onmouseout)
					&& MyUtils.CheckEqualObjects(_onkeypress, ((Fieldset)obj)._onkeypress)
					&& MyUtils.CheckEqualObjects(_onkeydown, ((Fieldset)obj)._onkeydown)
					&& MyUtils.CheckEqualObjects(_onkeyup, ((Fieldset)obj)._onkeyup)
					&& MyUtils.ElementsEquals(_BaseHtmlElementCollection, ((Fieldset)obj)._BaseHtmlElementCollection)
				;
            }
            return false;
        }
        
        /// <summary>
        /// Calculates the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from the base class and uses none of the fields compared in Equals,
            // so objects that are equal by value may not share a hash code.
            return base.GetHashCode();
        }
    }
}
