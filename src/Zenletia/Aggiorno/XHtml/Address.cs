// Automatically generated

using System;
using System.Collections.Generic;

using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
    /// <summary>
    /// Models an address element as sixteen optional string attributes plus an ordered list of
    /// child elements. ReadFrom builds an instance from an XmlElement, and WriteTo serializes it
    /// back as an "address" element in the "urn:xhtml.ais" namespace. Both methods follow the same
    /// child order: unknownAttributes, then decs, then content.
    /// </summary>
    public class Address : BaseHtmlElement
    {
        /// <summary>
        /// A null field means the attribute is absent: WriteTo skips null fields. An empty string
        /// is not null, so WriteTo still emits it as an attribute with an empty value.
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
        /// Holds the content children in document order. The default constructor and ReadFrom set
        /// it, so neither leaves it null.
        /// </summary>
        protected List<BaseHtmlElement> _BaseHtmlElementCollection;

        /// <summary>
        /// Leaves all sixteen attribute fields null, so a node built this way and written at once
        /// produces an element with no attributes and no children.
        /// </summary>
        public Address()
        {
            this._BaseHtmlElementCollection = new List<BaseHtmlElement>();
        }

        /// <summary>
        /// The parameters follow the field order, and each attribute string is stored as given.
        /// </summary>
        public Address(string _id,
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
            IList<BaseHtmlElement> _BaseHtmlElementCollection)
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
            // Copies the caller's list into a new List, so later adds or removes on the argument
            // do not change this node. A null argument makes the List constructor throw
            // ArgumentNullException.
            this._BaseHtmlElementCollection = new List<BaseHtmlElement>(_BaseHtmlElementCollection);
        }

        /// <summary>
        /// Each attribute property is a plain read and write of its field, with no validation. They
        /// are virtual, so a subclass may override them.
        /// </summary>
        public virtual string Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        public virtual string Class
        {
            get { return this._class; }
            set { this._class = value; }
        }

        public virtual string Style
        {
            get { return this._style; }
            set { this._style = value; }
        }

        public virtual string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }

        public virtual string Lang
        {
            get { return this._lang; }
            set { this._lang = value; }
        }

        public virtual string Dir
        {
            get { return this._dir; }
            set { this._dir = value; }
        }

        public virtual string Onclick
        {
            get { return this._onclick; }
            set { this._onclick = value; }
        }

        public virtual string Ondblclick
        {
            get { return this._ondblclick; }
            set { this._ondblclick = value; }
        }

        public virtual string Onmousedown
        {
            get { return this._onmousedown; }
            set { this._onmousedown = value; }
        }

        public virtual string Onmouseup
        {
            get { return this._onmouseup; }
            set { this._onmouseup = value; }
        }

        public virtual string Onmouseover
        {
            get { return this._onmouseover; }
            set { this._onmouseover = value; }
        }

        public virtual string Onmousemove
        {
            get { return this._onmousemove; }
            set { this._onmousemove = value; }
        }

        public virtual string Onmouseout
        {
            get { return this._onmouseout; }
            set { this._onmouseout = value; }
        }

        public virtual string Onkeypress
        {
            get { return this._onkeypress; }
            set { this._onkeypress = value; }
        }

        public virtual string Onkeydown
        {
            get { return this._onkeydown; }
            set { this._onkeydown = value; }
        }

        public virtual string Onkeyup
        {
            get { return this._onkeyup; }
            set { this._onkeyup = value; }
        }

        /// <summary>
        /// The setter stores the given list itself, not a copy, so the caller and this node share
        /// it afterwards.
        /// </summary>
        public virtual IList<BaseHtmlElement> BaseHtmlElement
        {
            get { return this._BaseHtmlElementCollection; }
            // The cast requires the value to be a List<BaseHtmlElement> at run time. Any other
            // IList implementation makes the setter throw InvalidCastException.
            set { this._BaseHtmlElementCollection = (List<BaseHtmlElement>)value; }
        }

        /// <summary>
        /// Always builds a plain Address, never a subclass, and returns it as AbstractSyntaxNode,
        /// so callers must cast. Attributes are looked up by unprefixed name. For a name that is
        /// missing, XmlAttributeCollection's indexer yields null, which is passed on to
        /// GetAttributeValue.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            Address result = new Address();
            // Counts the special leading child nodes consumed so far. The content read then starts
            // from this position.
            int index = 0;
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
            // The bounds test comes first, so an element with no children never indexes
            // ChildNodes. The match is by LocalName only, so the node's prefix and namespace are
            // not checked.
            if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "unknownAttributes"))
            {
                // The result of ReadSingleFrom is cast to UnknownAttributes, so if it returns any
                // other node type, the cast throws InvalidCastException.
                result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]);;
                index++;
            }
            // This check only runs at the current index, so the order matters. For example, with
            // children [decs, unknownAttributes, p], the first test fails at index 0, decs is
            // taken at index 0, and index becomes 1. unknownAttributes then ends up in the content
            // list alongside p.
            if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "decs"))
            {
                result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]);;
                index++;
            }
            // Content children start at index, which skips the zero, one or two special nodes
            // already consumed. For example, with unknownAttributes and decs both present, content
            // is read from child index 2.
            result.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, index);
            // The returned node holds a freshly read content list from ReadManyFromChilds,
            // assigned through the list-typed setter.
            return result;
        }

        /// <summary>
        /// Writes in the same order that ReadFrom expects: attributes, then unknownAttributes, then
        /// decs, then content. Output from this method can therefore be read back into an equal
        /// node.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            // The element name and namespace are fixed here, while ReadFrom matches child node
            // names without checking any namespace.
            w.WriteStartElement("address", "urn:xhtml.ais");
            if (this._id != null)
                w.WriteAttributeString("id", String.Format("{0}", this._id));
            if (this._class != null)
                w.WriteAttributeString("class", String.Format("{0}", this._class));
            if (this._style != null)
                w.WriteAttributeString("style", String.Format("{0}", this._style));
            if (this._title != null)
                w.WriteAttributeString("title", String.Format("{0}", this._title));
            if (this._lang != null)
                w.WriteAttributeString("lang", String.Format("{0}", this._lang));
            if (this._dir != null)
                w.WriteAttributeString("dir", String.Format("{0}", this._dir));
            if (this._onclick != null)
                w.WriteAttributeString("onclick", String.Format("{0}", this._onclick));
            if (this._ondblclick != null)
                w.WriteAttributeString("ondblclick", String.Format("{0}", this._ondblclick));
            if (this._onmousedown != null)
                w.WriteAttributeString("onmousedown", String.Format("{0}", this._onmousedown));
            if (this._onmouseup != null)
                w.WriteAttributeString("onmouseup", String.Format("{0}", this._onmouseup));
            if (this._onmouseover != null)
                w.WriteAttributeString("onmouseover", String.Format("{0}", this._onmouseover));
            if (this._onmousemove != null)
                w.WriteAttributeString("onmousemove", String.Format("{0}", this._onmousemove));
            if (this._onmouseout != null)
                w.WriteAttributeString("onmouseout", String.Format("{0}", this._onmouseout));
            if (this._onkeypress != null)
                w.WriteAttributeString("onkeypress", String.Format("{0}", this._onkeypress));
            if (this._onkeydown != null)
                w.WriteAttributeString("onkeydown", String.Format("{0}", this._onkeydown));
            if (this._onkeyup != null)
                w.WriteAttributeString("onkeyup", String.Format("{0}", this._onkeyup));
            // Written before Decs so that, on reading, it sits at child index 0 where ReadFrom
            // looks for it first.
            if (this.UnknownAttributes != null)
            {
                			this.UnknownAttributes.WriteTo(w);
            }
            // Written after UnknownAttributes and before the content, matching the second slot
            // that ReadFrom checks.
            if (this.Decs != null)
            {
            			this.Decs.WriteTo(w);
            }
            // Content goes last, so on reading, ReadFrom finds it after the zero, one or two
            // special nodes.
            MyUtils.WriteAllTo<BaseHtmlElement>(this._BaseHtmlElementCollection, w);
            // Closes the element opened by WriteStartElement. Every path through this method
            // reaches this call, so each call writes exactly one element.
            w.WriteEndElement();
        }

        /// <summary>
        /// Two nodes are equal when every attribute and the child list match. UnknownAttributes and
        /// Decs take no part in the comparison. The type test accepts subclasses of Address, so the
        /// check is not symmetric between a base node and a derived one. A null obj is
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The casts to Address are only reached after the type test succeeds, because && stops
            // at the first false operand. The comparison also stops at the first attribute that
            // differs.
            return ((obj != null && typeof(Address).IsAssignableFrom(obj.GetType()))
                        && MyUtils.CheckEqualObjects(_id, ((Address)obj)._id)
                        && MyUtils.CheckEqualObjects(_class, ((Address)obj)._class)
                        && MyUtils.CheckEqualObjects(_style, ((Address)obj)._style)
                        && MyUtils.CheckEqualObjects(_title, ((Address)obj)._title)
                        && MyUtils.CheckEqualObjects(_lang, ((Address)obj)._lang)
                        && MyUtils.CheckEqualObjects(_dir, ((Address)obj)._dir)
                        && MyUtils.CheckEqualObjects(_onclick, ((Address)obj)._onclick)
                        && MyUtils.CheckEqualObjects(_ondblclick, ((Address)obj)._ondblclick)
                        && MyUtils.CheckEqualObjects(_onmousedown, ((Address)obj)._onmousedown)
                        && MyUtils.CheckEqualObjects(_onmouseup, ((Address)obj)._onmouseup)
                        && MyUtils.CheckEqualObjects(_onmouseover, ((Address)obj)._onmouseover)
                        && MyUtils.CheckEqualObjects(_onmousemove, ((Address)obj)._onmousemove)
                        && MyUtils.CheckEqualObjects(_onmouseout, ((Address)obj)._onmouseout)
                        && MyUtils.CheckEqualObjects(_onkeypress, ((Address)obj)._onkeypress)
                        && MyUtils.CheckEqualObjects(_onkeydown, ((Address)obj)._onkeydown)
                        && MyUtils.CheckEqualObjects(_onkeyup, ((Address)obj)._onkeyup)
                        && MyUtils.ElementsEquals(_BaseHtmlElementCollection, ((Address)obj)._BaseHtmlElementCollection)
            );
        }

        /// <summary>
        /// The hash comes from the base class rather than from the attributes and children that
        /// Equals compares here.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
