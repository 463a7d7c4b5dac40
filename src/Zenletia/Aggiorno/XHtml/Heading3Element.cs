/*
 * Models an h3 heading node: it keeps seventeen HTML attributes as nullable strings and converts
 * between that node and XML. ReadFrom builds a node from an XmlElement. It pulls each attribute by
 * name, takes an optional unknownAttributes child and an optional decs child from the front of the
 * child list, and hands the rest to the child reader. WriteTo does the reverse: it emits an h3
 * element in the urn:xhtml.ais namespace with the non-null attributes, then unknown attributes,
 * decs and children. Equals compares the attribute fields only.
 */
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
    public class Heading3Element: BaseInlineElement
    {
		/// <summary>
		/// Each attribute field stays null until set, and null means absent. WriteTo skips a null
		/// field but writes an empty string as an attribute with an empty value.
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
		protected string _align;

        public Heading3Element()
        {
            
        }
        
        /// <summary>
        /// The parameters share the field names, so the this. prefix is what selects the field.
        /// Without it each assignment would write the parameter to itself and leave the field null.
        /// Children, Decs and UnknownAttributes are not set here.
        /// </summary>
        public Heading3Element(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _align){
			
			this._id= _id;
			this._class= _class;
			this._style= _style;
			this._title= _title;
			this._lang= _lang;
			this._dir= _dir;
			this._onclick= _onclick;
			this._ondblclick= _ondblclick;
			this._onmousedown= _onmousedown;
			this._onmouseup= _onmouseup;
			this._onmouseover= _onmouseover;
			this._onmousemove= _onmousemove;
			this._onmouseout= _onmouseout;
			this._onkeypress= _onkeypress;
			this._onkeydown= _onkeydown;
			this._onkeyup= _onkeyup;
			this._align= _align;
        }
		/// <summary>
		/// These properties pass straight through to the fields. ReadFrom assigns through them,
		/// while WriteTo and Equals read the fields directly.
		/// </summary>
		public virtual string Id {
			get { return _id; } 
			set { _id = value; }
		}

		public virtual string Class {
			get { return _class; } 
			set { _class = value; }
		}

		public virtual string Style {
			get { return _style; } 
			set { _style = value; }
		}

		public virtual string Title {
			get { return _title; } 
			set { _title = value; }
		}

		public virtual string Lang {
			get { return _lang; } 
			set { _lang = value; }
		}

		public virtual string Dir {
			get { return _dir; } 
			set { _dir = value; }
		}

		public virtual string Onclick {
			get { return _onclick; } 
			set { _onclick = value; }
		}

		public virtual string Ondblclick {
			get { return _ondblclick; } 
			set { _ondblclick = value; }
		}

		public virtual string Onmousedown {
			get { return _onmousedown; } 
			set { _onmousedown = value; }
		}

		public virtual string Onmouseup {
			get { return _onmouseup; } 
			set { _onmouseup = value; }
		}

		public virtual string Onmouseover {
			get { return _onmouseover; } 
			set { _onmouseover = value; }
		}

		public virtual string Onmousemove {
			get { return _onmousemove; } 
			set { _onmousemove = value; }
		}

		public virtual string Onmouseout {
			get { return _onmouseout; } 
			set { _onmouseout = value; }
		}

		public virtual string Onkeypress {
			get { return _onkeypress; } 
			set { _onkeypress = value; }
		}

		public virtual string Onkeydown {
			get { return _onkeydown; } 
			set { _onkeydown = value; }
		}

		public virtual string Onkeyup {
			get { return _onkeyup; } 
			set { _onkeyup = value; }
		}

		public virtual string Align {
			get { return _align; } 
			set { _align = value; }
		}

        /// <summary>
        /// The element must be non-null, since its Attributes and ChildNodes are read without a
        /// check. The attribute collection's string indexer yields null for a missing attribute,
        /// and that null is what GetAttributeValue receives.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element){
			Heading3Element result = new Heading3Element();
			// k is the index of the next unread child node. It goes up by one for each optional
			// leading child taken, and the remaining children start at k.
			int k=0;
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
			result.Align = MyUtils.GetAttributeValue(element.Attributes["align"]);

			// The order of these two tests matters, and the match uses LocalName only, so the
			// namespace is not checked. For children [unknownAttributes, decs, p], k ends at 2.
			// For [decs, unknownAttributes], the first test fails, decs is taken with k = 1, and
			// unknownAttributes is left to the child reader. ChildNodes holds every node kind, so
			// a text or comment node in front stops both matches.
			if (k < element.ChildNodes.Count && element.ChildNodes[k].LocalName == "unknownAttributes" ){
				// The cast throws InvalidCastException if ReadSingleFrom returns an object of
				// another type for this node.
				result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[k]);
				k++;
			}
			if (k < element.ChildNodes.Count && element.ChildNodes[k].LocalName == "decs" ){
				result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[k]);
				k++;
			}
			// Only nodes from index k on reach the child reader, so the optional nodes taken above
			// are not read a second time.
			result.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, k);


			return result;
		}

		public override void WriteTo(XmlWriter w){
			// The name is always h3 in the urn:xhtml.ais namespace, whatever element name ReadFrom
			// was given.
			w.WriteStartElement("h3", "urn:xhtml.ais");
			// Attributes go out in declaration order and only when non-null. XmlWriter needs every
			// attribute before any child content, so these writes must stay ahead of the nested
			// writes below.
			if (_id != null) {
				w.WriteAttributeString("id", _id.ToString());
			}
			if (_class != null) {
				w.WriteAttributeString("class", _class.ToString());
			}
			if (_style != null) {
				w.WriteAttributeString("style", _style.ToString());
			}
			if (_title != null) {
				w.WriteAttributeString("title", _title.ToString());
			}
			if (_lang != null) {
				w.WriteAttributeString("lang", _lang.ToString());
			}
			if (_dir != null) {
				w.WriteAttributeString("dir", _dir.ToString());
			}
			if (_onclick != null) {
				w.WriteAttributeString("onclick", _onclick.ToString());
			}
			if (_ondblclick != null) {
				w.WriteAttributeString("ondblclick", _ondblclick.ToString());
			}
			if (_onmousedown != null) {
				w.WriteAttributeString("onmousedown", _onmousedown.ToString());
			}
			if (_onmouseup != null) {
				w.WriteAttributeString("onmouseup", _onmouseup.ToString());
			}
			if (_onmouseover != null) {
				w.WriteAttributeString("onmouseover", _onmouseover.ToString());
			}
			if (_onmousemove != null) {
				w.WriteAttributeString("onmousemove", _onmousemove.ToString());
			}
			if (_onmouseout != null) {
				w.WriteAttributeString("onmouseout", _onmouseout.ToString());
			}
			if (_onkeypress != null) {
				w.WriteAttributeString("onkeypress", _onkeypress.ToString());
			}
			if (_onkeydown != null) {
				w.WriteAttributeString("onkeydown", _onkeydown.ToString());
			}
			if (_onkeyup != null) {
				w.WriteAttributeString("onkeyup", _onkeyup.ToString());
			}
			if (_align != null) {
				w.WriteAttributeString("align", _align.ToString());
			}
			 // Nested parts follow in the order ReadFrom looks for them: unknown attributes, then
			 // decs, then children.
			 if (this.UnknownAttributes != null){
				this.UnknownAttributes.WriteTo(w);
			}
			 if (this.Decs != null){
				this.Decs.WriteTo(w);
			}
			MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}

        public override bool Equals(object obj)
        {
            // IsAssignableFrom accepts Heading3Element or a subclass, and && stops before the
            // casts if it fails, so the casts cannot throw. Heading4Element derives from
            // BaseInlineElement, not from this class, so an h4 with the same attributes is not
            // equal. UnknownAttributes, Decs and Children do not affect the result.
            return obj != null && typeof(Heading3Element).IsAssignableFrom(obj.GetType()) &&
			MyUtils.CheckEqualObjects(_id, ((Heading3Element)obj)._id) && 
			MyUtils.CheckEqualObjects(_class, ((Heading3Element)obj)._class) && 
			MyUtils.CheckEqualObjects(_style, ((Heading3Element)obj)._style) && 
			MyUtils.CheckEqualObjects(_title, ((Heading3Element)obj)._title) && 
			MyUtils.CheckEqualObjects(_lang, ((Heading3Element)obj)._lang) && 
			MyUtils.CheckEqualObjects(_dir, ((Heading3Element)obj)._dir) && 
			MyUtils.CheckEqualObjects(_onclick, ((Heading3Element)obj)._onclick) && 
			MyUtils.CheckEqualObjects(_ondblclick, ((Heading3Element)obj)._ondblclick) && 
			MyUtils.CheckEqualObjects(_onmousedown, ((Heading3Element)obj)._onmousedown) && 
			MyUtils.CheckEqualObjects(_onmouseup, ((Heading3Element)obj)._onmouseup) && 
			MyUtils.CheckEqualObjects(_onmouseover, ((Heading3Element)obj)._onmouseover) && 
			MyUtils.CheckEqualObjects(_onmousemove, ((Heading3Element)obj)._onmousemove) && 
			MyUtils.CheckEqualObjects(_onmouseout, ((Heading3Element)obj)._onmouseout) && 
			MyUtils.CheckEqualObjects(_onkeypress, ((Heading3Element)obj)._onkeypress) && 
			MyUtils.CheckEqualObjects(_onkeydown, ((Heading3Element)obj)._onkeydown) && 
			MyUtils.CheckEqualObjects(_onkeyup, ((Heading3Element)obj)._onkeyup) && 
			MyUtils.CheckEqualObjects(_align, ((Heading3Element)obj)._align);
			
        }

        public override int GetHashCode(){
            return base.GetHashCode();
        }

    }
}
