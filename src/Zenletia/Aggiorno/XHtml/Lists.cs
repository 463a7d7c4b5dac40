/*
 * Maps three definition-list nodes to and from XML: dl, dt and dd elements in the namespace URI
 * passed to each WriteTo. Each class keeps its attributes as nullable strings, fills them in a
 * static ReadFrom that takes an XmlElement, and writes them back in WriteTo. ReadFrom takes an
 * optional unknownAttributes child, then an optional decs child, then hands the remaining children
 * to MyUtils.ReadManyFromChilds. WriteTo emits the same parts in the same order, so a written node
 * reads back with the same layout. Equals compares fields one by one through
 * MyUtils.CheckEqualObjects; for DefinitionList it also compares the child list.
 */
namespace Zenletia.Aggiorno.XHtml
{
    /// <summary>
    /// Node for a dl element. Unlike the other two classes here, it declares its own child list and
    /// has a compact attribute.
    /// </summary>
    public class DefinitionList : BaseHtmlElement
    {
        /// <summary>
        /// Each string field holds one attribute value, with null meaning the attribute is absent.
        /// WriteTo emits only the non-null fields, so nulling a field drops that attribute from the
        /// output.
        /// </summary>
        protected  string _id; 
        protected  string _class; 
        protected  string _style; 
        protected  string _title; 
        protected  string _lang; 
        protected  string _dir; 
        /// <summary>
        /// The event-handler attributes are carried as plain text; nothing in this class parses or
        /// runs them.
        /// </summary>
        protected  string _onclick; 
        protected  string _ondblclick; 
        protected  string _onmousedown; 
        protected  string _onmouseup; 
        protected  string _onmouseover; 
        protected  string _onmousemove; 
        protected  string _onmouseout; 
        protected  string _onkeypress; 
        protected  string _onkeydown; 
        protected  string _onkeyup; 
        /// <summary>
        /// Only the list node carries compact; DefinitionTerm and DefinitionDescription have no
        /// such field.
        /// </summary>
        protected  string _compact; 
        /// <summary>
        /// Child nodes of the list. The default constructor starts it empty, so a fresh instance
        /// writes and compares as having zero children rather than null.
        /// </summary>
        protected System.Collections.Generic.List<BaseHtmlElement> _BaseHtmlElementCollection; 

        /// <summary>
        /// Used by ReadFrom, which then sets every attribute through the properties and replaces
        /// the child list.
        /// </summary>
        public DefinitionList() 
        {
            _BaseHtmlElementCollection = new System.Collections.Generic.List<BaseHtmlElement>();
        }

        /// <summary>
        /// The parameters shadow the fields, hence the this. prefix on every assignment. Nulls are
        /// stored as given and mean the matching attribute is left out when written.
        /// </summary>
        public DefinitionList( string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _compact, System.Collections.Generic.IList<BaseHtmlElement> _BaseHtmlElementCollection)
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
            this._compact = _compact; 
            // Copies the incoming list into a new List, so later changes to the caller's list do
            // not reach this node. A null argument makes the List constructor throw
            // ArgumentNullException.
            this._BaseHtmlElementCollection = new System.Collections.Generic.List<BaseHtmlElement>(_BaseHtmlElementCollection);
        }

        /// <summary>
        /// Plain accessors with no checks; setting one to null removes that attribute from the next
        /// WriteTo output.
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
        public virtual string Compact { get { return _compact; } set { _compact = value; } }
        /// <summary>
        /// The getter returns the live list, so callers edit this node's children in place. The
        /// setter stores the given object itself, without copying, after casting it to
        /// List&lt;BaseHtmlElement&gt;. Any other IList, such as an array, throws
        /// InvalidCastException, while null is stored as null.
        /// </summary>
        public virtual System.Collections.Generic.IList<BaseHtmlElement> BaseHtmlElement { get { return _BaseHtmlElementCollection; } set { _BaseHtmlElementCollection = (System.Collections.Generic.List<BaseHtmlElement>)value; } }

