/*
 * Models a stylesheet as a tree of nodes that write themselves to XML and can be rebuilt from it.
 * Each node's WriteTo emits one element in the urn:ais.css namespace. String fields become
 * attributes and are left out when null, and child nodes are nested as child elements. Each node's
 * static ReadFrom, which hides the base ReadFrom with new, reads the same attributes and children
 * back in the same order. Css is the root and holds a list of StylesheetContent, whose kinds here
 * are Import, Media and Page; Medium, PseudoPage and Property are leaves that carry one ident.
 * Equals compares field by field, and compares lists through MyUtils.ElementsEquals.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.CSS
{
	/// <summary>
	/// Node with no fields: it writes an empty header_comment element and equals any HeaderComment,
	/// including a subclass instance, but never null.
	/// </summary>
	public class HeaderComment : AbstractSyntaxNode
	{
		public HeaderComment()
		{
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("header_comment", "urn:ais.css");
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			return obj != null && typeof(HeaderComment).IsAssignableFrom(obj.GetType());
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.CSS
{
	/// <summary>
	/// Base for the kinds of content a Css holds. Its own Equals accepts anything assignable to
	/// StylesheetContent, so a plain StylesheetContent compares equal to any Import, Media or Page
	/// passed in, while those subclasses' Equals also check their own fields.
	/// </summary>
	public class StylesheetContent : AbstractSyntaxNode
	{
		public StylesheetContent()
		{
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("stylesheet_content", "urn:ais.css");
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			return obj != null && typeof(StylesheetContent).IsAssignableFrom(obj.GetType());
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.CSS
{
	/// <summary>
	/// Root node: an optional charset string and filename as attributes, followed by the stylesheet
	/// contents as direct children.
	/// </summary>
	public class Css : AbstractSyntaxNode
	{
		protected string _charset_string;
		protected string _filename;
		protected List<StylesheetContent> _stylesheet_contentCollection;

		public Css()
		{
			_stylesheet_contentCollection = new List<StylesheetContent>();
		}

		/// <summary>
		/// The list is copied, so later changes to the caller's list do not reach this node; a null
		/// list throws from the List constructor.
		/// </summary>
		public Css(string _charset_string, string _filename, IList<StylesheetContent> _stylesheet_contentCollection)
		{
			this._charset_string = _charset_string;
			this._filename = _filename;
			this._stylesheet_contentCollection = new List<StylesheetContent>(_stylesheet_contentCollection);
		}

		public virtual string CharsetString
		{
			get { return _charset_string; }
			set { _charset_string = value; }
		}

		public virtual string Filename
		{
			get { return _filename; }
			set { _filename = value; }
		}

		public virtual IList<StylesheetContent> StylesheetContent
		{
			get { return _stylesheet_contentCollection; }
			// The setter casts, so the value must be a List<StylesheetContent>; any other IList
			// implementation fails with InvalidCastException.
			set { _stylesheet_contentCollection = (List<StylesheetContent>)value; }
		}

		/// <summary>
		/// Reads both attributes by name, then reads the children from index 0 as stylesheet
		/// content, matching the order WriteTo produces.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Css ret = new Css();
			int nextChild = 0;
			ret.CharsetString = MyUtils.GetAttributeValue(element.Attributes["charset_string"]);
			ret.Filename = MyUtils.GetAttributeValue(element.Attributes["filename"]);
			ret.StylesheetContent = MyUtils.ReadManyFromChilds<StylesheetContent>(element, nextChild);
			return ret;
		}

		/// <summary>
		/// Attributes have to be written before any child element, because XmlWriter rejects
		/// attributes once element content has started; so the collection is written last.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("css", "urn:ais.css");
			if (_charset_string != null)
			{
				w.WriteAttributeString("charset_string", _charset_string.ToString());
			}
			if (_filename != null)
			{
				w.WriteAttributeString("filename", _filename.ToString());
			}
			MyUtils.WriteAllTo(_stylesheet_contentCollection, w);
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			// Checks the type, then the charset, the filename and the contents list, and stops at
			// the first mismatch.
			return (((obj != null && typeof(Css).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_charset_string, ((Css)(obj))._charset_string)) && MyUtils.CheckEqualObjects(_filename, ((Css)(obj))._filename)) && MyUtils.ElementsEquals(_stylesheet_contentCollection, ((Css)(obj))._stylesheet_contentCollection));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.CSS
{
	/// <summary>
	/// Import rule: an import string and its type as attributes, then a list of media as child
	/// elements.
	/// </summary>
	public class Import : StylesheetContent
	{
		protected string _import_string;
		protected string _import_string_type;
		protected List<Medium> _mediumCollection;

		public Import()
		{
			_mediumCollection = new List<Medium>();
		}

		public Import(string _import_string, string _import_string_type, IList<Medium> _mediumCollection)
		{
			this._import_string = _import_string;
			this._import_string_type = _import_string_type;
			// Copies the media list, so the caller keeps its own list; a null argument throws.
			this._mediumCollection = new List<Medium>(_mediumCollection);
		}

		public virtual string ImportString
		{
			get { return _import_string; }
			set { _import_string = value; }
		}

		public virtual string ImportStringType
		{
			get { return _import_string_type; }
			set { _import_string_type = value; }
		}

		public virtual IList<Medium> Medium
		{
			get { return _mediumCollection; }
			// As with Css, only a List<Medium> survives the cast in this setter.
			set { _mediumCollection = (List<Medium>)value; }
		}

		/// <summary>
		/// Reads the two attributes by name and takes the children from index 0 as Medium nodes,
		/// the reverse of WriteTo.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Import ret = new Import();
			int nextChild = 0;
			ret.ImportString = MyUtils.GetAttributeValue(element.Attributes["import_string"]);
			ret.ImportStringType = MyUtils.GetAttributeValue(element.Attributes["import_string_type"]);
			ret.Medium = MyUtils.ReadManyFromChilds<Medium>(element, nextChild);
			return ret;
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("import", "urn:ais.css");
			if (_import_string != null)
			{
				w.WriteAttributeString("import_string", _import_string.ToString());
			}
			if (_import_string_type != null)
			{
				w.WriteAttributeString("import_string_type", _import_string_type.ToString());
			}
			MyUtils.WriteAllTo(_mediumCollection, w);
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			return (((obj != null && typeof(Import).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_import_string, ((Import)(obj))._import_string)) && MyUtils.CheckEqualObjects(_import_string_type, ((Import)(obj))._import_string_type)) && MyUtils.ElementsEquals(_mediumCollection, ((Import)(obj))._mediumCollection));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.CSS
{
	/// <summary>
	/// Media block: unlike Css and Import, its two lists are each wrapped in their own element,
	/// mediae and rulesets, so the two sequences stay apart in the XML.
	/// </summary>
	public class Media : StylesheetContent
	{
		protected List<Medium> mediae;
		protected List<Ruleset> rulesets;

		public Media()
		{
			mediae = new List<Medium>();
			rulesets = new List<Ruleset>();
		}

		public Media(IList<Medium> mediae, IList<Ruleset> rulesets)
		{
			this.mediae = new List<Medium>(mediae);
			this.rulesets = new List<Ruleset>(rulesets);
		}

		public virtual IList<Medium> Mediae
		{
			get { return mediae; }
			set { mediae = (List<Medium>)value; }
		}

		public virtual IList<Ruleset> Rulesets
		{
			get { return rulesets; }
			set { rulesets = (List<Ruleset>)value; }
		}

		/// <summary>
		/// Relies on position: child node 0 must be the mediae wrapper and child node 1 the
		/// rulesets wrapper, each cast to XmlElement and read as a whole. A non-element node at
		/// either index fails the cast.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Media ret = new Media();
			int nextChild = 0;
			ret.Mediae = MyUtils.ReadManyFromChilds<Medium>((XmlElement)element.ChildNodes[nextChild]);
			nextChild++;
			ret.Rulesets = MyUtils.ReadManyFromChilds<Ruleset>((XmlElement)element.ChildNodes[nextChild]);
			nextChild++;
			return ret;
		}

		/// <summary>
		/// Writes the wrappers in the same order ReadFrom reads them; changing the order in only
		/// one of the two methods breaks reading.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("media", "urn:ais.css");
			w.WriteStartElement("mediae", "urn:ais.css");
			MyUtils.WriteAllTo(mediae, w);
			w.WriteEndElement();
			w.WriteStartElement("rulesets", "urn:ais.css");
			MyUtils.WriteAllTo(rulesets, w);
			w.WriteEndElement();
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			return ((obj != null && typeof(Media).IsAssignableFrom(obj.GetType()) && MyUtils.ElementsEquals(mediae, ((Media)(obj)).mediae)) && MyUtils.ElementsEquals(rulesets, ((Media)(obj)).rulesets));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.CSS
{
	/// <summary>
	/// Leaf naming one medium by its ident attribute; ReadFrom sets only that attribute.
	/// </summary>
	public class Medium : AbstractSyntaxNode
	{
		protected string _ident;

		public Medium()
		{
		}

		public Medium(string _ident)
		{
			this._ident = _ident;
		}

		public virtual string Ident
		{
			get { return _ident; }
			set { _ident = value; }
		}

		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new Medium() {
				Ident = MyUtils.GetAttributeValue(element.Attributes["ident"])
				};
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("medium", "urn:ais.css");
			if (_ident != null)
			{
				w.WriteAttributeString("ident", _ident.ToString());
			}
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			return (obj != null && typeof(Medium).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_ident, ((Medium)(obj))._ident));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.CSS
{
	/// <summary>
	/// Page rule: an optional PseudoPage followed by declarations, all as child elements.
	/// </summary>
	public class Page : StylesheetContent
	{
		protected PseudoPage _pseudo_page;
		protected List<Declaration> _declarationCollection;

		public Page()
		{
			_declarationCollection = new List<Declaration>();
		}

		public Page(PseudoPage _pseudo_page, IList<Declaration> _declarationCollection)
		{
			this._pseudo_page = _pseudo_page;
			this._declarationCollection = new List<Declaration>(_declarationCollection);
		}

		public virtual PseudoPage PseudoPage
		{
			get { return _pseudo_page; }
			set { _pseudo_page = value; }
		}

		public virtual IList<Declaration> Declaration
		{
			get { return _declarationCollection; }
			set { _declarationCollection = (List<Declaration>)value; }
		}

		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Page ret = new Page();
			int nextChild = 0;
			// The first child counts as the pseudo page only if its local name is pseudo_page, and
			// the declarations then start after it. For children [pseudo_page, d1, d2], nextChild
			// becomes 1 and d1, d2 are read as declarations; for [d1, d2] it stays 0. The count
			// test keeps an element with no children from being indexed.
			if (((nextChild < element.ChildNodes.Count) 
						&& (element.ChildNodes[nextChild].LocalName == "pseudo_page")))
			{
				ret.PseudoPage = (PseudoPage)MyUtils.ReadSingleFrom(element.ChildNodes[nextChild]);
				nextChild = (nextChild + 1);
			}
			ret.Declaration = MyUtils.ReadManyFromChilds<Declaration>(element, nextChild);
			return ret;
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("page", "urn:ais.css");
			// The pseudo page is written first so that ReadFrom finds it at index 0.
			if (this.PseudoPage != null)
			{
				this.PseudoPage.WriteTo(w);
			}
			MyUtils.WriteAllTo(_declarationCollection, w);
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			return ((obj != null && typeof(Page).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_pseudo_page, ((Page)(obj))._pseudo_page)) && MyUtils.ElementsEquals(_declarationCollection, ((Page)(obj))._declarationCollection));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.CSS
{
	/// <summary>
	/// Leaf holding the ident of a pseudo page; it is written as pseudo_page, the exact name
	/// Page.ReadFrom looks for.
	/// </summary>
	public class PseudoPage : AbstractSyntaxNode
	{
		protected string _ident;

		public PseudoPage()
		{
		}

		public PseudoPage(string _ident)
		{
			this._ident = _ident;
		}

		public virtual string Ident
		{
			get { return _ident; }
			set { _ident = value; }
		}

		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new PseudoPage() {
				Ident = MyUtils.GetAttributeValue(element.Attributes["ident"])
				};
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("pseudo_page", "urn:ais.css");
			if (_ident != null)
			{
				w.WriteAttributeString("ident", _ident.ToString());
			}
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			return (obj != null && typeof(PseudoPage).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_ident, ((PseudoPage)(obj))._ident));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.CSS
{
	/// <summary>
	/// Leaf holding one property ident as an attribute.
	/// </summary>
	public class Property : AbstractSyntaxNode
	{
		protected string _ident;

		public Property()
		{
		}

		public Property(string _ident)
		{
			this._ident = _ident;
		}

		public virtual string Ident
		{
			get { return _ident; }
			set { _ident = value; }
		}

		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new Property() {
				Ident = MyUtils.GetAttributeValue(element.Attributes["ident"])
				};
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("property", "urn:ais.css");
			if (_ident != null)
			{
				w.WriteAttributeString("ident", _ident.ToString());
			}
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			// Unlike Medium and PseudoPage, which use CheckEqualObjects, this compares the ident
			// through CheckEqualStrings with a true flag.
			return (obj != null && typeof(Property).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualStrings(_ident, ((Property)(obj))._ident, true));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
