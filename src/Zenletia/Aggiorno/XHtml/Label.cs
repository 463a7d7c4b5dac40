/*
 * Models an XHTML label element as a syntax-tree node that holds 20 attributes as raw strings,
 * with null meaning absent, plus a sequence of child elements. ReadFrom fills the attributes by
 * name, takes an optional unknownAttributes child and then an optional decs child by position, and
 * passes every later node to MyUtils.ReadManyFromChilds as BaseHtmlElement children. WriteTo emits
 * the label under the urn:xhtml.ais namespace in the same order: attributes, unknownAttributes,
 * decs, then the child collection. Equals compares only the attribute strings, not the children,
 * unknownAttributes or decs.
 */
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Derives from BaseInlineElement. UnknownAttributes, Decs, Children and
	/// _BaseHtmlElementCollection are not declared here; they come through the base class chain.
	/// </summary>
	public class Label:BaseInlineElement
	{
		/// <summary>
		/// Uses the same scheme as the attribute fields in Input: raw attribute text, with null for
		/// absent so that WriteTo skips it. The for attribute is stored in _for and exposed as For,
		/// because for is a C# keyword.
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
		protected string _for;
		protected string _accesskey;
		protected string _onfocus;
		protected string _onblur;
		
		/// <summary>
		/// Leaves every field null, which is the starting state ReadFrom fills in. No children are
		/// set here.
		/// </summary>
		public Label()
		{
		}
		
		/// <summary>
		/// Parameters follow field declaration order, with for placed between onkeyup and
		/// accesskey. Every parameter is a string, so positional calls must follow this exact list.
		/// </summary>
		public Label(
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
			string _for,
			string _accesskey,
			string _onfocus,
			string _onblur)
		{
			// Parameter names shadow the fields, so the this. prefix is needed to store each value
			// in its field.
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
			this._for = _for;
			this._accesskey = _accesskey;
			this._onfocus = _onfocus;
			this._onblur = _onblur;
		}
		
		/// <summary>
		/// These properties are plain pass-throughs with no validation. WriteTo and Equals read the
		/// fields directly, so a subclass override of a getter does not affect serialization or
		/// comparison.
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

		public virtual string For
		{
			get
			{
				return this._for;
			}
			set
			{
				this._for = value;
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

		/// <summary>
		/// Builds a new Label from an XmlElement. Missing attributes give null from the name
		/// indexer, and MyUtils.GetAttributeValue maps that null to the field value.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
		{
			Label result = new Label();
			// index is the position of the next unread child node. Its final value (0, 1 or 2)
			// tells the children reader where to start.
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
			result.For = MyUtils.GetAttributeValue(element.Attributes["for"]);
			result.Accesskey = MyUtils.GetAttributeValue(element.Attributes["accesskey"]);
			result.Onfocus = MyUtils.GetAttributeValue(element.Attributes["onfocus"]);
			result.Onblur = MyUtils.GetAttributeValue(element.Attributes["onblur"]);
			// Matching is by position over all child nodes, including text and whitespace nodes.
			// With [unknownAttributes, decs, span], index ends at 2; with [span], neither check
			// matches and index stays 0, so every node is read as a child.
			if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "unknownAttributes")
			{
				result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				index++;
			}
			// decs is checked only right after an optional unknownAttributes. Whatever node sits
			// at index after these checks is the first one handed to ReadManyFromChilds.
			if (index < element.ChildNodes.Count && element.ChildNodes[index].LocalName == "decs")
			{
				result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				index++;
			}
			//Adding the children
			result.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, index);
			return result;
		}

	    /// <summary>
	    /// Writes the label in the order ReadFrom reads it back: attributes with non-null values,
	    /// unknownAttributes, decs, then the children. All attributes come first, because XmlWriter
	    /// accepts attributes only before element content starts.
	    /// </summary>
	    public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("label", "urn:xhtml.ais");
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
			if (_for != null)
				w.WriteAttributeString("for",_for.ToString());
			if (_accesskey != null)
				w.WriteAttributeString("accesskey",_accesskey.ToString());
			if (_onfocus != null)
				w.WriteAttributeString("onfocus",_onfocus.ToString());
			if (_onblur != null)
				w.WriteAttributeString("onblur",_onblur.ToString());
			if (this.UnknownAttributes != null)	
				this.UnknownAttributes.WriteTo(w);
			if (this.Decs != null)	
				this.Decs.WriteTo(w);
			// Children are written after decs, which is the position ReadFrom starts reading them
			// from. The end tag is written after the whole collection, so it closes the label
			// around its children.
			MyUtils.WriteAllTo<BaseHtmlElement>(this._BaseHtmlElementCollection, w);				w.WriteEndElement();
		}
		
	    /// <summary>
	    /// Accepts a Label or any subclass. Short-circuiting keeps each cast behind the type test
	    /// and stops at the first attribute pair that MyUtils.CheckEqualObjects reports as
	    /// different. Children, UnknownAttributes and Decs are not compared.
	    /// </summary>
	    public override bool Equals(object obj)
	    {	
	    	return obj != null
	    	&& (typeof(Label).IsAssignableFrom(obj.GetType()))
	    	&& MyUtils.CheckEqualObjects(this._id, ((Label)obj)._id)
	    	&& MyUtils.CheckEqualObjects(this._class, ((Label)obj)._class)
	    	&& MyUtils.CheckEqualObjects(this._style, ((Label)obj)._style)
	    	&& MyUtils.CheckEqualObjects(this._title, ((Label)obj)._title)
	    	&& MyUtils.CheckEqualObjects(this._lang, ((Label)obj)._lang)
	    	&& MyUtils.CheckEqualObjects(this._dir, ((Label)obj)._dir)
	    	&& MyUtils.CheckEqualObjects(this._onclick, ((Label)obj)._onclick)
	    	&& MyUtils.CheckEqualObjects(this._ondblclick, ((Label)obj)._ondblclick)
	    	&& MyUtils.CheckEqualObjects(this._onmousedown, ((Label)obj)._onmousedown)
	    	&& MyUtils.CheckEqualObjects(this._onmouseup, ((Label)obj)._onmouseup)
	    	&& MyUtils.CheckEqualObjects(this._onmouseover, ((Label)obj)._onmouseover)
	    	&& MyUtils.CheckEqualObjects(this._onmousemove, ((Label)obj)._onmousemove)
	    	&& MyUtils.CheckEqualObjects(this._onmouseout, ((Label)obj)._onmouseout)
	    	&& MyUtils.CheckEqualObjects(this._onkeypress, ((Label)obj)._onkeypress)
	    	&& MyUtils.CheckEqualObjects(this._onkeydown, ((Label)obj)._onkeydown)
	    	&& MyUtils.CheckEqualObjects(this._onkeyup, ((Label)obj)._onkeyup)
	    	&& MyUtils.CheckEqualObjects(this._for, ((Label)obj)._for)
	    	&& MyUtils.CheckEqualObjects(this._accesskey, ((Label)obj)._accesskey)
	    	&& MyUtils.CheckEqualObjects(this._onfocus, ((Label)obj)._onfocus)
	    	&& MyUtils.CheckEqualObjects(this._onblur, ((Label)obj)._onblur);
	    }

	    public override int GetHashCode()
	    {
	    	return base.GetHashCode();
	    }
	}
}
