/*
 * A tree of CSS syntax nodes: rulesets, selectors and their parts, declarations, priorities,
 * expressions and terms. Each node writes itself as an element in the "urn:ais.css" namespace
 * through WriteTo, and a static ReadFrom rebuilds it from such an element. ReadFrom reads child
 * elements by position with a running index, so the order WriteTo emits children in must match the
 * order ReadFrom consumes them. Scalar fields travel as XML attributes and are omitted when null;
 * nested nodes travel as child elements. Equals compares nodes field by field through MyUtils
 * helpers, and lists element by element.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.CSS
{
	/// <summary>
	/// Root node for one CSS rule: an optional Decs node, then the selector list, then the
	/// declaration list, each written in that order inside a "ruleset" element.
	/// </summary>
	public class Ruleset : StylesheetContent
	{
			/// <summary>
			/// Optional; when null, WriteTo emits no decs element and ReadFrom leaves it null if
			/// the first child is not named "decs".
			/// </summary>
			protected Decs _decs;
		
		/// <summary>
		/// Serialized inside a "selectors" wrapper element rather than directly under "ruleset",
		/// which is why ReadFrom passes the wrapper element to ReadManyFromChilds.
		/// </summary>
		protected List<Selector> selectors;
		protected List<Declaration> declarations;
		
		public Ruleset()
		{
			selectors = new List<Selector>();
			declarations = new List<Declaration>();
		}
		
		/// <summary>
		/// Both lists are copied into new List instances, so later changes to the caller's lists do
		/// not reach this node; the Decs reference is stored as given.
		/// </summary>
		public Ruleset(Decs _decs, IList<Selector> selectors, IList<Declaration> declarations)
		{
			this._decs = _decs;
			this.selectors = new List<Selector>(selectors);
			this.declarations = new List<Declaration>(declarations);
		}		
		
		public virtual Decs Decs
		{
			get { return _decs; }
			set { _decs = value; }
		}
		
		public virtual  IList<Selector> Selectors
		{
			get { return selectors;}
			// The setter casts, so it accepts only a List<Selector>; any other IList
			// implementation throws InvalidCastException. The list is stored by reference, not
			// copied as the constructor does.
			set { selectors = (List<Selector>)value; }
		}
		
		public virtual  IList<Declaration> Declarations
		{
			get { return declarations;}
			set { declarations = (List<Declaration>)value; }
		}
		

		/// <summary>
		/// Consumes children strictly by position. Example: a ruleset with no decs has children
		/// [selectors, declarations]; child 0 is named "selectors", not "decs", so _index stays 0,
		/// selectors come from child 0 and declarations from child 1. With decs present the same
		/// pair shifts to children 1 and 2.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Ruleset node = new Ruleset();
			int _index = 0;
			if (_index < element.ChildNodes.Count && element.ChildNodes[_index].LocalName == "decs")
			{
				node.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[_index]);
				_index++;
			}
			
			// The child is cast to XmlElement and treated as the "selectors" wrapper; each of its
			// child elements becomes one Selector.
			node.Selectors = MyUtils.ReadManyFromChilds<Selector>((XmlElement)element.ChildNodes[_index]);
			_index++;
			
			// Runs after the selector read and its _index++, so the declarations wrapper must
			// immediately follow the selectors wrapper.
			node.Declarations = MyUtils.ReadManyFromChilds<Declaration>((XmlElement)element.ChildNodes[_index]);
			_index++;
			
				return node;
		}
		
		/// <summary>
		/// Emission order (decs, selectors wrapper, declarations wrapper) mirrors the positional
		/// order ReadFrom expects; reordering these blocks would make a written ruleset unreadable.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("ruleset", "urn:ais.css");
			
				if (Decs != null)
				{
					Decs.WriteTo(w);
				}
			
			
			w.WriteStartElement("selectors", "urn:ais.css");
			MyUtils.WriteAllTo(selectors, w);
			w.WriteEndElement();
			
			
			w.WriteStartElement("declarations", "urn:ais.css");
			MyUtils.WriteAllTo(declarations, w);
			w.WriteEndElement();
			
				w.WriteEndElement();
		}
		
		/// <summary>
		/// Matches any object whose runtime type is Ruleset or derives from it, then compares Decs
		/// with CheckEqualObjects and both lists element by element.
		/// </summary>
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(Ruleset).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_decs, ((Ruleset)obj)._decs) && 
						MyUtils.ElementsEquals(selectors, ((Ruleset)obj).selectors) && 
						MyUtils.ElementsEquals(declarations, ((Ruleset)obj).declarations);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// One selector as an ordered list of SimpleSelector parts, written directly under a "selector"
	/// element without a wrapper.
	/// </summary>
	public class Selector : AbstractSyntaxNode
	{
		
		protected List<SimpleSelector> _simple_selectorCollection;
		
		public Selector()
		{
			_simple_selectorCollection = new List<SimpleSelector>();
		}
		
		public Selector(IList<SimpleSelector> _simple_selectorCollection)
		{
			// Copies the given list, so the caller keeps ownership of its own list.
			this._simple_selectorCollection = new List<SimpleSelector>(_simple_selectorCollection);
		}		
		
		
		public virtual  IList<SimpleSelector> SimpleSelector
		{
			get { return _simple_selectorCollection;}
			// Same cast rule as the other list setters: only a List<SimpleSelector> is accepted,
			// and it is stored by reference.
			set { _simple_selectorCollection = (List<SimpleSelector>)value; }
	
		}

		/// <summary>
		/// Unlike Ruleset, this passes the node's own element with a start index of 0, so every
		/// child from the first onward is read as a SimpleSelector.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Selector node = new Selector();
			int _index = 0;
			
			node.SimpleSelector = MyUtils.ReadManyFromChilds<SimpleSelector>(element, _index);
			
				return node;
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("selector", "urn:ais.css");
			
			MyUtils.WriteAllTo(_simple_selectorCollection, w);
			
			
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(Selector).IsAssignableFrom(obj.GetType()) && 
						MyUtils.ElementsEquals(_simple_selectorCollection, ((Selector)obj)._simple_selectorCollection);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// One simple selector: an optional combinator string stored as an attribute, plus an ordered
	/// list of SimpleSelectorContent children.
	/// </summary>
	public class SimpleSelector : AbstractSyntaxNode
	{
		protected string _combinator;
		
		protected List<SimpleSelectorContent> _simple_selector_contentCollection;
		
		public SimpleSelector()
		{
			_simple_selector_contentCollection = new List<SimpleSelectorContent>();
		}
		
		public SimpleSelector(string _combinator, IList<SimpleSelectorContent> _simple_selector_contentCollection)
		{
			this._combinator = _combinator;
			this._simple_selector_contentCollection = new List<SimpleSelectorContent>(_simple_selector_contentCollection);
		}		
		
		public virtual string Combinator
		{
			get { return _combinator; }
			set { _combinator = value;}
		}	
		
		public virtual  IList<SimpleSelectorContent> SimpleSelectorContent
		{
			get { return _simple_selector_contentCollection;}
			set { _simple_selector_contentCollection = (List<SimpleSelectorContent>)value; }
	
		}

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			SimpleSelector node = new SimpleSelector();
			int _index = 0;
			
			// If the "combinator" attribute is absent the attribute collection indexer yields
			// null, and that null XmlAttribute is what GetAttributeValue receives.
			node.Combinator = MyUtils.GetAttributeValue(element.Attributes["combinator"]);
			
			node.SimpleSelectorContent = MyUtils.ReadManyFromChilds<SimpleSelectorContent>(element, _index);
			
				return node;
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("simple_selector", "urn:ais.css");
			
				// A null combinator writes no attribute at all, so on reading it arrives as a
				// missing attribute rather than an empty one.
				if(_combinator!=null)
				{
					w.WriteAttributeString("combinator", _combinator.ToString());
				}
			
			MyUtils.WriteAllTo(_simple_selector_contentCollection, w);
			
			
			w.WriteEndElement();
		}
		
		
		/// <summary>
		/// Two simple selectors are equal only when the combinator strings match and the content
		/// lists match in length and order.
		/// </summary>
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(SimpleSelector).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_combinator, ((SimpleSelector)obj)._combinator) && 
						MyUtils.ElementsEquals(_simple_selector_contentCollection, ((SimpleSelector)obj)._simple_selector_contentCollection);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// Base for the selector parts Class, AttribExtended, Attrib and Pseudo. On its own it carries
	/// no data and writes an empty "simpl_select_type" element; the subclasses override WriteTo
	/// with their own element names.
	/// </summary>
	public class SimplSelectType : AbstractSyntaxNode
	{
		public SimplSelectType(){}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("simpl_select_type", "urn:ais.css");
			w.WriteEndElement();
		}
		
		
		public override bool Equals(object obj)
		{
		   // Only the runtime type is checked here, since the base carries no fields; each
		   // subclass overrides Equals to add its own fields.
		   return obj != null && typeof(SimplSelectType).IsAssignableFrom(obj.GetType());
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// Pairs an optional element name, held as the "element_name" attribute, with the list of
	/// selector parts (classes, attributes, pseudo parts) that qualify it.
	/// </summary>
	public class SimpleSelectorContent : AbstractSyntaxNode
	{
		protected string _element_name;
		
		protected List<SimplSelectType> _simpl_select_typeCollection;
		
		public SimpleSelectorContent()
		{
			_simpl_select_typeCollection = new List<SimplSelectType>();
		}
		
		public SimpleSelectorContent(string _element_name, IList<SimplSelectType> _simpl_select_typeCollection)
		{
			this._element_name = _element_name;
			this._simpl_select_typeCollection = new List<SimplSelectType>(_simpl_select_typeCollection);
		}		
		
		public virtual string ElementName
		{
			get { return _element_name; }
			set { _element_name = value;}
		}	
		
		public virtual  IList<SimplSelectType> SimplSelectType
		{
			get { return _simpl_select_typeCollection;}
			set { _simpl_select_typeCollection = (List<SimplSelectType>)value; }
	
		}

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			SimpleSelectorContent node = new SimpleSelectorContent();
			int _index = 0;
			
			node.ElementName = MyUtils.GetAttributeValue(element.Attributes["element_name"]);
			
			// Every child from index 0 is read as a SimplSelectType, so the concrete subclass of
			// each part is decided by MyUtils from the child element.
			node.SimplSelectType = MyUtils.ReadManyFromChilds<SimplSelectType>(element, _index);
			
				return node;
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("simple_selector_content", "urn:ais.css");
			
				if(_element_name!=null)
				{
					w.WriteAttributeString("element_name", _element_name.ToString());
				}
			
			MyUtils.WriteAllTo(_simpl_select_typeCollection, w);
			
			
			w.WriteEndElement();
		}
		
		
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(SimpleSelectorContent).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_element_name, ((SimpleSelectorContent)obj)._element_name) && 
						MyUtils.ElementsEquals(_simpl_select_typeCollection, ((SimpleSelectorContent)obj)._simpl_select_typeCollection);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// A class part of a selector, holding only its identifier in the "ident" attribute; it has no
	/// children.
	/// </summary>
	public class Class : SimplSelectType
	{
		
		protected string _ident;
		
		public Class()
		{

		}
		
		public Class(string _ident)
		{
			this._ident = _ident;
		}		
		
		public virtual string Ident
		{
			get { return _ident; }
			set { _ident = value;}
		}	

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new Class
			{
					
					
				Ident = MyUtils.GetAttributeValue(element.Attributes["ident"]),
					
					
			};
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("class", "urn:ais.css");
			
				if(_ident!=null)
				{
					w.WriteAttributeString("ident", _ident.ToString());
				}
	 		
			
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(Class).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_ident, ((Class)obj)._ident);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// Extended attribute-selector data kept as four independent optional strings. On the wire two
	/// of them use hyphenated attribute names ("command-type", "value-type") while the other two do
	/// not.
	/// </summary>
	public class AttribExtended : SimplSelectType
	{
		
		protected string _command;
		
		protected string _command_type;
		
		protected string _value;
		
		protected string _value_type;
		
		public AttribExtended()
		{

		}
		
		public AttribExtended(string _command,
						 string _command_type,
						 string _value,
						 string _value_type)
		{
			this._command = _command;
			this._command_type = _command_type;
			this._value = _value;
			this._value_type = _value_type;
		}		
		
		public virtual string Command
		{
			get { return _command; }
			set { _command = value;}
		}	
		
		public virtual string CommandType
		{
			get { return _command_type; }
			set { _command_type = value;}
		}	
		
		public virtual string Value
		{
			get { return _value; }
			set { _value = value;}
		}	
		
		public virtual string ValueType
		{
			get { return _value_type; }
			set { _value_type = value;}
		}	

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			// Each property maps to the same attribute name that WriteTo uses; renaming a key on
			// only one side would silently drop that value on a round trip.
			return new AttribExtended
			{
					
					
				Command = MyUtils.GetAttributeValue(element.Attributes["command"]),
					
					
				CommandType = MyUtils.GetAttributeValue(element.Attributes["command-type"]),
					
					
				Value = MyUtils.GetAttributeValue(element.Attributes["value"]),
					
					
				ValueType = MyUtils.GetAttributeValue(element.Attributes["value-type"]),
					
					
			};
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("attrib_extended", "urn:ais.css");
			
				if(_command!=null)
				{
					w.WriteAttributeString("command", _command.ToString());
				}
	 		
			
				// The hyphenated name here must stay identical to the key read in ReadFrom.
				if(_command_type!=null)
				{
					w.WriteAttributeString("command-type", _command_type.ToString());
				}
	 		
			
				if(_value!=null)
				{
					w.WriteAttributeString("value", _value.ToString());
				}
	 		
			
				if(_value_type!=null)
				{
					w.WriteAttributeString("value-type", _value_type.ToString());
				}
	 		
			
			w.WriteEndElement();
		}
		
		/// <summary>
		/// All four strings must match for equality; a null on both sides counts through
		/// CheckEqualObjects as whatever that helper decides for two nulls.
		/// </summary>
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(AttribExtended).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_command, ((AttribExtended)obj)._command) && 
						MyUtils.CheckEqualObjects(_command_type, ((AttribExtended)obj)._command_type) && 
						MyUtils.CheckEqualObjects(_value, ((AttribExtended)obj)._value) && 
						MyUtils.CheckEqualObjects(_value_type, ((AttribExtended)obj)._value_type);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// Attribute selector part: an "ident" attribute plus exactly one AttribExtended child element.
	/// </summary>
	public class Attrib : SimplSelectType
	{
		
		protected string _ident;
		
		protected AttribExtended _attrib_extended;
		
		public Attrib()
		{

		}
		
		public Attrib(string _ident,
						 AttribExtended _attrib_extended)
		{
			this._ident = _ident;
			this._attrib_extended = _attrib_extended;
		}		
		
		public virtual string Ident
		{
			get { return _ident; }
			set { _ident = value;}
		}	
		
		public virtual AttribExtended AttribExtended
		{
			get { return _attrib_extended; }
			set { _attrib_extended = value;}
		}	

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Attrib node = new Attrib();
			int _index = 0;
			
			
			node.Ident = MyUtils.GetAttributeValue(element.Attributes["ident"]);
					
			// Child 0 is read unconditionally and cast to AttribExtended, so an "attrib" element
			// is expected to carry that child as its first node.
			node.AttribExtended = (AttribExtended)MyUtils.ReadSingleFrom(element.ChildNodes[_index]);
			_index++;
					
			
				return node;
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("attrib", "urn:ais.css");
			
				if(_ident!=null)
				{
					w.WriteAttributeString("ident", _ident.ToString());
				}
	 		
			
			// Unlike the optional children elsewhere there is no null check, so AttribExtended
			// must be set before WriteTo, or a NullReferenceException is thrown after the start
			// element is already written.
			this.AttribExtended.WriteTo(w);
			
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(Attrib).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_ident, ((Attrib)obj)._ident) && 
						MyUtils.CheckEqualObjects(_attrib_extended, ((Attrib)obj)._attrib_extended);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// Base for PseudoName and PseudoFunction; on its own it writes an empty "pseudo_type" element
	/// and compares by type only.
	/// </summary>
	public class PseudoType : AbstractSyntaxNode
	{
		public PseudoType(){}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("pseudo_type", "urn:ais.css");
			w.WriteEndElement();
		}
		
		
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(PseudoType).IsAssignableFrom(obj.GetType());
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// Pseudo-class written as a name only, in the "ident" attribute.
	/// </summary>
	public class PseudoName : PseudoType
	{
		
		protected string _ident;
		
		public PseudoName()
		{

		}
		
		public PseudoName(string _ident)
		{
			this._ident = _ident;
		}		
		
		public virtual string Ident
		{
			get { return _ident; }
			set { _ident = value;}
		}	

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new PseudoName
			{
					
					
				Ident = MyUtils.GetAttributeValue(element.Attributes["ident"]),
					
					
			};
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("pseudo_name", "urn:ais.css");
			
				if(_ident!=null)
				{
					w.WriteAttributeString("ident", _ident.ToString());
				}
	 		
			
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(PseudoName).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_ident, ((PseudoName)obj)._ident);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// Pseudo part with an identifier and a function argument string, each an optional attribute.
	/// </summary>
	public class PseudoFunction : PseudoType
	{
		
		protected string _ident;
		
		protected string _function_string;
		
		public PseudoFunction()
		{

		}
		
		public PseudoFunction(string _ident,
						 string _function_string)
		{
			this._ident = _ident;
			this._function_string = _function_string;
		}		
		
		public virtual string Ident
		{
			get { return _ident; }
			set { _ident = value;}
		}	
		
		public virtual string FunctionString
		{
			get { return _function_string; }
			set { _function_string = value;}
		}	

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new PseudoFunction
			{
					
					
				Ident = MyUtils.GetAttributeValue(element.Attributes["ident"]),
					
					
				FunctionString = MyUtils.GetAttributeValue(element.Attributes["function_string"]),
					
					
			};
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("pseudo_function", "urn:ais.css");
			
				if(_ident!=null)
				{
					w.WriteAttributeString("ident", _ident.ToString());
				}
	 		
			
				if(_function_string!=null)
				{
					w.WriteAttributeString("function_string", _function_string.ToString());
				}
	 		
			
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(PseudoFunction).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_ident, ((PseudoFunction)obj)._ident) && 
						MyUtils.CheckEqualObjects(_function_string, ((PseudoFunction)obj)._function_string);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// Wraps a single optional PseudoType child inside a "pseudo" element.
	/// </summary>
	public class Pseudo : SimplSelectType
	{
		protected PseudoType _pseudo_type;
		
		public Pseudo()
		{
		}
		
		public Pseudo(PseudoType _pseudo_type)
		{
			this._pseudo_type = _pseudo_type;
		}
		
		public virtual PseudoType PseudoType
		{
			get { return _pseudo_type;}
			set { _pseudo_type = value;}
		}

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Pseudo node = new Pseudo();
			int _index = 0;
			
			// Guarded so that a "pseudo" element with no children reads back with PseudoType left
			// null, matching WriteTo, which omits the child when it is null.
			if (element.ChildNodes.Count > _index)
			{
				node.PseudoType = (PseudoType)MyUtils.ReadSingleFrom(element.ChildNodes[_index]);
			}
			_index++;
				return node;
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("pseudo", "urn:ais.css");
			
				
				// Skipping the null child keeps an empty pseudo round-trippable through the count
				// check in ReadFrom.
				if(this.PseudoType != null)
				{
					this.PseudoType.WriteTo(w);
				}
			
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(Pseudo).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_pseudo_type, ((Pseudo)obj)._pseudo_type);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// One property/value pair with an optional priority, written as child elements in the fixed
	/// order Property, Expr, Prio.
	/// </summary>
	public class Declaration : AbstractSyntaxNode
	{
		protected Property _property;
		
		protected Expr _expr;
		
		protected Prio _prio;
		
		public Declaration()
		{
		}
		
		public Declaration(Property _property,
						 Expr _expr,
						 Prio _prio)
		{
			this._property = _property;
			this._expr = _expr;
			this._prio = _prio;
		}
		
		public virtual Property Property
		{
			get { return _property; }
			set { _property = value;}
		}	
		
		public virtual Expr Expr
		{
			get { return _expr; }
			set { _expr = value;}
		}	
		
		public virtual Prio Prio
		{
			get { return _prio; }
			set { _prio = value;}
		}	

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Declaration node = new Declaration();
			int _index = 0;
			
				
					// Property and Expr are required and read at positions 0 and 1 without checks
					// on count or name.
					node.Property = (Property)MyUtils.ReadSingleFrom(element.ChildNodes[_index]);
					_index++;
				
					node.Expr = (Expr)MyUtils.ReadSingleFrom(element.ChildNodes[_index]);
					_index++;
				
					// Prio is optional and recognised by name. Example: with children [property,
					// expr, prio], _index is 2 after the expr read, 2 < 3 and the name is "prio",
					// so it is read. With only [property, expr], 2 < 2 fails and Prio stays null.
					if (_index < element.ChildNodes.Count && element.ChildNodes[_index].LocalName == "prio")
					{
						node.Prio = (Prio)MyUtils.ReadSingleFrom(element.ChildNodes[_index]);
						_index++;						
					}
				
				
			return node;
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("declaration", "urn:ais.css");
			
				
				// Property and Expr are written without null checks, so both must be set before
				// WriteTo; only Prio may be null.
				this.Property.WriteTo(w);
			
				
				this.Expr.WriteTo(w);
			
				
				if(this.Prio != null)
				{
					this.Prio.WriteTo(w);
				}
			
			
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Compares property, expression and priority, so a declaration with a priority is not
		/// equal to the same declaration without one.
		/// </summary>
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(Declaration).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_property, ((Declaration)obj)._property) && 
						MyUtils.CheckEqualObjects(_expr, ((Declaration)obj)._expr) && 
						MyUtils.CheckEqualObjects(_prio, ((Declaration)obj)._prio);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// Priority marker of a declaration, holding the important symbol text in the "important_sym"
	/// attribute.
	/// </summary>
	public class Prio : AbstractSyntaxNode
	{
		
		protected string _important_sym;
		
		public Prio()
		{
		}
		
		public Prio(string _important_sym)
		{
			this._important_sym = _important_sym;
		}
		
	
		public virtual string ImportantSym
		{
			get { return _important_sym; }
			set { _important_sym = value;}
		}		

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new Prio
			{
					
					
				ImportantSym = MyUtils.GetAttributeValue(element.Attributes["important_sym"]),
					
					
			};
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("prio", "urn:ais.css");
			
				if(_important_sym!=null)
				{
					w.WriteAttributeString("important_sym", _important_sym.ToString());
				}
	 		
			
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(Prio).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_important_sym, ((Prio)obj)._important_sym);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// An expression as an ordered list of Term children, written directly under "expr".
	/// </summary>
	public class Expr : AbstractSyntaxNode
	{
		
		protected List<Term> _termCollection;
		
		public Expr()
		{
			_termCollection = new List<Term>();
		}
		
		public Expr(IList<Term> _termCollection)
		{
			this._termCollection = new List<Term>(_termCollection);
		}		
		
		
		public virtual  IList<Term> Term
		{
			get { return _termCollection;}
			set { _termCollection = (List<Term>)value; }
	
		}

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Expr node = new Expr();
			int _index = 0;
			
			// Every child from index 0 is read as a Term, so term order in the XML is the term
			// order of the expression.
			node.Term = MyUtils.ReadManyFromChilds<Term>(element, _index);
			
				return node;
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("expr", "urn:ais.css");
			
			MyUtils.WriteAllTo(_termCollection, w);
			
			
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(Expr).IsAssignableFrom(obj.GetType()) && 
						MyUtils.ElementsEquals(_termCollection, ((Expr)obj)._termCollection);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	/// <summary>
	/// Base for the term value kinds: TermNumericType, TermStringType, Function and Hexcolor. On
	/// its own it writes an empty "term_type" element and compares by type only.
	/// </summary>
	public class TermType : AbstractSyntaxNode
	{
		public TermType(){}

		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("term_type", "urn:ais.css");
			w.WriteEndElement();
		}
		
		
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(TermType).IsAssignableFrom(obj.GetType());
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// Numeric term value: an optional unary operator, a numeric kind, the number text and its
	/// unit, all kept as strings and written as attributes.
	/// </summary>
	public class TermNumericType : TermType
	{
		
		protected string _unary_operator;
		
		/// <summary>
		/// Has no property, so it can be set only through the four-argument constructor or from
		/// inside this class, as ReadFrom does.
		/// </summary>
		protected  string _term_numeric_type;
		
		protected string _term_numeric_value;
		
		protected string _term_numeric_unit;
		
		public TermNumericType()
		{

		}
		
		public TermNumericType(string _unary_operator,
						 string _term_numeric_type,
						 string _term_numeric_value,
						 string _term_numeric_unit)
		{
			this._unary_operator = _unary_operator;
			this._term_numeric_type = _term_numeric_type;
			this._term_numeric_value = _term_numeric_value;
			this._term_numeric_unit = _term_numeric_unit;
		}		
	
		
		public virtual string UnaryOperator
		{
			get { return _unary_operator; }
			set { _unary_operator = value;}
		}
		
		public virtual string TermNumericValue
		{
			get { return _term_numeric_value; }
			set { _term_numeric_value = value;}
		}	
		
		public virtual string TermNumericUnit
		{
			get { return _term_numeric_unit; }
			set { _term_numeric_unit = value;}
		}	

		/// <summary>
		/// All four attributes are restored here. No property exposes the numeric type field, so
		/// it is set directly.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new TermNumericType
			{
					
					
				UnaryOperator = MyUtils.GetAttributeValue(element.Attributes["unary_operator"]),
					
					
				_term_numeric_type = MyUtils.GetAttributeValue(element.Attributes["term_numeric_type"]),
				TermNumericValue = MyUtils.GetAttributeValue(element.Attributes["term_numeric_value"]),
					
					
				TermNumericUnit = MyUtils.GetAttributeValue(element.Attributes["term_numeric_unit"]),
					
					
			};
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("term_numeric_type", "urn:ais.css");
			
				if(_unary_operator!=null)
				{
					w.WriteAttributeString("unary_operator", _unary_operator.ToString());
				}
	 		
			
				// Written under the same attribute name that ReadFrom reads back into the field.
				if(_term_numeric_type!=null)
				{
					w.WriteAttributeString("term_numeric_type", _term_numeric_type.ToString());
				}
	 		
			
				if(_term_numeric_value!=null)
				{
					w.WriteAttributeString("term_numeric_value", _term_numeric_value.ToString());
				}
	 		
			
				if(_term_numeric_unit!=null)
				{
					w.WriteAttributeString("term_numeric_unit", _term_numeric_unit.ToString());
				}
	 		
			
			w.WriteEndElement();
		}
		
		/// <summary>
		/// All four strings take part, including the numeric kind, which has no property of its
		/// own.
		/// </summary>
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(TermNumericType).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_unary_operator, ((TermNumericType)obj)._unary_operator) && 
						MyUtils.CheckEqualObjects(_term_numeric_type, ((TermNumericType)obj)._term_numeric_type) && 
						MyUtils.CheckEqualObjects(_term_numeric_value, ((TermNumericType)obj)._term_numeric_value) && 
						MyUtils.CheckEqualObjects(_term_numeric_unit, ((TermNumericType)obj)._term_numeric_unit);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// String term value: a string kind and the string content, both optional attributes.
	/// </summary>
	public class TermStringType : TermType
	{
		/// <summary>
		/// Has no property; it can be set only by the constructor, which is why ReadFrom goes
		/// through the constructor for it.
		/// </summary>
		protected string _term_string_type;
		
		protected string _term_string_value;
		
		public TermStringType()
		{

		}
		
		public TermStringType(string _term_string_type,
						 string _term_string_value)
		{			
			this._term_string_type = _term_string_type;
			this._term_string_value = _term_string_value;
		}		
		
		
		public virtual string TermStringValue
		{
			get { return _term_string_value; }
			set { _term_string_value = value;}
		}	

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			// The kind is passed to the constructor with a null value, and the object initializer
			// then runs afterwards and overwrites that null with the value attribute.
			return new TermStringType(MyUtils.GetAttributeValue(element.Attributes["term_string_type"]), null)
			{				
				TermStringValue = MyUtils.GetAttributeValue(element.Attributes["term_string_value"]),					
			};
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("term_string_type", "urn:ais.css");			
			
				if(_term_string_type!=null)
				{
					w.WriteAttributeString("term_string_type", _term_string_type.ToString());
				}
			
				if(_term_string_value!=null)
				{
					w.WriteAttributeString("term_string_value", _term_string_value.ToString());
				}
	 		
			
			w.WriteEndElement();
		}
		
		/// <summary>
		/// The kind is compared with CheckEqualObjects, while the content goes through
		/// CheckEqualStrings with a true flag, so the two fields are not compared by the same rule.
		/// </summary>
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(TermStringType).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_term_string_type, ((TermStringType)obj)._term_string_type)  &&
						MyUtils.CheckEqualStrings(_term_string_value, ((TermStringType)obj)._term_string_value, true);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	
	
	
	/// <summary>
	/// One term of an expression: an optional operator string attribute plus an optional TermType
	/// child that carries the actual value.
	/// </summary>
	public class Term : AbstractSyntaxNode
	{
		protected string _operator;
		
		protected TermType _term_type;
		
		public Term()
		{

		}
		
		public Term(string _operator,
						 TermType _term_type)
		{
			this._operator = _operator;
			this._term_type = _term_type;
		}		
		
		public virtual string Operator
		{
			get { return _operator; }
			set { _operator = value;}
		}	
		
		public virtual TermType TermType
		{
			get { return _term_type; }
			set { _term_type = value;}
		}	

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Term node = new Term();
			int _index = 0;
			
			node.Operator = MyUtils.GetAttributeValue(element.Attributes["operator"]);
			
			// Guarded like Pseudo: a "term" element with no children reads back with TermType
			// null, which WriteTo then skips.
			if (element.ChildNodes.Count > _index)
			{
				node.TermType = (TermType)MyUtils.ReadSingleFrom(element.ChildNodes[_index]);
			}
			_index++;
				return node;
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("term", "urn:ais.css");
			
				if(_operator!=null)
				{
					w.WriteAttributeString("operator", _operator.ToString());
				}
	 		
			
				if(this.TermType != null)
				{
					this.TermType.WriteTo(w);
				}
			
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Compares the operator and then the term value through the value's own Equals, so for
		/// example two numeric terms must match in all four of their strings.
		/// </summary>
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(Term).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_operator, ((Term)obj)._operator) && 
						MyUtils.CheckEqualObjects(_term_type, ((Term)obj)._term_type);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// Function term: the function text in the "function_string" attribute and its argument
	/// expression as a single Expr child.
	/// </summary>
	public class Function : TermType
	{
		
		protected string _function_string;
		
		protected Expr _expr;
		
		public Function()
		{
		}
		
		public Function(string _function_string,
						 Expr _expr)
		{
			this._function_string = _function_string;
			this._expr = _expr;
		}		
		
		public virtual string FunctionString
		{
			get { return _function_string; }
			set { _function_string = value;}
		}	
		
		public virtual Expr Expr
		{
			get { return _expr; }
			set { _expr = value;}
		}	

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Function node = new Function();
			int _index = 0;
			
			node.FunctionString = MyUtils.GetAttributeValue(element.Attributes["function_string"]);
			
				
					// Child 0 is read unconditionally as the argument Expr, with no count or name
					// check.
					node.Expr = (Expr)MyUtils.ReadSingleFrom(element.ChildNodes[_index]);
					_index++;
				
			
			return node;
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("function", "urn:ais.css");
			
				if(_function_string!=null)
				{
					w.WriteAttributeString("function_string", _function_string.ToString());
				}
	 		
			
				
				// No null check: Expr must be set before WriteTo, or it throws after the
				// "function" start element and attribute are already written.
				this.Expr.WriteTo(w);
			
			w.WriteEndElement();
		}
		
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(Function).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_function_string, ((Function)obj)._function_string) && 
						MyUtils.CheckEqualObjects(_expr, ((Function)obj)._expr);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
	/// <summary>
	/// Hexadecimal colour term, holding the hash text in the "hash" attribute with no children.
	/// </summary>
	public class Hexcolor : TermType
	{
		
		protected string _hash;
		
		public Hexcolor()
		{
		}
		
		public Hexcolor(string _hash)
		{
			this._hash = _hash;
		}		
		
		public virtual string Hash
		{
			get { return _hash; }
			set { _hash = value;}
		}	

		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new Hexcolor
			{
					
					
				Hash = MyUtils.GetAttributeValue(element.Attributes["hash"]),
					
					
			};
		}
		
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("hexcolor", "urn:ais.css");
			
				if(_hash!=null)
				{
					w.WriteAttributeString("hash", _hash.ToString());
				}
	 		
			
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Equal only when the hash strings match per CheckEqualObjects; no normalisation of the
		/// colour text happens here.
		/// </summary>
		public override bool Equals(object obj)
		{
		   return obj != null && typeof(Hexcolor).IsAssignableFrom(obj.GetType()) && 
						MyUtils.CheckEqualObjects(_hash, ((Hexcolor)obj)._hash);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	
}
