/*
 * Models an XHTML input element as a syntax-tree node that keeps 35 attributes as raw strings,
 * with null meaning the attribute is absent. ReadFrom builds a node from an XmlElement in two
 * steps: it looks up each attribute by name, then it takes an optional unknownAttributes child
 * followed by an optional decs child, matched by position. WriteTo emits the same shape under the
 * urn:xhtml.ais namespace: attributes first, then those two children in the same order. No other
 * child elements are read or written. Equals and GetHashCode use only the attribute strings.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Derives from BaseHtmlElement. UnknownAttributes and Decs are not declared here, so they come
	/// through the base class chain.
	/// </summary>
	public class Input:BaseHtmlElement
	{
		/// <summary>
		/// Each field holds an attribute's text exactly as read, even for number-like or flag-like
		/// attributes such as tabindex, size or checked, which are never parsed. Null means absent,
		/// and WriteTo then leaves the attribute out.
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
		protected string _accesskey;
		protected string _tabindex;
		protected string _onfocus;
		protected string _onblur;
		protected string _type;
		protected string _name;
		protected string _value;
		protected string _checked;
		protected string _disabled;
		protected string _readonly;
		protected string _size;
		protected string _maxlength;
		protected string _src;
		protected string _alt;
		protected string _usemap;
		protected string _onselect;
		protected string _onchange;
		protected string _accept;
		protected string _align;
		
		/// <summary>
		/// Leaves every field null, which is the state ReadFrom starts from before it fills in the
		/// attributes it finds. An Input written in this state has no attributes at all.
		/// </summary>
		public Input()
		{
		}
		
		/// <summary>
		/// Takes one argument per attribute, in field declaration order. All 35 parameters are
		/// strings, so the compiler cannot catch two swapped values. When an attribute is added,
		/// its position here must match the field list.
		/// </summary>
		public Input(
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
			string _accesskey,
			string _tabindex,
			string _onfocus,
			string _onblur,
			string _type,
			string _name,
			string _value,
			string _checked,
			string _disabled,
			string _readonly,
			string _size,
			string _maxlength,
			string _src,
			string _alt,
			string _usemap,
			string _onselect,
			string _onchange,
			string _accept,
			string _align)
		{
			// The parameters have the same names as the fields and shadow them. The this. prefix
			// is what sends each value to the field; without it, each parameter would be assigned
			// to itself.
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
			this._tabindex = _tabindex;
			this._onfocus = _onfocus;
			this._onblur = _onblur;
			this._type = _type;
			this._name = _name;
			this._value = _value;
			this._checked = _checked;
			this._disabled = _disabled;
			this._readonly = _readonly;
			this._size = _size;
			this._maxlength = _maxlength;
			this._src = _src;
			this._alt = _alt;
			this._usemap = _usemap;
			this._onselect = _onselect;
			this._onchange = _onchange;
			this._accept = _accept;
			this._align = _align;
		}
		
		/// <summary>
		/// These properties store and return values unchanged and do no validation. They are
		/// virtual, but WriteTo, Equals and GetHashCode read the backing fields directly, so a
		/// subclass override of a getter does not change what is written or compared.
		/// </summary>
		public virtual string Id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		public virtual string Class
		{
			get
			{
				return this._class;
			}
			set
			{
				this._class = value;
			}
		}

		public virtual string Style
		{
			get
			{
				return this._style;
			}
			set
			{
				this._style = value;
			}
		}

		public virtual string Title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
			}
		}

		public virtual string Lang
		{
			get
			{
				return this._lang;
			}
			set
			{
				this._lang = value;
			}
		}

		public virtual string Dir
		{
			get
			{
				return this._dir;
			}
			set
			{
				this._dir = value;
			}
		}

		public virtual string Onclick
		{
			get
			{
				return this._onclick;
			}
			set
			{
				this._onclick = value;
			}
		}

		public virtual string Ondblclick
		{
			get
			{
				return this._ondblclick;
			}
			set
			{
				this._ondblclick = value;
			}
		}

		public virtual string Onmousedown
		{
			get
			{
				return this._onmousedown;
			}
			set
			{
				this._onmousedown = value;
			}
		}

		public virtual string Onmouseup
		{
			get
			{
				return this._onmouseup;
			}
			set
			{
				this._onmouseup = value;
			}
		}

		public virtual string Onmouseover
		{
			get
			{
				return this._onmouseover;
			}
			set
			{
				this._onmouseover = value;
			}
		}

		public virtual string Onmousemove
		{
			get
			{
				return this._onmousemove;
			}
			set
			{
				this._onmousemove = value;
			}
		}

		public virtual string Onmouseout
		{
			get
			{
				return this._onmouseout;
			}
			set
			{
				this._onmouseout = value;
			}
		}

		public virtual string Onkeypress
		{
			get
			{
				return this._onkeypress;
			}
			set
			{
				this._onkeypress = value;
			}
		}

		public virtual string Onkeydown
		{
			get
			{
				return this._onkeydown;
			}
			set
			{
				this._onkeydown = value;
			}
		}

		public virtual string Onkeyup
		{
			get
			{
				return this._onkeyup;
			}
			set
			{
				this._onkeyup = value;
			}
		}

		public virtual string Accesskey
		{
			get
			{
				return this._accesskey;
			}
			set
			{
				this._accesskey = value;
			}
		}

		public virtual string Tabindex
		{
			get
			{
				return this._tabindex;
			}
			set
			{
				this._tabindex = value;
			}
		}

		public virtual string Onfocus
		{
			get
			{
				return this._onfocus;
			}
			set
			{
				this._onfocus = value;
			}
		}

		public virtual string Onblur
		{
			get
			{
				return this._onblur;
			}
			set
			{
				this._onblur = value;
			}
		}

		public virtual string Type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		public virtual string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public virtual string Value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}

		public virtual string Checked
		{
			get
			{
				return this._checked;
			}
			set
			{
				this._checked = value;
			}
		}

		public virtual string Disabled
		{
			get
			{
				return this._disabled;
			}
			set
			{
				this._disabled = value;
			}
		}

		public virtual string Readonly
		{
			get
			{
				return this._readonly;
			}
			set
			{
				this._readonly = value;
			}
		}

		public virtual string Size
		{
			get
			{
				return this._size;
			}
			set
			{
				this._size = value;
			}
		}

		public virtual string Maxlength
		{
			get
			{
				return this._maxlength;
			}
			set
			{
				this._maxlength = value;
			}
		}

		public virtual string Src
		{
			get
			{
				return this._src;
			}
			set
			{
				this._src = value;
			}
		}

		public virtual string Alt
		{
			get
			{
				return this._alt;
			}
			set
			{
				this._alt = value;
			}
		}

		public virtual string Usemap
		{
			get
			{
				return this._usemap;
			}
			set
			{
				this._usemap = value;
			}
		}

		public virtual string Onselect
		{
			get
			{
				return this._onselect;
			}
			set
			{
				this._onselect = value;
			}
		}

		public virtual string Onchange
		{
			get
			{
				return this._onchange;
			}
			set
			{
				this._onchange = value;
			}
		}

		public virtual string Accept
		{
			get
			{
				return this._accept;
			}
			set
			{
				this._accept = value;
			}
		}

		public virtual string Align
		{
			get
			{
				return this._align;
			}
			set
			{
				this._align = value;
			}
		}

		/// <summary>
		/// Builds a new Input from an XmlElement. The XmlAttributeCollection name indexer returns
		/// null for an attribute that is not present; MyUtils.GetAttributeValue decides what that
		/// null becomes in the field.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
		{
			Input result = new Input();
			// index points at the next child node to inspect. It moves forward only after a child
			// has been consumed, so the optional children are matched by position, starting from
			// the first child node.
			int index = 0;
			//Reading all the attributes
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
			result.Accesskey = MyUtils.GetAttributeValue(element.Attributes["accesskey"]);
			result.Tabindex = MyUtils.GetAttributeValue(element.Attributes["tabindex"]);
			result.Onfocus = MyUtils.GetAttributeValue(element.Attributes["onfocus"]);
			result.Onblur = MyUtils.GetAttributeValue(element.Attributes["onblur"]);
			result.Type = MyUtils.GetAttributeValue(element.Attributes["type"]);
			result.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			result.Value = MyUtils.GetAttributeValue(element.Attributes["value"]);
			result.Checked = MyUtils.GetAttributeValue(element.Attributes["checked"]);
			result.Disabled = MyUtils.GetAttributeValue(element.Attributes["disabled"]);
			result.Readonly = MyUtils.GetAttributeValue(element.Attributes["readonly"]);
			result.Size = MyUtils.GetAttributeValue(element.Attributes["size"]);
			result.Maxlength = MyUtils.GetAttributeValue(element.Attributes["maxlength"]);
			result.Src = MyUtils.GetAttributeValue(element.Attributes["src"]);
			result.Alt = MyUtils.GetAttributeValue(element.Attributes["alt"]);
			result.Usemap = MyUtils.GetAttributeValue(element.Attributes["usemap"]);
			result.Onselect = MyUtils.GetAttributeValue(element.Attributes["onselect"]);
			result.Onchange = MyUtils.GetAttributeValue(element.Attributes["onchange"]);
			result.Accept = MyUtils.GetAttributeValue(element.Attributes["accept"]);
			result.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);
			// ChildNodes includes every node type, so the unknownAttributes element has to be the
			// very first node. A leading text or whitespace node has a LocalName beginning with #
			// and makes both checks fail. With children [unknownAttributes, decs], index goes 0,
			// 1, 2; with only [decs], the first check fails at 0 and the second matches at 0.
			if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "unknownAttributes")
			{
				result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				index++;
			}
			// decs is looked for only at the position just after an optional unknownAttributes.
			// For children [decs, unknownAttributes], decs matches at 0, index becomes 1, and the
			// unknownAttributes node is never read. Nodes after this point are not read into an
			// Input.
			if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "decs")
			{
				result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				index++;
			}
			return result;
		}

	    /// <summary>
	    /// Writes the node as an input element in the urn:xhtml.ais namespace, in the layout
	    /// ReadFrom expects: attributes, then unknownAttributes, then decs. Only non-null fields
	    /// become attributes. An empty string still produces an attribute with an empty value,
	    /// while null leaves the attribute out.
	    /// </summary>
	    public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("input", "urn:xhtml.ais");
			// All attribute writes come before the UnknownAttributes and Decs writers, because
			// XmlWriter accepts WriteAttributeString only before element content has started. The
			// order among the attributes does not matter to ReadFrom, which looks each one up by
			// name.
			if (_id != null)
				w.WriteAttributeString("id",_id.ToString());
			if (_class != null)
				w.WriteAttributeString("class",_class.ToString());
			if (_style != null)
				w.WriteAttributeString("style",_style.ToString());
			if (_title != null)
				w.WriteAttributeString("title",_title.ToString());
			if (_lang != null)
				w.WriteAttributeString("lang",_lang.ToString());
			if (_dir != null)
				w.WriteAttributeString("dir",_dir.ToString());
			if (_onclick != null)
				w.WriteAttributeString("onclick",_onclick.ToString());
			if (_ondblclick != null)
				w.WriteAttributeString("ondblclick",_ondblclick.ToString());
			if (_onmousedown != null)
				w.WriteAttributeString("onmousedown",_onmousedown.ToString());
			if (_onmouseup != null)
				w.WriteAttributeString("onmouseup",_onmouseup.ToString());
			if (_onmouseover != null)
				w.WriteAttributeString("onmouseover",_onmouseover.ToString());
			if (_onmousemove != null)
				w.WriteAttributeString("onmousemove",_onmousemove.ToString());
			if (_onmouseout != null)
				w.WriteAttributeString("onmouseout",_onmouseout.ToString());
			if (_onkeypress != null)
				w.WriteAttributeString("onkeypress",_onkeypress.ToString());
			if (_onkeydown != null)
				w.WriteAttributeString("onkeydown",_onkeydown.ToString());
			if (_onkeyup != null)
				w.WriteAttributeString("onkeyup",_onkeyup.ToString());
			if (_accesskey != null)
				w.WriteAttributeString("accesskey",_accesskey.ToString());
			if (_tabindex != null)
				w.WriteAttributeString("tabindex",_tabindex.ToString());
			if (_onfocus != null)
				w.WriteAttributeString("onfocus",_onfocus.ToString());
			if (_onblur != null)
				w.WriteAttributeString("onblur",_onblur.ToString());
			if (_type != null)
				w.WriteAttributeString("type",_type.ToString());
			if (_name != null)
				w.WriteAttributeString("name",_name.ToString());
			if (_value != null)
				w.WriteAttributeString("value",_value.ToString());
			if (_checked != null)
				w.WriteAttributeString("checked",_checked.ToString());
			if (_disabled != null)
				w.WriteAttributeString("disabled",_disabled.ToString());
			if (_readonly != null)
				w.WriteAttributeString("readonly",_readonly.ToString());
			if (_size != null)
				w.WriteAttributeString("size",_size.ToString());
			if (_maxlength != null)
				w.WriteAttributeString("maxlength",_maxlength.ToString());
			if (_src != null)
				w.WriteAttributeString("src",_src.ToString());
			if (_alt != null)
				w.WriteAttributeString("alt",_alt.ToString());
			if (_usemap != null)
				w.WriteAttributeString("usemap",_usemap.ToString());
			if (_onselect != null)
				w.WriteAttributeString("onselect",_onselect.ToString());
			if (_onchange != null)
				w.WriteAttributeString("onchange",_onchange.ToString());
			if (_accept != null)
				w.WriteAttributeString("accept",_accept.ToString());
			if (_align != null)
				w.WriteAttributeString("align",_align.ToString());
			// unknownAttributes is written before decs so that ReadFrom, which matches them by
			// position, finds both on a round trip.
			if (this.UnknownAttributes != null)	
				this.UnknownAttributes.WriteTo(w);
			if (this.Decs != null)	
				this.Decs.WriteTo(w);
			w.WriteEndElement();
		}
		
	    /// <summary>
	    /// Accepts obj of type Input or any subclass of it. The &amp;&amp; chain short-circuits, so
	    /// the casts to Input run only after the type test passes, and the first attribute that
	    /// differs ends the comparison. MyUtils.CheckEqualObjects handles each pair of fields,
	    /// including nulls on either side. UnknownAttributes and Decs are not part of the
	    /// comparison.
	    /// </summary>
	    public override bool Equals(object obj)
	    {	
	    	return obj != null
	    	&& (typeof(Input).IsAssignableFrom(obj.GetType()))
	    	&& MyUtils.CheckEqualObjects(this._id, ((Input)obj)._id)
	    	&& MyUtils.CheckEqualObjects(this._class, ((Input)obj)._class)
	    	&& MyUtils.CheckEqualObjects(this._style, ((Input)obj)._style)
	    	&& MyUtils.CheckEqualObjects(this._title, ((Input)obj)._title)
	    	&& MyUtils.CheckEqualObjects(this._lang, ((Input)obj)._lang)
	    	&& MyUtils.CheckEqualObjects(this._dir, ((Input)obj)._dir)
	    	&& MyUtils.CheckEqualObjects(this._onclick, ((Input)obj)._onclick)
	    	&& MyUtils.CheckEqualObjects(this._ondblclick, ((Input)obj)._ondblclick)
	    	&& MyUtils.CheckEqualObjects(this._onmousedown, ((Input)obj)._onmousedown)
	    	&& MyUtils.CheckEqualObjects(this._onmouseup, ((Input)obj)._onmouseup)
	    	&& MyUtils.CheckEqualObjects(this._onmouseover, ((Input)obj)._onmouseover)
	    	&& MyUtils.CheckEqualObjects(this._onmousemove, ((Input)obj)._onmousemove)
	    	&& MyUtils.CheckEqualObjects(this._onmouseout, ((Input)obj)._onmouseout)
	    	&& MyUtils.CheckEqualObjects(this._onkeypress, ((Input)obj)._onkeypress)
	    	&& MyUtils.CheckEqualObjects(this._onkeydown, ((Input)obj)._onkeydown)
	    	&& MyUtils.CheckEqualObjects(this._onkeyup, ((Input)obj)._onkeyup)
	    	&& MyUtils.CheckEqualObjects(this._accesskey, ((Input)obj)._accesskey)
	    	&& MyUtils.CheckEqualObjects(this._tabindex, ((Input)obj)._tabindex)
	    	&& MyUtils.CheckEqualObjects(this._onfocus, ((Input)obj)._onfocus)
	    	&& MyUtils.CheckEqualObjects(this._onblur, ((Input)obj)._onblur)
	    	&& MyUtils.CheckEqualObjects(this._type, ((Input)obj)._type)
	    	&& MyUtils.CheckEqualObjects(this._name, ((Input)obj)._name)
	    	&& MyUtils.CheckEqualObjects(this._value, ((Input)obj)._value)
	    	&& MyUtils.CheckEqualObjects(this._checked, ((Input)obj)._checked)
	    	&& MyUtils.CheckEqualObjects(this._disabled, ((Input)obj)._disabled)
	    	&& MyUtils.CheckEqualObjects(this._readonly, ((Input)obj)._readonly)
	    	&& MyUtils.CheckEqualObjects(this._size, ((Input)obj)._size)
	    	&& MyUtils.CheckEqualObjects(this._maxlength, ((Input)obj)._maxlength)
	    	&& MyUtils.CheckEqualObjects(this._src, ((Input)obj)._src)
	    	&& MyUtils.CheckEqualObjects(this._alt, ((Input)obj)._alt)
	    	&& MyUtils.CheckEqualObjects(this._usemap, ((Input)obj)._usemap)
	    	&& MyUtils.CheckEqualObjects(this._onselect, ((Input)obj)._onselect)
	    	&& MyUtils.CheckEqualObjects(this._onchange, ((Input)obj)._onchange)
	    	&& MyUtils.CheckEqualObjects(this._accept, ((Input)obj)._accept)
	    	&& MyUtils.CheckEqualObjects(this._align, ((Input)obj)._align);
	    }

	    /// <summary>
	    /// This hash is built from the same attribute values that Equals compares.
	    /// </summary>
	    public override int GetHashCode()
	    {
	    	// The fields are passed in the same order Equals checks them. When an attribute is
	    	// added, it must also be added to the constructor, ReadFrom, WriteTo, Equals and this
	    	// call.
	    	return MyUtils.HashOf(_id, _class, _style, _title, _lang, _dir, _onclick, _ondblclick,
	    		_onmousedown, _onmouseup, _onmouseover, _onmousemove, _onmouseout, _onkeypress, _onkeydown,
	    		_onkeyup, _accesskey, _tabindex, _onfocus, _onblur, _type, _name, _value, _checked, _disabled,
	    		_readonly, _size, _maxlength, _src, _alt, _usemap, _onselect, _onchange, _accept, _align);
	    }
	}
}
