/*
 * Defines decoration nodes, each a subclass of the XHtml Dec type. Each class writes one element
 * in the urn:deco.ais namespace through WriteTo, and its static ReadFrom rebuilds it from such an
 * element. ReadCodeReg.RegisterElements pairs element names with those ReadFrom delegates through
 * MyUtils.Register. Three decorations wrap a single PositionDecoration as their only child, and
 * AttributeInfoDecoration holds a list of AttributePosition children.
 * TransformationParametersDecoration carries a name-to-value map, and the remaining two carry no
 * data at all.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Decorations
{
	/// <summary>
	/// Holds an id, four line and column pairs named for the id, the equals sign, the value start
	/// and the value end, and a quote kind, all written as attributes of one element.
	/// </summary>
	public class AttributePosition : AbstractSyntaxNode
	{
		protected string _id;
		protected Nullable<int> _idLine;
		protected Nullable<int> _idColumn;
		protected Nullable<int> _equalsLine;
		protected Nullable<int> _equalsColumn;
		protected Nullable<int> _valueStartLine;
		protected Nullable<int> _valueStartColumn;
		protected Nullable<int> _valueEndLine;
		protected Nullable<int> _valueEndColumn;
		protected string _quoteKind;

		public AttributePosition()
		{
		}

		public AttributePosition(string _id, Nullable<int> _idLine, Nullable<int> _idColumn, Nullable<int> _equalsLine, Nullable<int> _equalsColumn, Nullable<int> _valueStartLine, Nullable<int> _valueStartColumn, Nullable<int> _valueEndLine, Nullable<int> _valueEndColumn, string _quoteKind)
		{
			this._id = _id;
			this._idLine = _idLine;
			this._idColumn = _idColumn;
			this._equalsLine = _equalsLine;
			this._equalsColumn = _equalsColumn;
			this._valueStartLine = _valueStartLine;
			this._valueStartColumn = _valueStartColumn;
			this._valueEndLine = _valueEndLine;
			this._valueEndColumn = _valueEndColumn;
			this._quoteKind = _quoteKind;
		}

		public virtual string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public virtual Nullable<int> IdLine
		{
			get { return _idLine; }
			set { _idLine = value; }
		}

		public virtual Nullable<int> IdColumn
		{
			get { return _idColumn; }
			set { _idColumn = value; }
		}

		public virtual Nullable<int> EqualsLine
		{
			get { return _equalsLine; }
			set { _equalsLine = value; }
		}

		public virtual Nullable<int> EqualsColumn
		{
			get { return _equalsColumn; }
			set { _equalsColumn = value; }
		}

		public virtual Nullable<int> ValueStartLine
		{
			get { return _valueStartLine; }
			set { _valueStartLine = value; }
		}

		public virtual Nullable<int> ValueStartColumn
		{
			get { return _valueStartColumn; }
			set { _valueStartColumn = value; }
		}

		public virtual Nullable<int> ValueEndLine
		{
			get { return _valueEndLine; }
			set { _valueEndLine = value; }
		}

		public virtual Nullable<int> ValueEndColumn
		{
			get { return _valueEndColumn; }
			set { _valueEndColumn = value; }
		}

		public virtual string QuoteKind
		{
			get { return _quoteKind; }
			set { _quoteKind = value; }
		}

		/// <summary>
		/// Each integer field wraps the int from GetIntegerAttributeValue in a new
		/// Nullable&lt;int&gt;, so after reading all eight have a value, even where WriteTo left
		/// the attribute out.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new AttributePosition() {
				Id = MyUtils.GetAttributeValue(element.Attributes["id"]), 
				IdLine = new Nullable<int>(MyUtils.GetIntegerAttributeValue(element.Attributes["idLine"])), 
				IdColumn = new Nullable<int>(MyUtils.GetIntegerAttributeValue(element.Attributes["idColumn"])), 
				EqualsLine = new Nullable<int>(MyUtils.GetIntegerAttributeValue(element.Attributes["equalsLine"])), 
				EqualsColumn = new Nullable<int>(MyUtils.GetIntegerAttributeValue(element.Attributes["equalsColumn"])), 
				ValueStartLine = new Nullable<int>(MyUtils.GetIntegerAttributeValue(element.Attributes["valueStartLine"])), 
				ValueStartColumn = new Nullable<int>(MyUtils.GetIntegerAttributeValue(element.Attributes["valueStartColumn"])), 
				ValueEndLine = new Nullable<int>(MyUtils.GetIntegerAttributeValue(element.Attributes["valueEndLine"])), 
				ValueEndColumn = new Nullable<int>(MyUtils.GetIntegerAttributeValue(element.Attributes["valueEndColumn"])), 
				QuoteKind = MyUtils.GetAttributeValue(element.Attributes["quoteKind"])
				};
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("AttributePosition", "urn:deco.ais");
			if (_id != null)
			{
				w.WriteAttributeString("id", _id.ToString());
			}
			// An integer attribute is left out only when its field equals -1; a null field passes
			// the first test under lifted comparison and is written too. The same rule repeats for
			// all eight integer fields.
			if ((_idLine != -1) || (_idLine == null))
			{
				w.WriteAttributeString("idLine", _idLine.ToString());
			}
			if ((_idColumn != -1) || (_idColumn == null))
			{
				w.WriteAttributeString("idColumn", _idColumn.ToString());
			}
			if ((_equalsLine != -1) || (_equalsLine == null))
			{
				w.WriteAttributeString("equalsLine", _equalsLine.ToString());
			}
			if ((_equalsColumn != -1) || (_equalsColumn == null))
			{
				w.WriteAttributeString("equalsColumn", _equalsColumn.ToString());
			}
			if ((_valueStartLine != -1) || (_valueStartLine == null))
			{
				w.WriteAttributeString("valueStartLine", _valueStartLine.ToString());
			}
			if ((_valueStartColumn != -1) || (_valueStartColumn == null))
			{
				w.WriteAttributeString("valueStartColumn", _valueStartColumn.ToString());
			}
			if ((_valueEndLine != -1) || (_valueEndLine == null))
			{
				w.WriteAttributeString("valueEndLine", _valueEndLine.ToString());
			}
			if ((_valueEndColumn != -1) || (_valueEndColumn == null))
			{
				w.WriteAttributeString("valueEndColumn", _valueEndColumn.ToString());
			}
			if (_quoteKind != null)
			{
				w.WriteAttributeString("quoteKind", _quoteKind.ToString());
			}
			w.WriteEndElement();
		}

		/// <summary>
		/// Compares every field one by one. Matching is by assignability, so a subclass instance
		/// can compare equal to a base instance. A null obj is unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return ((((((((((obj != null && typeof(AttributePosition).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_id, ((AttributePosition)(obj))._id)) && MyUtils.CheckEqualObjects(_idLine, ((AttributePosition)(obj))._idLine)) && MyUtils.CheckEqualObjects(_idColumn, ((AttributePosition)(obj))._idColumn)) && MyUtils.CheckEqualObjects(_equalsLine, ((AttributePosition)(obj))._equalsLine)) && MyUtils.CheckEqualObjects(_equalsColumn, ((AttributePosition)(obj))._equalsColumn)) && MyUtils.CheckEqualObjects(_valueStartLine, ((AttributePosition)(obj))._valueStartLine)) && MyUtils.CheckEqualObjects(_valueStartColumn, ((AttributePosition)(obj))._valueStartColumn)) && MyUtils.CheckEqualObjects(_valueEndLine, ((AttributePosition)(obj))._valueEndLine)) && MyUtils.CheckEqualObjects(_valueEndColumn, ((AttributePosition)(obj))._valueEndColumn)) && MyUtils.CheckEqualObjects(_quoteKind, ((AttributePosition)(obj))._quoteKind));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.Decorations
{
	/// <summary>
	/// Decoration listing AttributePosition entries, stored as direct child elements in list order.
	/// </summary>
	public class AttributeInfoDecoration : Zenletia.Aggiorno.XHtml.Dec
	{
		protected List<AttributePosition> _AttributePositionCollection;

		public AttributeInfoDecoration()
		{
			_AttributePositionCollection = new List<AttributePosition>();
		}

		public AttributeInfoDecoration(IList<AttributePosition> _AttributePositionCollection)
		{
			// Copies the given list; a null argument throws from the List constructor.
			this._AttributePositionCollection = new List<AttributePosition>(_AttributePositionCollection);
		}

		public virtual IList<AttributePosition> AttributePosition
		{
			get { return _AttributePositionCollection; }
			// The setter needs an actual List<AttributePosition>; other IList types fail the cast.
			set { _AttributePositionCollection = (List<AttributePosition>)value; }
		}

		/// <summary>
		/// Reads the children from index 0 as AttributePosition nodes, the same order WriteTo
		/// writes them.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			AttributeInfoDecoration ret = new AttributeInfoDecoration();
			int nextChild = 0;
			ret.AttributePosition = MyUtils.ReadManyFromChilds<AttributePosition>(element, nextChild);
			return ret;
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("AttributeInfoDecoration", "urn:deco.ais");
			MyUtils.WriteAllTo(_AttributePositionCollection, w);
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			return (obj != null && typeof(AttributeInfoDecoration).IsAssignableFrom(obj.GetType()) && MyUtils.ElementsEquals(_AttributePositionCollection, ((AttributeInfoDecoration)(obj))._AttributePositionCollection));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.Decorations
{
	using Zenletia.Aggiorno.XHtml;
	
	/// <summary>
	/// Wraps one PositionDecoration, which is written as the only child element.
	/// </summary>
	public class OriginalPositionDecoration : Zenletia.Aggiorno.XHtml.Dec
	{
		private PositionDecoration positionDecoration;

		public PositionDecoration PositionDecoration
		{
			get { return positionDecoration; }
		}

		/// <summary>
		/// Leaves the wrapped decoration null, and WriteTo then throws on the null reference; use
		/// the other constructor or ReadFrom before writing.
		/// </summary>
		public OriginalPositionDecoration()
		{
		}

		public OriginalPositionDecoration(PositionDecoration positionDecoration)
		{
			this.positionDecoration = positionDecoration;
		}

		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			// Takes child node 0 whatever it is and casts what it reads to PositionDecoration, so
			// the wrapped element must be the very first child node.
			return new OriginalPositionDecoration() { positionDecoration = (PositionDecoration)MyUtils.ReadSingleFrom(element.ChildNodes[0])
				};
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("OriginalPositionDecoration", "urn:deco.ais");
			positionDecoration.WriteTo(w);
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			return (obj != null && typeof(OriginalPositionDecoration).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(positionDecoration, ((OriginalPositionDecoration)(obj)).positionDecoration));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.Decorations
{
	using Zenletia.Aggiorno.XHtml;
	
	/// <summary>
	/// Same layout as OriginalPositionDecoration under its own element name; the wrapped
	/// PositionDecoration has no getter and is used only by WriteTo and Equals.
	/// </summary>
	public class NewInsertedElementDecoration : Zenletia.Aggiorno.XHtml.Dec
	{
		private PositionDecoration positionDecoration;

		public NewInsertedElementDecoration()
		{
		}

		public NewInsertedElementDecoration(PositionDecoration positionDecoration)
		{
			this.positionDecoration = positionDecoration;
		}

		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			// As in OriginalPositionDecoration, the first child node must read back as a
			// PositionDecoration.
			return new NewInsertedElementDecoration() { positionDecoration = (PositionDecoration)MyUtils.ReadSingleFrom(element.ChildNodes[0])
				};
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("NewInsertedElementDecoration", "urn:deco.ais");
			positionDecoration.WriteTo(w);
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			return (obj != null && typeof(NewInsertedElementDecoration).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(positionDecoration, ((NewInsertedElementDecoration)(obj)).positionDecoration));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.Decorations
{
	/// <summary>
	/// Marker with no data: it writes an empty element and equals any ToBeClosedDecoration,
	/// subclass instances included; the is test rejects null.
	/// </summary>
	public class ToBeClosedDecoration : Zenletia.Aggiorno.XHtml.Dec
	{
		public ToBeClosedDecoration()
		{
		}

		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new ToBeClosedDecoration();
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("ToBeClosedDecoration", "urn:deco.ais");
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			return obj is ToBeClosedDecoration;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.Decorations
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	
	/// <summary>
	/// Another data-free marker, with the same empty-element writing and type-only equality as
	/// ToBeClosedDecoration.
	/// </summary>
	public class IllegalInlineClosingDecoration : Zenletia.Aggiorno.XHtml.Dec
	{
		public IllegalInlineClosingDecoration()
		{
		}

		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new IllegalInlineClosingDecoration();
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("IllegalInlineClosingDecoration", "urn:deco.ais");
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			return obj is IllegalInlineClosingDecoration;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.Decorations
{
	using Zenletia.Aggiorno.XHtml;
	
	/// <summary>
	/// Carries a map from parameter name to value; each entry is written as a Parameter child with
	/// Name and Value attributes.
	/// </summary>
	public class TransformationParametersDecoration : Zenletia.Aggiorno.XHtml.Dec
	{
		private Dictionary<string, string> parameters;

		/// <summary>
		/// The getter hands out the live dictionary, so callers add or change parameters in place.
		/// </summary>
		public Dictionary<string, string> Parameters
		{
			get { return parameters; }
		}

		public TransformationParametersDecoration()
		{
			parameters = new Dictionary<string, string>();
		}

		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			TransformationParametersDecoration tPar = new TransformationParametersDecoration();
			// Picks Parameter children by local name in any namespace. A repeated Name keeps the
			// last value because the indexer overwrites. A Parameter missing Name or Value gets
			// null from the attribute lookup and throws on .Value.
			foreach (XmlElement childElement in element.SelectNodes("./*[local-name()='Parameter']"))
			{
				tPar.Parameters[childElement.Attributes["Name"].Value] = childElement.Attributes["Value"].Value;
			}
			return tPar;
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("TransformationParametersDecoration", "urn:deco.ais");
			// Entries come out in the dictionary's enumeration order, which Equals does not depend
			// on.
			foreach (KeyValuePair<string, string> pair in Parameters)
			{
				w.WriteStartElement("Parameter", "urn:deco.ais");
				w.WriteAttributeString("Name", pair.Key);
				w.WriteAttributeString("Value", pair.Value);
				w.WriteEndElement();
			}
			w.WriteEndElement();
		}

		/// <summary>
		/// Compares the parameters by name and value.
		/// </summary>
		public override bool Equals(object obj)
		{
			TransformationParametersDecoration other = obj as TransformationParametersDecoration;
			// Equal counts plus every key found with an equal value means the maps match both
			// ways, because keys are unique. For example, {a:1, b:2} equals {b:2, a:1}, while
			// {a:1} and {a:1, b:2} fail on the count.
			if (other == null || other.parameters.Count != parameters.Count)
			{
				return false;
			}
			foreach (KeyValuePair<string, string> pair in parameters)
			{
				string value;
				// String != compares ordinally and is case-sensitive, so values differing only in
				// case are unequal.
				if (!other.parameters.TryGetValue(pair.Key, out value) || value != pair.Value)
				{
					return false;
				}
			}
			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.Decorations
{
	using Zenletia.Aggiorno.XHtml;

	/// <summary>
	/// Wraps one PositionDecoration like OriginalPositionDecoration, under its own element name.
	/// </summary>
	public class RemovedOriginalPositionDecoration : Zenletia.Aggiorno.XHtml.Dec
	{
		private PositionDecoration positionDecoration;

		public PositionDecoration PositionDecoration
		{
			get { return positionDecoration; }
		}

		/// <summary>
		/// Leaves the wrapped decoration null; both WriteTo and Equals dereference it, so it must
		/// be set before either is called.
		/// </summary>
		public RemovedOriginalPositionDecoration()
		{
		}

		public RemovedOriginalPositionDecoration(PositionDecoration d)
		{
			positionDecoration = d;
		}

		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new RemovedOriginalPositionDecoration() { positionDecoration = (PositionDecoration)MyUtils.ReadSingleFrom(element.ChildNodes[0])
				};
		}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("RemovedOriginalPositionDecoration", "urn:deco.ais");
			positionDecoration.WriteTo(w);
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			// Calls Equals on this instance's wrapped decoration directly, so that field must be
			// non-null; the other side is read through its PositionDecoration getter.
			return obj is RemovedOriginalPositionDecoration && positionDecoration.Equals(((RemovedOriginalPositionDecoration)(obj)).PositionDecoration);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
namespace Zenletia.Aggiorno.Decorations
{
	/// <summary>
	/// Registers one ReadFrom delegate per element name under urn:deco.ais. Each class defined
	/// alongside it is among the twelve names registered, under the same element name its WriteTo
	/// emits.
	/// </summary>
	public static class ReadCodeReg
	{
		public static void RegisterElements()
		{
			// A name here must match the WriteTo element name exactly, case included, since XML
			// names are case-sensitive.
			MyUtils.Register("urn:deco.ais", "OriginalNameDecoration", new MyUtils.ReadFromDelegate(OriginalNameDecoration.ReadFrom));
			MyUtils.Register("urn:deco.ais", "NonClosedTagDecoration", new MyUtils.ReadFromDelegate(NonClosedTagDecoration.ReadFrom));
			MyUtils.Register("urn:deco.ais", "SectionPositionDecoration", new MyUtils.ReadFromDelegate(SectionPositionDecoration.ReadFrom));
			MyUtils.Register("urn:deco.ais", "OriginalPositionDecoration", new MyUtils.ReadFromDelegate(OriginalPositionDecoration.ReadFrom));
			MyUtils.Register("urn:deco.ais", "AttributeMalformation", new MyUtils.ReadFromDelegate(AttributeMalformation.ReadFrom));
			MyUtils.Register("urn:deco.ais", "AttributePosition", new MyUtils.ReadFromDelegate(AttributePosition.ReadFrom));
			MyUtils.Register("urn:deco.ais", "AttributeInfoDecoration", new MyUtils.ReadFromDelegate(AttributeInfoDecoration.ReadFrom));
			MyUtils.Register("urn:deco.ais", "ToBeClosedDecoration", new MyUtils.ReadFromDelegate(ToBeClosedDecoration.ReadFrom));
			MyUtils.Register("urn:deco.ais", "IllegalInlineClosingDecoration", new MyUtils.ReadFromDelegate(IllegalInlineClosingDecoration.ReadFrom));
			MyUtils.Register("urn:deco.ais", "TransformationParametersDecoration", new MyUtils.ReadFromDelegate(TransformationParametersDecoration.ReadFrom));
			MyUtils.Register("urn:deco.ais", "RemovedOriginalPositionDecoration", new MyUtils.ReadFromDelegate(RemovedOriginalPositionDecoration.ReadFrom));
			MyUtils.Register("urn:deco.ais", "NewInsertedElementDecoration", new MyUtils.ReadFromDelegate(NewInsertedElementDecoration.ReadFrom));
		}
	}
}
