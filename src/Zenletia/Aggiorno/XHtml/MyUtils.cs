/*
 * Models an XHTML syntax tree as node classes. Each class writes itself as an element in the
 * urn:xhtml.ais namespace through an XmlWriter, and most can rebuild themselves from an XmlElement
 * with a static ReadFrom. Every node derives from AbstractSyntaxNode, so a whole tree is
 * serialized by calling WriteTo on the root, and container nodes call it on each child through
 * MyUtils.WriteAllTo. For the HTML element types, writing follows one order: start tag, own
 * attributes, optional UnknownAttributes and Decs children, then the child list. The ReadFrom
 * methods expect that same order: attributes first, then the two optional parts at fixed leading
 * positions, then the remaining children handed to MyUtils.ReadManyFromChilds from the advanced
 * index. Equality compares field values through MyUtils helpers, while each GetHashCode returns
 * the base hash.
 */
using System;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// Root of every node type here; WriteTo is the only member a node must supply, and container nodes
/// serialize their subtree by calling it on each child in turn.
/// </summary>
public abstract class AbstractSyntaxNode
{
	public abstract void WriteTo(System.Xml.XmlWriter w);
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Holds a name/value pair as plain strings; either may be null, and WriteTo then leaves that
	/// attribute off.
	/// </summary>
	public class UnknownAttribute : AbstractSyntaxNode
	{
		protected string _name;
		protected string _value;
		
		/// <summary>
		/// Reads the name and value attributes through MyUtils.GetAttributeValue; the element's own
		/// tag name and namespace are not checked.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			UnknownAttribute rslt = new UnknownAttribute();
			rslt.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			rslt.Value = MyUtils.GetAttributeValue(element.Attributes["value"]);
			return rslt;
		}
		
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("unknownAttribute", "urn:xhtml.ais");
			
			// Null fields are skipped rather than written as empty strings, so a null name and an
			// empty name produce different XML.
			if(this._name != null)
			{
			w.WriteAttributeString("name", this._name.ToString());
			}
			
