/*
 * Models an h4 heading node that carries seventeen HTML attributes as nullable strings and maps
 * them to and from XML. ReadFrom fills a node from an XmlElement. It reads each attribute by name,
 * takes an optional unknownAttributes child and then an optional decs child from the front of the
 * children, and gives the remaining nodes to the child reader. WriteTo writes an h4 element in the
 * urn:xhtml.ais namespace with the non-null attributes, then unknown attributes, decs and
 * children. Equals looks at the attribute fields alone.
 */
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
    public class Heading4Element: BaseInlineElement
    {
		/// <summary>
		/// A null field means the attribute is absent and WriteTo leaves it out. An empty string is
		/// still written, as an attribute with an empty value.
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

        public Heading4Element()
        {
            
        }
        
        /// <summary>
        /// Each parameter has the same name as its field, so this. is needed to reach the field.
        /// Dropping it would assign the parameter to itself and leave the field null. Nested
        /// content is not set by this constructor.
        /// </summary>
        public Heading4Element(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _align){
			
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
		/// The properties read and write the fields unchanged. ReadFrom sets values through them,
		/// while WriteTo and Equals use the fields directly.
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
        /// The element must not be null, because Attributes and ChildNodes are used without a
        /// check. For a missing attribute, the collection's string indexer returns null, and that
        /// null is passed to GetAttributeValue.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element){
			Heading4Element result = new Heading4Element();
			// k tracks the first child node not yet consumed. Each optional leading child that
			// matches moves it forward by one.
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

			// The two tests run in this order and compare LocalName only, ignoring the namespace.
			// Children [unknownAttributes, decs, em] leave k = 2. Children [decs,
			// unknownAttributes] fail the first test, match decs at index 0 with k = 1, and leave
			// unknownAttributes for the child reader. ChildNodes lists every node kind, so a
			// leading text or comment node blocks both tests.
			if (k < element.ChildNodes.Count && element.ChildNodes[k].LocalName == "unknownAttributes" ){
				// If ReadSingleFrom returns some other type for this node, the cast throws
				// InvalidCastException.
				result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[k]);
				k++;
			}
			if (k < element.ChildNodes.Count && element.ChildNodes[k].LocalName == "decs" ){
				result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[k]);
				k++;
			}
			// The child reader starts at k, which skips the optional nodes already consumed above.
			result.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, k);


			return result;
		}

		public override void WriteTo(XmlWriter w){
			// The tag is always h4 in the urn:xhtml.ais namespace, regardless of the element name
			// ReadFrom was given.
			w.WriteStartElement("h4", "urn:xhtml.ais");
			// Non-null attributes are written in declaration order. XmlWriter accepts attributes
			// only before child content, so these writes have to come before the nested writes
			// that follow.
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
			 // Nested parts are written in the order ReadFrom checks for them: unknown attributes,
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
            // The type test passes for Heading4Element and its subclasses, and short-circuiting
            // keeps the casts from running when it fails. Heading3Element and Heading5Element
            // derive from BaseInlineElement rather than from this class, so they never compare
            // equal. Nested content plays no part in the result.
            return obj != null && typeof(Heading4Element).IsAssignableFrom(obj.GetType()) &&
			MyUtils.CheckEqualObjects(_id, ((Heading4Element)obj)._id) && 
			MyUtils.CheckEqualObjects(_class, ((Heading4Element)obj)._class) && 
			MyUtils.CheckEqualObjects(_style, ((Heading4Element)obj)._style) && 
			MyUtils.CheckEqualObjects(_title, ((Heading4Element)obj)._title) && 
			MyUtils.CheckEqualObjects(_lang, ((Heading4Element)obj)._lang) && 
			MyUtils.CheckEqualObjects(_dir, ((Heading4Element)obj)._dir) && 
			MyUtils.CheckEqualObjects(_onclick, ((Heading4Element)obj)._onclick) && 
			MyUtils.CheckEqualObjects(_ondblclick, ((Heading4Element)obj)._ondblclick) && 
			MyUtils.CheckEqualObjects(_onmousedown, ((Heading4Element)obj)._onmousedown) && 
			MyUtils.CheckEqualObjects(_onmouseup, ((Heading4Element)obj)._onmouseup) && 
			MyUtils.CheckEqualObjects(_onmouseover, ((Heading4Element)obj)._onmouseover) && 
			MyUtils.CheckEqualObjects(_onmousemove, ((Heading4Element)obj)._onmousemove) && 
			MyUtils.CheckEqualObjects(_onmouseout, ((Heading4Element)obj)._onmouseout) && 
			MyUtils.CheckEqualObjects(_onkeypress, ((Heading4Element)obj)._onkeypress) && 
			MyUtils.CheckEqualObjects(_onkeydown, ((Heading4Element)obj)._onkeydown) && 
			MyUtils.CheckEqualObjects(_onkeyup, ((Heading4Element)obj)._onkeyup) && 
			MyUtils.CheckEqualObjects(_align, ((Heading4Element)obj)._align);
			
        }

        public override int GetHashCode(){
            return base.GetHashCode();
        }

    }
}