        /// <summary>
        /// Builds a node from any XmlElement without checking its name or namespace.
        /// XmlAttributeCollection's string indexer yields null for a missing attribute, and that
        /// value goes straight to MyUtils.GetAttributeValue. The declared return type is
        /// AbstractSyntaxNode, so callers cast to DefinitionList when they need its members.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
        {
            DefinitionList result = new DefinitionList();
            // Index of the next child node not yet consumed. The two optional children below are
            // recognised only at the front, and in a fixed order.
            int childOrdinal = 0; 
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
            result.Compact = MyUtils.GetAttributeValue(element.Attributes["compact"]);
            // The bounds test comes first, so an element with no child nodes never indexes past
            // the end. ChildNodes counts every node type, so a leading whitespace text node or
            // comment sits at index 0 and fails this name test.
            if (childOrdinal < element.ChildNodes.Count && element.ChildNodes[childOrdinal].LocalName == "unknownAttributes")
            {                
                // The cast throws InvalidCastException if MyUtils.ReadSingleFrom returns some
                // other node type for this child.
                result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[childOrdinal]);
                // Worked example: with children [unknownAttributes, decs, dt, dd], the ordinal
                // goes from 0 to 1 here and to 2 after decs, so the list reading starts at dt.
                childOrdinal++;
            }
            // decs is recognised only right after the optional unknownAttributes. With children
            // [decs, unknownAttributes], the first test fails at 0, decs is taken at 0, and
            // unknownAttributes at index 1 is left for the list reader.
            if (childOrdinal < element.ChildNodes.Count && element.ChildNodes[childOrdinal].LocalName == "decs")
            {                
                result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[childOrdinal]);
                childOrdinal++;
            }
            // Everything from childOrdinal onward becomes the child list, replacing the empty list
            // made by the constructor. The property setter casts the result to
            // List<BaseHtmlElement>, so any other IList returned here would throw.
            result.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, childOrdinal);
            return result;
        }

        /// <summary>
        /// Order matters here. The start tag comes first, then every non-null attribute in declared
        /// order, then UnknownAttributes and Decs, then the children, then the end tag. XmlWriter
        /// rejects attributes once content has started, and ReadFrom looks for unknownAttributes
        /// and decs only at the front.
        /// </summary>
        public override void WriteTo(System.Xml.XmlWriter w)
        {
            // The namespace URI is passed with the start element; the writer decides how its
            // declaration appears in the output.
            w.WriteStartElement("dl", "urn:xhtml.ais");
            if (_id != null)
            {
                // ToString on a string returns the same string, so the value goes out as stored.
                // XmlWriter escapes characters such as < and & in attribute values.
                w.WriteAttributeString("id", _id.ToString());
            }
            if (_class != null)
            {
                w.WriteAttributeString("class", _class.ToString());
            }
            if (_style != null)
            {
                w.WriteAttributeString("style", _style.ToString());
            }
            if (_title != null)
            {
                w.WriteAttributeString("title", _title.ToString());
            }
            if (_lang != null)
            {
                w.WriteAttributeString("lang", _lang.ToString());
            }
            if (_dir != null)
            {
                w.WriteAttributeString("dir", _dir.ToString());
            }
            if (_onclick != null)
            {
                w.WriteAttributeString("onclick", _onclick.ToString());
            }
            if (_ondblclick != null)
            {
                w.WriteAttributeString("ondblclick", _ondblclick.ToString());
            }
            if (_onmousedown != null)
            {
                w.WriteAttributeString("onmousedown", _onmousedown.ToString());
            }
            if (_onmouseup != null)
            {
                w.WriteAttributeString("onmouseup", _onmouseup.ToString());
            }
            if (_onmouseover != null)
            {
                w.WriteAttributeString("onmouseover", _onmouseover.ToString());
            }
            if (_onmousemove != null)
            {
                w.WriteAttributeString("onmousemove", _onmousemove.ToString());
            }
            if (_onmouseout != null)
            {
                w.WriteAttributeString("onmouseout", _onmouseout.ToString());
            }
            if (_onkeypress != null)
            {
                w.WriteAttributeString("onkeypress", _onkeypress.ToString());
            }
            if (_onkeydown != null)
            {
                w.WriteAttributeString("onkeydown", _onkeydown.ToString());
            }
            if (_onkeyup != null)
            {
                w.WriteAttributeString("onkeyup", _onkeyup.ToString());
            }
            if (_compact != null)
            {
                // compact is the last plain attribute; any attribute written by UnknownAttributes
                // below follows it.
                w.WriteAttributeString("compact", _compact.ToString());
            }
            // Written after the fixed attributes and before any child element, at the position
            // ReadFrom checks first.
            if (this.UnknownAttributes != null)
            {
                this.UnknownAttributes.WriteTo(w);
            }
            // Follows UnknownAttributes to match the order ReadFrom expects: unknownAttributes at
            // 0, decs next.
            if (this.Decs != null)
            {
                this.Decs.WriteTo(w);
            }
            // Children are written from the field rather than through the virtual property, so an
            // override of the BaseHtmlElement property does not change what is written.
            MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }

        /// <summary>
        /// True when obj is a DefinitionList or a derived type and all seventeen attribute fields
        /// plus the child list match under the MyUtils helpers. The &amp;&amp; chain stops at the
        /// first mismatch. UnknownAttributes and Decs take no part in the comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && typeof(DefinitionList).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(this._id, ((DefinitionList)obj)._id) && MyUtils.CheckEqualObjects(this._class, ((DefinitionList)obj)._class) && MyUtils.CheckEqualObjects(this._style, ((DefinitionList)obj)._style) && MyUtils.CheckEqualObjects(this._title, ((DefinitionList)obj)._title) && MyUtils.CheckEqualObjects(this._lang, ((DefinitionList)obj)._lang) && MyUtils.CheckEqualObjects(this._dir, ((DefinitionList)obj)._dir) && MyUtils.CheckEqualObjects(this._onclick, ((DefinitionList)obj)._onclick) && MyUtils.CheckEqualObjects(this._ondblclick, ((DefinitionList)obj)._ondblclick) && MyUtils.CheckEqualObjects(this._onmousedown, ((DefinitionList)obj)._onmousedown) && MyUtils.CheckEqualObjects(this._onmouseup, ((DefinitionList)obj)._onmouseup) && MyUtils.CheckEqualObjects(this._onmouseover, ((DefinitionList)obj)._onmouseover) && MyUtils.CheckEqualObjects(this._onmousemove, ((DefinitionList)obj)._onmousemove) && MyUtils.CheckEqualObjects(this._onmouseout, ((DefinitionList)obj)._onmouseout) && MyUtils.CheckEqualObjects(this._onkeypress, ((DefinitionList)obj)._onkeypress) && MyUtils.CheckEqualObjects(this._onkeydown, ((DefinitionList)obj)._onkeydown) && MyUtils.CheckEqualObjects(this._onkeyup, ((DefinitionList)obj)._onkeyup) && MyUtils.CheckEqualObjects(this._compact, ((DefinitionList)obj)._compact) && MyUtils.ElementsEquals<BaseHtmlElement>(this._BaseHtmlElementCollection, ((DefinitionList)obj)._BaseHtmlElementCollection));
        }

        /// <summary>
        /// Delegates to the base class; none of the fields compared in Equals are mixed in here.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Node for a dt element, derived from BaseInlineElement. It declares no child list of its own.
    /// ReadFrom stores children through the inherited Children property, and WriteTo emits them
    /// from the inherited _BaseHtmlElementCollection field.
    /// </summary>
    public class DefinitionTerm : BaseInlineElement
    {
        /// <summary>
        /// The same sixteen attributes as DefinitionList, without compact; null means the attribute
        /// is absent.
        /// </summary>
        protected  string _id; 
        protected  string _class; 
        protected  string _style; 
        protected  string _title; 
        protected  string _lang; 
        protected  string _dir; 
        protected  string _onclick; 
        protected  string _ondblclick; 
        protected  string _onmousedown; 
        protected  string _onmouseup; 
        protected  string _onmouseover; 
        protected  string _onmousemove; 
        protected  string _onmouseout; 
        protected  string _onkeypress; 
        protected  string _onkeydown; 
        protected  string _onkeyup; 

        /// <summary>
        /// Leaves every attribute null and creates no child list, unlike the DefinitionList default
        /// constructor.
        /// </summary>
        public DefinitionTerm() 
        {
        }

        /// <summary>
        /// Stores the sixteen values as given. There is no child-list parameter, so children must
        /// be set afterwards.
        /// </summary>
        public DefinitionTerm( string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup)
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
        /// Plain accessors with no checks; null removes the attribute from the next written dt.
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
        /// Same sequence as DefinitionList.ReadFrom without compact: attributes first, then an
        /// optional unknownAttributes at index 0, an optional decs right after it, then the rest as
        /// children. The element's name and namespace are not checked.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
        {
            DefinitionTerm result = new DefinitionTerm();
            int childOrdinal = 0; 
            // A missing attribute gives a null from the indexer, which is passed to
            // MyUtils.GetAttributeValue.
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
            // Same front-of-list rule as in DefinitionList: a leading text or comment node hides
            // an unknownAttributes child from this test.
            if (childOrdinal < element.ChildNodes.Count && element.ChildNodes[childOrdinal].LocalName == "unknownAttributes")
            {                
                result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[childOrdinal]);
                childOrdinal++;
            }
            // For children [decs, dt], this block takes decs at index 0 and leaves the ordinal at
            // 1.
            if (childOrdinal < element.ChildNodes.Count && element.ChildNodes[childOrdinal].LocalName == "decs")
            {                
                result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[childOrdinal]);
                childOrdinal++;
            }
            // The remaining children go to the Children property. The other two classes here
            // assign to a property named BaseHtmlElement instead.
            result.Children = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, childOrdinal);
            return result;
        }

        /// <summary>
        /// Writes a dt start tag, the non-null attributes in declared order, UnknownAttributes,
        /// Decs, the children and the end tag. The order keeps attributes ahead of all content and
        /// puts the optional parts where ReadFrom looks for them.
        /// </summary>
        public override void WriteTo(System.Xml.XmlWriter w)
        {
            // Same namespace URI as the dl and dd writers, so all three round-trip through the
            // same element namespace.
            w.WriteStartElement("dt", "urn:xhtml.ais");
            if (_id != null)
            {
                // Each guard skips a null field, so only attributes that were present on read, or
                // set since, appear in the output.
                w.WriteAttributeString("id", _id.ToString());
            }
            if (_class != null)
            {
                w.WriteAttributeString("class", _class.ToString());
            }
            if (_style != null)
            {
                w.WriteAttributeString("style", _style.ToString());
            }
            if (_title != null)
            {
                w.WriteAttributeString("title", _title.ToString());
            }
            if (_lang != null)
            {
                w.WriteAttributeString("lang", _lang.ToString());
            }
            if (_dir != null)
            {
                w.WriteAttributeString("dir", _dir.ToString());
            }
            if (_onclick != null)
            {
                w.WriteAttributeString("onclick", _onclick.ToString());
            }
            if (_ondblclick != null)
            {
                w.WriteAttributeString("ondblclick", _ondblclick.ToString());
            }
            if (_onmousedown != null)
            {
                w.WriteAttributeString("onmousedown", _onmousedown.ToString());
            }
            if (_onmouseup != null)
            {
                w.WriteAttributeString("onmouseup", _onmouseup.ToString());
            }
            if (_onmouseover != null)
            {
                w.WriteAttributeString("onmouseover", _onmouseover.ToString());
            }
            if (_onmousemove != null)
            {
                w.WriteAttributeString("onmousemove", _onmousemove.ToString());
            }
            if (_onmouseout != null)
            {
                w.WriteAttributeString("onmouseout", _onmouseout.ToString());
            }
            if (_onkeypress != null)
            {
                w.WriteAttributeString("onkeypress", _onkeypress.ToString());
            }
            if (_onkeydown != null)
            {
                w.WriteAttributeString("onkeydown", _onkeydown.ToString());
            }
            if (_onkeyup != null)
            {
                w.WriteAttributeString("onkeyup", _onkeyup.ToString());
            }
            // Comes after every plain attribute; after this point the writer has child content and
            // no longer accepts attributes.
            if (this.UnknownAttributes != null)
            {
                this.UnknownAttributes.WriteTo(w);
            }
            if (this.Decs != null)
            {
                this.Decs.WriteTo(w);
            }
            // Children are taken from the inherited field directly, after UnknownAttributes and
            // Decs.
            MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }

        /// <summary>
        /// True when obj is a DefinitionTerm or a derived type and each of the sixteen attribute
        /// fields matches under MyUtils.CheckEqualObjects. Only these attribute fields are
        /// compared, and the chain stops at the first mismatch.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && typeof(DefinitionTerm).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(this._id, ((DefinitionTerm)obj)._id) && MyUtils.CheckEqualObjects(this._class, ((DefinitionTerm)obj)._class) && MyUtils.CheckEqualObjects(this._style, ((DefinitionTerm)obj)._style) && MyUtils.CheckEqualObjects(this._title, ((DefinitionTerm)obj)._title) && MyUtils.CheckEqualObjects(this._lang, ((DefinitionTerm)obj)._lang) && MyUtils.CheckEqualObjects(this._dir, ((DefinitionTerm)obj)._dir) && MyUtils.CheckEqualObjects(this._onclick, ((DefinitionTerm)obj)._onclick) && MyUtils.CheckEqualObjects(this._ondblclick, ((DefinitionTerm)obj)._ondblclick) && MyUtils.CheckEqualObjects(this._onmousedown, ((DefinitionTerm)obj)._onmousedown) && MyUtils.CheckEqualObjects(this._onmouseup, ((DefinitionTerm)obj)._onmouseup) && MyUtils.CheckEqualObjects(this._onmouseover, ((DefinitionTerm)obj)._onmouseover) && MyUtils.CheckEqualObjects(this._onmousemove, ((DefinitionTerm)obj)._onmousemove) && MyUtils.CheckEqualObjects(this._onmouseout, ((DefinitionTerm)obj)._onmouseout) && MyUtils.CheckEqualObjects(this._onkeypress, ((DefinitionTerm)obj)._onkeypress) && MyUtils.CheckEqualObjects(this._onkeydown, ((DefinitionTerm)obj)._onkeydown) && MyUtils.CheckEqualObjects(this._onkeyup, ((DefinitionTerm)obj)._onkeyup));
        }

        /// <summary>
        /// Delegates to the base class; the attribute fields compared in Equals are not combined
        /// here.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Node for a dd element, derived from Flow. It carries the same sixteen attributes as
    /// DefinitionTerm. Its child list is reached through the inherited BaseHtmlElement property on
    /// read and the inherited _BaseHtmlElementCollection field on write.
    /// </summary>
    public class DefinitionDescription : Flow
    {
        /// <summary>
        /// Attribute values as read or set, with null meaning absent; WriteTo writes only the
        /// non-null ones.
        /// </summary>
        protected  string _id; 
        protected  string _class; 
        protected  string _style; 
        protected  string _title; 
        protected  string _lang; 
        protected  string _dir; 
        protected  string _onclick; 
        protected  string _ondblclick; 
        protected  string _onmousedown; 
        protected  string _onmouseup; 
        protected  string _onmouseover; 
        protected  string _onmousemove; 
        protected  string _onmouseout; 
        protected  string _onkeypress; 
        protected  string _onkeydown; 
        protected  string _onkeyup; 

        /// <summary>
        /// Leaves all attributes null; ReadFrom fills them through the properties afterwards.
        /// </summary>
        public DefinitionDescription() 
        {
        }

        /// <summary>
        /// Stores the sixteen values as given. Children are not taken here and must be assigned
        /// separately.
        /// </summary>
        public DefinitionDescription( string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup)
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
        /// Plain accessors without validation; a null value leaves the attribute out of the next
        /// written dd.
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
        /// Same read sequence as the dl and dt readers: attributes, then an optional
        /// unknownAttributes at index 0, then an optional decs right after, then all remaining
        /// children. No check is made that the element really is a dd.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
        {
            DefinitionDescription result = new DefinitionDescription();
            // Counts child nodes already consumed, so the list reader below starts after the
            // optional front children.
            int childOrdinal = 0; 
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
            // Tested only at index 0. If the first child has another name, such as decs, the
            // ordinal stays 0 and this block is skipped.
            if (childOrdinal < element.ChildNodes.Count && element.ChildNodes[childOrdinal].LocalName == "unknownAttributes")
            {                
                result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[childOrdinal]);
                childOrdinal++;
            }
            // With children [unknownAttributes, decs, p], the ordinal reaches 2 after this block,
            // and the list reading starts at p.
            if (childOrdinal < element.ChildNodes.Count && element.ChildNodes[childOrdinal].LocalName == "decs")
            {                
                result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[childOrdinal]);
                childOrdinal++;
            }
            // The rest of the children go through the inherited BaseHtmlElement property, as in
            // DefinitionList rather than DefinitionTerm.
            result.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, childOrdinal);
            return result;
        }

        /// <summary>
        /// The write order mirrors ReadFrom so a dd written here reads back with the same layout.
        /// Attributes come first because XmlWriter rejects them once content has begun.
        /// UnknownAttributes and Decs come before the children because ReadFrom finds them only at
        /// the front.
        /// </summary>
        public override void WriteTo(System.Xml.XmlWriter w)
        {
            // Uses the same namespace URI as the dl and dt writers.
            w.WriteStartElement("dd", "urn:xhtml.ais");
            if (_id != null)
            {
                w.WriteAttributeString("id", _id.ToString());
            }
            if (_class != null)
            {
                w.WriteAttributeString("class", _class.ToString());
            }
            if (_style != null)
            {
                w.WriteAttributeString("style", _style.ToString());
            }
            if (_title != null)
            {
                w.WriteAttributeString("title", _title.ToString());
            }
            if (_lang != null)
            {
                w.WriteAttributeString("lang", _lang.ToString());
            }
            if (_dir != null)
            {
                w.WriteAttributeString("dir", _dir.ToString());
            }
            if (_onclick != null)
            {
                w.WriteAttributeString("onclick", _onclick.ToString());
            }
            if (_ondblclick != null)
            {
                w.WriteAttributeString("ondblclick", _ondblclick.ToString());
            }
            if (_onmousedown != null)
            {
                w.WriteAttributeString("onmousedown", _onmousedown.ToString());
            }
            if (_onmouseup != null)
            {
                w.WriteAttributeString("onmouseup", _onmouseup.ToString());
            }
            if (_onmouseover != null)
            {
                w.WriteAttributeString("onmouseover", _onmouseover.ToString());
            }
            if (_onmousemove != null)
            {
                w.WriteAttributeString("onmousemove", _onmousemove.ToString());
            }
            if (_onmouseout != null)
            {
                w.WriteAttributeString("onmouseout", _onmouseout.ToString());
            }
            if (_onkeypress != null)
            {
                w.WriteAttributeString("onkeypress", _onkeypress.ToString());
            }
            if (_onkeydown != null)
            {
                w.WriteAttributeString("onkeydown", _onkeydown.ToString());
            }
            if (_onkeyup != null)
            {
                w.WriteAttributeString("onkeyup", _onkeyup.ToString());
            }
            // Must follow the last WriteAttributeString call, since it begins the content ReadFrom
            // expects as the first child.
            if (this.UnknownAttributes != null)
            {
                this.UnknownAttributes.WriteTo(w);
            }
            if (this.Decs != null)
            {
                this.Decs.WriteTo(w);
            }
            // Children are written last and straight from the inherited field.
            MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }

        /// <summary>
        /// True when obj is a DefinitionDescription or a derived type and all sixteen attribute
        /// fields match under MyUtils.CheckEqualObjects. Only attribute fields are compared, and
        /// evaluation stops at the first field that differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && typeof(DefinitionDescription).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(this._id, ((DefinitionDescription)obj)._id) && MyUtils.CheckEqualObjects(this._class, ((DefinitionDescription)obj)._class) && MyUtils.CheckEqualObjects(this._style, ((DefinitionDescription)obj)._style) && MyUtils.CheckEqualObjects(this._title, ((DefinitionDescription)obj)._title) && MyUtils.CheckEqualObjects(this._lang, ((DefinitionDescription)obj)._lang) && MyUtils.CheckEqualObjects(this._dir, ((DefinitionDescription)obj)._dir) && MyUtils.CheckEqualObjects(this._onclick, ((DefinitionDescription)obj)._onclick) && MyUtils.CheckEqualObjects(this._ondblclick, ((DefinitionDescription)obj)._ondblclick) && MyUtils.CheckEqualObjects(this._onmousedown, ((DefinitionDescription)obj)._onmousedown) && MyUtils.CheckEqualObjects(this._onmouseup, ((DefinitionDescription)obj)._onmouseup) && MyUtils.CheckEqualObjects(this._onmouseover, ((DefinitionDescription)obj)._onmouseover) && MyUtils.CheckEqualObjects(this._onmousemove, ((DefinitionDescription)obj)._onmousemove) && MyUtils.CheckEqualObjects(this._onmouseout, ((DefinitionDescription)obj)._onmouseout) && MyUtils.CheckEqualObjects(this._onkeypress, ((DefinitionDescription)obj)._onkeypress) && MyUtils.CheckEqualObjects(this._onkeydown, ((DefinitionDescription)obj)._onkeydown) && MyUtils.CheckEqualObjects(this._onkeyup, ((DefinitionDescription)obj)._onkeyup));
        }

        /// <summary>
        /// Delegates to the base class; the attribute fields compared in Equals are not combined
        /// into the hash here.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