			if(this._value != null)
			{
			w.WriteAttributeString("value", this._value.ToString());
			}
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			// IsAssignableFrom also accepts instances of derived types; the two strings are then
			// compared with MyUtils.CheckEqualObjects, and && stops at the first mismatch.
			return (obj != null && typeof(UnknownAttribute).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_name,((UnknownAttribute)obj)._name) && MyUtils.CheckEqualObjects(_value,((UnknownAttribute)obj)._value));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public UnknownAttribute()
		{
		}
		
		
		public UnknownAttribute (string _name, string _value)
		{
			this._name = _name;
			this._value = _value;
		}
		#endregion
		
		#region Properties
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
		#endregion
	}
	
	
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Ordered list of UnknownAttribute nodes, written as one unknownAttributes wrapper element
	/// that holds the entries in list order.
	/// </summary>
	public class UnknownAttributes : AbstractSyntaxNode
	{
		protected List<UnknownAttribute> _unknownAttributeCollection;
		
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			UnknownAttributes rslt = new UnknownAttributes();
			Int32 index = 0;
			// index stays 0 because this element has no leading optional children, so its whole
			// child list goes to MyUtils.ReadManyFromChilds.
			rslt.UnknownAttribute = MyUtils.ReadManyFromChilds<UnknownAttribute>(element,index);
			return rslt;
		}
		
		
		public override void WriteTo(XmlWriter w)
		{
			// Comment, Spaces, LiteralTextNode and UnknownTag find this wrapper by the LocalName
			// unknownAttributes, so renaming it here stops them from reading it back.
			w.WriteStartElement("unknownAttributes", "urn:xhtml.ais");
			MyUtils.WriteAllTo(_unknownAttributeCollection,w);
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			// Only the lists take part, compared through MyUtils.ElementsEquals.
			return (obj != null && typeof(UnknownAttributes).IsAssignableFrom(obj.GetType()) && MyUtils.ElementsEquals(_unknownAttributeCollection, ((UnknownAttributes)obj)._unknownAttributeCollection));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public UnknownAttributes()
		{
		this._unknownAttributeCollection= new List<UnknownAttribute>();
		}
		
		public UnknownAttributes (IList<UnknownAttribute> _unknownAttributeCollection)
		{
		// Copies the incoming list, so later changes to the caller's list do not reach this node;
		// a null argument makes the List constructor throw ArgumentNullException.
		this._unknownAttributeCollection= new List<UnknownAttribute>(_unknownAttributeCollection);
		}
		#endregion
		
		#region Properties
		public virtual IList<UnknownAttribute> UnknownAttribute
		{
			get
			{
				return this._unknownAttributeCollection;
			}
			set
			{
				// The setter casts to List<UnknownAttribute>, so assigning any other IList, such
				// as an array, throws InvalidCastException. A null value is stored as null.
				this._unknownAttributeCollection = (List<UnknownAttribute>)value;
			}
		}
		#endregion
	}
	
	
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Has no data of its own and writes an empty dec element; PositionDecoration derives from it,
	/// so a Decs list can hold either kind.
	/// </summary>
	public class Dec : AbstractSyntaxNode
	{
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new Dec();
		}
		
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("dec", "urn:xhtml.ais");
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			// Having no fields, any Dec or instance of a derived type such as PositionDecoration
			// passes as equal here.
			return (obj != null && typeof(Dec).IsAssignableFrom(obj.GetType()));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public Dec()
		{
		}
		#endregion
	}
	
	
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Named group of Dec nodes: the name goes to an attribute and the decorations become child
	/// elements.
	/// </summary>
	public class Decs : AbstractSyntaxNode
	{
		protected string _name;
		protected List<Dec> _decCollection;
		
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Decs rslt = new Decs();
			Int32 index = 0;
			rslt.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			// The name comes from an attribute rather than a leading child, so the children are
			// read from position 0.
			rslt.Dec = MyUtils.ReadManyFromChilds<Dec>(element,index);
			return rslt;
		}
		
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("decs", "urn:xhtml.ais");
			
			if(this._name != null)
			{
			w.WriteAttributeString("name", this._name.ToString());
			}
			// Children must follow the name attribute, because XmlWriter throws
			// InvalidOperationException when an attribute is written after child content.
			MyUtils.WriteAllTo(_decCollection,w);
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			return (obj != null && typeof(Decs).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_name,((Decs)obj)._name) && MyUtils.ElementsEquals(_decCollection, ((Decs)obj)._decCollection));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public Decs()
		{
		this._decCollection= new List<Dec>();
		}
		
		public Decs (string _name, IList<Dec> _decCollection)
		{
			this._name = _name;
		// Copies the list as in the other list constructors; a null list throws
		// ArgumentNullException, while a null name is accepted and later omitted by WriteTo.
		this._decCollection= new List<Dec>(_decCollection);
		}
		#endregion
		
		#region Properties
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
		
		public virtual IList<Dec> Dec
		{
			get
			{
				return this._decCollection;
			}
			set
			{
				// Same cast rule as the other list setters: a non-List IList throws
				// InvalidCastException.
				this._decCollection = (List<Dec>)value;
			}
		}
		#endregion
	}
	
	
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Stores eight integers, a start and an end row and column for both an initial and a final
	/// position, each mapped to an attribute of the same name.
	/// </summary>
	public class PositionDecoration : Dec
	{
		protected Int32 _initialStartCol;
		protected Int32 _initialStartRow;
		protected Int32 _initialEndCol;
		protected Int32 _initialEndRow;
		protected Int32 _finalStartCol;
		protected Int32 _finalStartRow;
		protected Int32 _finalEndCol;
		protected Int32 _finalEndRow;
		
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			PositionDecoration rslt = new PositionDecoration();
			// Each value comes from MyUtils.GetIntegerAttributeValue, and whatever it yields for a
			// missing attribute decides whether WriteTo later omits that attribute.
			rslt.InitialStartCol = MyUtils.GetIntegerAttributeValue(element.Attributes["initialStartCol"]);
			rslt.InitialStartRow = MyUtils.GetIntegerAttributeValue(element.Attributes["initialStartRow"]);
			rslt.InitialEndCol = MyUtils.GetIntegerAttributeValue(element.Attributes["initialEndCol"]);
			rslt.InitialEndRow = MyUtils.GetIntegerAttributeValue(element.Attributes["initialEndRow"]);
			rslt.FinalStartCol = MyUtils.GetIntegerAttributeValue(element.Attributes["finalStartCol"]);
			rslt.FinalStartRow = MyUtils.GetIntegerAttributeValue(element.Attributes["finalStartRow"]);
			rslt.FinalEndCol = MyUtils.GetIntegerAttributeValue(element.Attributes["finalEndCol"]);
			rslt.FinalEndRow = MyUtils.GetIntegerAttributeValue(element.Attributes["finalEndRow"]);

			return rslt;
		}
		
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("PositionDecoration", "urn:xhtml.ais");
			
			// -1 suppresses an attribute: InitialStartCol = 4 writes initialStartCol="4", while -1
			// writes no initialStartCol at all. The parameterless constructor leaves every field
			// at 0, so all eight attributes are written as 0 unless they are set.
			if(this._initialStartCol != -1) 
			{
			w.WriteAttributeString("initialStartCol", this._initialStartCol.ToString());
			}
			
			if(this._initialStartRow != -1) 
			{
			w.WriteAttributeString("initialStartRow", this._initialStartRow.ToString());
			}
			
			if(this._initialEndCol != -1) 
			{
			w.WriteAttributeString("initialEndCol", this._initialEndCol.ToString());
			}
			
			if(this._initialEndRow != -1) 
			{
			w.WriteAttributeString("initialEndRow", this._initialEndRow.ToString());
			}
			
			if(this._finalStartCol != -1) 
			{
			w.WriteAttributeString("finalStartCol", this._finalStartCol.ToString());
			}
			
			if(this._finalStartRow != -1) 
			{
			w.WriteAttributeString("finalStartRow", this._finalStartRow.ToString());
			}
			
			if(this._finalEndCol != -1) 
			{
			w.WriteAttributeString("finalEndCol", this._finalEndCol.ToString());
			}
			
			if(this._finalEndRow != -1) 
			{
			w.WriteAttributeString("finalEndRow", this._finalEndRow.ToString());
			}
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			// All eight integers must match, checked one by one through MyUtils.CheckEqualObjects;
			// evaluation stops at the first field that differs.
			return (obj != null && typeof(PositionDecoration).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_initialStartCol,((PositionDecoration)obj)._initialStartCol) && MyUtils.CheckEqualObjects(_initialStartRow,((PositionDecoration)obj)._initialStartRow) && MyUtils.CheckEqualObjects(_initialEndCol,((PositionDecoration)obj)._initialEndCol) && MyUtils.CheckEqualObjects(_initialEndRow,((PositionDecoration)obj)._initialEndRow) && MyUtils.CheckEqualObjects(_finalStartCol,((PositionDecoration)obj)._finalStartCol) && MyUtils.CheckEqualObjects(_finalStartRow,((PositionDecoration)obj)._finalStartRow) && MyUtils.CheckEqualObjects(_finalEndCol,((PositionDecoration)obj)._finalEndCol) && MyUtils.CheckEqualObjects(_finalEndRow,((PositionDecoration)obj)._finalEndRow));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public PositionDecoration()
		{
		}
		
		/// <summary>
		/// Copies the source through its properties, so a derived type that overrides a getter
		/// changes what is copied; a null source throws NullReferenceException at the first
		/// property read.
		/// </summary>
		public PositionDecoration(PositionDecoration source) : this(
			source.InitialStartCol
			, 
			source.InitialStartRow
			, 
			source.InitialEndCol
			, 
			source.InitialEndRow
			, 
			source.FinalStartCol
			, 
			source.FinalStartRow
			, 
			source.FinalEndCol
			, 
			source.FinalEndRow
			)
		{
		}
		
		public PositionDecoration (Int32 _initialStartCol, Int32 _initialStartRow, Int32 _initialEndCol, Int32 _initialEndRow, Int32 _finalStartCol, Int32 _finalStartRow, Int32 _finalEndCol, Int32 _finalEndRow)
		{
			this._initialStartCol = _initialStartCol;
			this._initialStartRow = _initialStartRow;
			this._initialEndCol = _initialEndCol;
			this._initialEndRow = _initialEndRow;
			this._finalStartCol = _finalStartCol;
			this._finalStartRow = _finalStartRow;
			this._finalEndCol = _finalEndCol;
			this._finalEndRow = _finalEndRow;
		}
		#endregion
		
		#region Properties
		public virtual Int32 InitialStartCol
		{
			get
			{
				return this._initialStartCol;
			}
			set
			{
				this._initialStartCol = value;
			}
		}
		
		public virtual Int32 InitialStartRow
		{
			get
			{
				return this._initialStartRow;
			}
			set
			{
				this._initialStartRow = value;
			}
		}
		
		public virtual Int32 InitialEndCol
		{
			get
			{
				return this._initialEndCol;
			}
			set
			{
				this._initialEndCol = value;
			}
		}
		
		public virtual Int32 InitialEndRow
		{
			get
			{
				return this._initialEndRow;
			}
			set
			{
				this._initialEndRow = value;
			}
		}
		
		public virtual Int32 FinalStartCol
		{
			get
			{
				return this._finalStartCol;
			}
			set
			{
				this._finalStartCol = value;
			}
		}
		
		public virtual Int32 FinalStartRow
		{
			get
			{
				return this._finalStartRow;
			}
			set
			{
				this._finalStartRow = value;
			}
		}
		
		public virtual Int32 FinalEndCol
		{
			get
			{
				return this._finalEndCol;
			}
			set
			{
				this._finalEndCol = value;
			}
		}
		
		public virtual Int32 FinalEndRow
		{
			get
			{
				return this._finalEndRow;
			}
			set
			{
				this._finalEndRow = value;
			}
		}
		#endregion
	}
	
	
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Common base for the HTML node types. Each carries an optional UnknownAttributes and an
	/// optional Decs, which derived types write right after their own start tag and attributes and
	/// read from the first two child positions.
	/// </summary>
	public class BaseHtmlElement : AbstractSyntaxNode
	{
		protected UnknownAttributes _unknownAttributes;
		protected Decs _decs;
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("BaseHtmlElement", "urn:xhtml.ais");
			// Both parts are optional; a null part produces no child element, and the ReadFrom
			// methods leave the property null when the matching child is absent.
			if (this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			// Derived types such as Comment, Spaces and UnknownTag override Equals without calling
			// this one, so their UnknownAttributes and Decs do not affect their equality.
			return (obj != null && typeof(BaseHtmlElement).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_unknownAttributes,((BaseHtmlElement)obj)._unknownAttributes) && MyUtils.CheckEqualObjects(_decs,((BaseHtmlElement)obj)._decs));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public BaseHtmlElement()
		{
		}
		
		public BaseHtmlElement (UnknownAttributes _unknownAttributes, Decs _decs)
		{
			this._unknownAttributes = _unknownAttributes;
			this._decs = _decs;
		}
		#endregion
		
		#region Properties
		public virtual UnknownAttributes UnknownAttributes
		{
			get
			{
				return this._unknownAttributes;
			}
			set
			{
				this._unknownAttributes = value;
			}
		}
		
		public virtual Decs Decs
		{
			get
			{
				return this._decs;
			}
			set
			{
				this._decs = value;
			}
		}
		#endregion
	}
	
	
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Text-carrying node: besides the inherited parts it holds one string, written as a content
	/// child element.
	/// </summary>
	public class Comment : BaseHtmlElement
	{
		protected string _content;
		
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Comment rslt = new Comment();
			Int32 index = 0;
			// The optional children are recognised only at fixed positions: unknownAttributes must
			// be child 0, and decs must be child 0 or come right after it. ChildNodes counts every
			// node kind, so a whitespace text node in front shifts the positions and the part is
			// not read.
			if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "unknownAttributes"))
			{
				rslt.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				index = index + 1;
			}
			if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "decs"))
			{
				rslt.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				index = index + 1;
			}
			// The XPath .//text() returns the first text node anywhere below the element in
			// document order, not only among direct children; with none, Content becomes
			// string.Empty rather than null.
			XmlNode node = element.SelectSingleNode(".//text()");
			if (node != null) {
				// Repeats the query whose result is already held in node; both return the same
				// text node.
				rslt.Content = element.SelectSingleNode(".//text()").Value;
			}
			else {
				rslt.Content = string.Empty;
			}			
			return rslt;
		}
		
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("Comment", "urn:xhtml.ais");
			if (this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}
			// WriteElementString still writes a content element when _content is null, so a null
			// Content is written as an empty element and comes back from ReadFrom as string.Empty.
			w.WriteElementString("content", "urn:xhtml.ais", this._content);
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			// Only _content is compared.
			return (obj != null && typeof(Comment).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_content,((Comment)obj)._content));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public Comment()
		{
		}
		
		public Comment (string _content)
		{
			this._content = _content;
		}
		#endregion
		
		#region Properties
		public virtual string Content
		{
			get
			{
				return this._content;
			}
			set
			{
				this._content = value;
			}
		}
		#endregion
	}
	
	
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Keeps count as a string and writes it unchanged in the count attribute; no numeric check is
	/// made on either read or write.
	/// </summary>
	public class Spaces : BaseHtmlElement
	{
		protected string _count;
		
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Spaces rslt = new Spaces();
			Int32 index = 0;
			// count comes from the element's attributes, so reading it does not affect the child
			// positions checked below.
			rslt.Count = MyUtils.GetAttributeValue(element.Attributes["count"]);
			if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "unknownAttributes"))
			{
				rslt.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				index = index + 1;
			}
			if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "decs"))
			{
				rslt.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				index = index + 1;
			}
			return rslt;
		}
		
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("Spaces", "urn:xhtml.ais");
			
			// A null count leaves the attribute off, and an empty one is written as count="".
			if(this._count != null)
			{
			w.WriteAttributeString("count", this._count.ToString());
			}
			if (this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			// Only _count decides equality.
			return (obj != null && typeof(Spaces).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_count,((Spaces)obj)._count));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public Spaces()
		{
		}
		
		public Spaces (string _count)
		{
			this._count = _count;
		}
		#endregion
		
		#region Properties
		public virtual string Count
		{
			get
			{
				return this._count;
			}
			set
			{
				this._count = value;
			}
		}
		#endregion
	}
	
	
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Same shape as Comment: optional inherited parts followed by a single text content written as
	/// a content element.
	/// </summary>
	public class LiteralTextNode : BaseHtmlElement
	{
		protected string _content;
		
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			LiteralTextNode rslt = new LiteralTextNode();
			Int32 index = 0;
			if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "unknownAttributes"))
			{
				rslt.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				index = index + 1;
			}
			if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "decs"))
			{
				rslt.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				index = index + 1;
			}
			// The first descendant text node in document order wins; with no text at all, Content
			// becomes string.Empty.
			XmlNode node = element.SelectSingleNode(".//text()");
			if (node!=null) {
				rslt.Content = node.Value;
			}
			else {
				rslt.Content = string.Empty;
			}			
			return rslt;
		}
		
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("LiteralTextNode", "urn:xhtml.ais");
			if (this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}
			// A null _content still yields an empty content element, so it reads back as
			// string.Empty.
			w.WriteElementString("content", "urn:xhtml.ais", this._content);
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			// Only _content is compared.
			return (obj != null && typeof(LiteralTextNode).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_content,((LiteralTextNode)obj)._content));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public LiteralTextNode()
		{
		}
		
		public LiteralTextNode (string _content)
		{
			this._content = _content;
		}
		#endregion
		
		#region Properties
		public virtual string Content
		{
			get
			{
				return this._content;
			}
			set
			{
				this._content = value;
			}
		}
		#endregion
	}
	
	
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Generic element that keeps its tag name as a string plus an ordered list of child nodes of
	/// any BaseHtmlElement type, which lets the tree nest to any depth.
	/// </summary>
	public class UnknownTag : BaseHtmlElement
	{
		protected string _name;
		protected List<BaseHtmlElement> _BaseHtmlElementCollection;
		
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			UnknownTag rslt = new UnknownTag();
			Int32 index = 0;
			rslt.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "unknownAttributes"))
			{
				rslt.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				index = index + 1;
			}
			if ((index < element.ChildNodes.Count) && (element.ChildNodes[index].LocalName == "decs"))
			{
				rslt.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
				index = index + 1;
			}
			// index now counts the optional parts already consumed (0, 1 or 2), so the children
			// are read after them; with both parts present, reading starts at position 2.
			rslt.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element,index);
			return rslt;
		}
		
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("UnknownTag", "urn:xhtml.ais");
			
			// name is an attribute and must be written before any child element below.
			if(this._name != null)
			{
			w.WriteAttributeString("name", this._name.ToString());
			}
			if (this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}
			// Children are written last, after the name attribute and the optional parts, matching
			// the positions ReadFrom expects.
			MyUtils.WriteAllTo(_BaseHtmlElementCollection,w);
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			// The name and the child list decide equality; the inherited parts do not.
			return (obj != null && typeof(UnknownTag).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_name,((UnknownTag)obj)._name) && MyUtils.ElementsEquals(_BaseHtmlElementCollection, ((UnknownTag)obj)._BaseHtmlElementCollection));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public UnknownTag()
		{
		this._BaseHtmlElementCollection= new List<BaseHtmlElement>();
		}
		
		public UnknownTag (string _name, IList<BaseHtmlElement> _BaseHtmlElementCollection)
		{
			this._name = _name;
		this._BaseHtmlElementCollection= new List<BaseHtmlElement>(_BaseHtmlElementCollection);
		}
		#endregion
		
		#region Properties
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
		
		public virtual IList<BaseHtmlElement> BaseHtmlElement
		{
			get
			{
				return this._BaseHtmlElementCollection;
			}
			set
			{
				// Cast rule as elsewhere: only a List<BaseHtmlElement> or null may be assigned.
				this._BaseHtmlElementCollection = (List<BaseHtmlElement>)value;
			}
		}
		#endregion
	}
	
	
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Container holding only an ordered child list besides the inherited parts; it writes under
	/// the element name BaseInlineElement, and no ReadFrom is declared in this class.
	/// </summary>
	public class BaseInlineElement : BaseHtmlElement
	{
		protected List<BaseHtmlElement> _BaseHtmlElementCollection;
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("BaseInlineElement", "urn:xhtml.ais");
			if (this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}
			// Children go after the optional parts, in list order.
			MyUtils.WriteAllTo(_BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			// Only the child list decides equality, via MyUtils.ElementsEquals.
			return (obj != null && typeof(BaseInlineElement).IsAssignableFrom(obj.GetType()) && MyUtils.ElementsEquals(_BaseHtmlElementCollection, ((BaseInlineElement)obj)._BaseHtmlElementCollection));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public BaseInlineElement()
		{
		this._BaseHtmlElementCollection= new List<BaseHtmlElement>();
		}
		
		public BaseInlineElement (IList<BaseHtmlElement> _BaseHtmlElementCollection)
		{
		this._BaseHtmlElementCollection= new List<BaseHtmlElement>(_BaseHtmlElementCollection);
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// Exposed under the name Children, while Flow, AContent, BasePre and FormContent expose
		/// the same kind of list as BaseHtmlElement; the setter has the same List cast rule.
		/// </summary>
		public virtual IList<BaseHtmlElement> Children
		{
			get
			{
				return this._BaseHtmlElementCollection;
			}
			set
			{
				this._BaseHtmlElementCollection = (List<BaseHtmlElement>)value;
			}
		}
		#endregion
	}
	
	
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Same layout as BaseInlineElement, written under the element name Flow; equality depends only
	/// on the child list.
	/// </summary>
	public class Flow : BaseHtmlElement
	{
		protected List<BaseHtmlElement> _BaseHtmlElementCollection;
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("Flow", "urn:xhtml.ais");
			if (this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}
			MyUtils.WriteAllTo(_BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			return (obj != null && typeof(Flow).IsAssignableFrom(obj.GetType()) && MyUtils.ElementsEquals(_BaseHtmlElementCollection, ((Flow)obj)._BaseHtmlElementCollection));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public Flow()
		{
		this._BaseHtmlElementCollection= new List<BaseHtmlElement>();
		}
		
		public Flow (IList<BaseHtmlElement> _BaseHtmlElementCollection)
		{
		// Copies the list, so the node does not share it with the caller.
		this._BaseHtmlElementCollection= new List<BaseHtmlElement>(_BaseHtmlElementCollection);
		}
		#endregion
		
		#region Properties
		public virtual IList<BaseHtmlElement> BaseHtmlElement
		{
			get
			{
				return this._BaseHtmlElementCollection;
			}
			set
			{
				this._BaseHtmlElementCollection = (List<BaseHtmlElement>)value;
			}
		}
		#endregion
	}
	
	
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Same layout as BaseInlineElement, written under the element name AContent; equality depends
	/// only on the child list.
	/// </summary>
	public class AContent : BaseHtmlElement
	{
		protected List<BaseHtmlElement> _BaseHtmlElementCollection;
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("AContent", "urn:xhtml.ais");
			if (this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}
			// Each child writes its own element inside AContent, in list order.
			MyUtils.WriteAllTo(_BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			return (obj != null && typeof(AContent).IsAssignableFrom(obj.GetType()) && MyUtils.ElementsEquals(_BaseHtmlElementCollection, ((AContent)obj)._BaseHtmlElementCollection));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public AContent()
		{
		this._BaseHtmlElementCollection= new List<BaseHtmlElement>();
		}
		
		public AContent (IList<BaseHtmlElement> _BaseHtmlElementCollection)
		{
		this._BaseHtmlElementCollection= new List<BaseHtmlElement>(_BaseHtmlElementCollection);
		}
		#endregion
		
		#region Properties
		public virtual IList<BaseHtmlElement> BaseHtmlElement
		{
			get
			{
				return this._BaseHtmlElementCollection;
			}
			set
			{
				this._BaseHtmlElementCollection = (List<BaseHtmlElement>)value;
			}
		}
		#endregion
	}
	
	
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Same layout as BaseInlineElement, written under the element name BasePre; equality depends
	/// only on the child list.
	/// </summary>
	public class BasePre : BaseHtmlElement
	{
		protected List<BaseHtmlElement> _BaseHtmlElementCollection;
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("BasePre", "urn:xhtml.ais");
			if (this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}
			MyUtils.WriteAllTo(_BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			return (obj != null && typeof(BasePre).IsAssignableFrom(obj.GetType()) && MyUtils.ElementsEquals(_BaseHtmlElementCollection, ((BasePre)obj)._BaseHtmlElementCollection));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public BasePre()
		{
		this._BaseHtmlElementCollection= new List<BaseHtmlElement>();
		}
		
		public BasePre (IList<BaseHtmlElement> _BaseHtmlElementCollection)
		{
		this._BaseHtmlElementCollection= new List<BaseHtmlElement>(_BaseHtmlElementCollection);
		}
		#endregion
		
		#region Properties
		public virtual IList<BaseHtmlElement> BaseHtmlElement
		{
			get
			{
				return this._BaseHtmlElementCollection;
			}
			set
			{
				// A non-List IList throws InvalidCastException here.
				this._BaseHtmlElementCollection = (List<BaseHtmlElement>)value;
			}
		}
		#endregion
	}
	
	
}
namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Same layout as BaseInlineElement, written under the element name FormContent; equality
	/// depends only on the child list.
	/// </summary>
	public class FormContent : BaseHtmlElement
	{
		protected List<BaseHtmlElement> _BaseHtmlElementCollection;
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("FormContent", "urn:xhtml.ais");
			if (this.UnknownAttributes != null)
			{
				this.UnknownAttributes.WriteTo(w);
			}
			if (this.Decs != null)
			{
				this.Decs.WriteTo(w);
			}
			MyUtils.WriteAllTo(_BaseHtmlElementCollection, w);
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
			return (obj != null && typeof(FormContent).IsAssignableFrom(obj.GetType()) && MyUtils.ElementsEquals(_BaseHtmlElementCollection, ((FormContent)obj)._BaseHtmlElementCollection));
		}
		
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		#region Constructors
		public FormContent()
		{
		this._BaseHtmlElementCollection= new List<BaseHtmlElement>();
		}
		
		public FormContent (IList<BaseHtmlElement> _BaseHtmlElementCollection)
		{
		// Copies the list; a null argument throws ArgumentNullException.
		this._BaseHtmlElementCollection= new List<BaseHtmlElement>(_BaseHtmlElementCollection);
		}
		#endregion
		
		#region Properties
		public virtual IList<BaseHtmlElement> BaseHtmlElement
		{
			get
			{
				return this._BaseHtmlElementCollection;
			}
			set
			{
				this._BaseHtmlElementCollection = (List<BaseHtmlElement>)value;
			}
		}
		#endregion
	}
	
	
}
