/*
 * Defines XHTML node types (button content, html root, head, title, base, meta and link) as
 * BaseHtmlElement subclasses that can write themselves to an XmlWriter and, except ButtonContent,
 * be rebuilt from an XmlElement by a static ReadFrom. ReadFrom copies attributes by name and then
 * walks ChildNodes with a running index: first an optional unknownAttributes node, then an
 * optional decs node, then the children that belong to the type. WriteTo emits the same sequence
 * inside an element in the urn:xhtml.ais namespace, so the positional reader can consume what the
 * writer produced. The UnknownAttributes and Decs properties inherited from BaseHtmlElement are
 * shared by all these steps. Equals compares the type's own fields and children but leaves those
 * two inherited properties out.
 */
using System;
using Zenletia.Aggiorno.XHtml;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.XHtml
{
	/// <summary>
	/// Holds an ordered list of child elements and serialises them inside a ButtonContent element;
	/// it has no attributes of its own and no ReadFrom here, so instances are only built in code.
	/// </summary>
	public class ButtonContent : BaseHtmlElement
	{
		
		/// <summary>
		/// Child nodes in document order; both constructors leave this non-null, though the
		/// BaseHtmlElement setter can later store null.
		/// </summary>
		protected List<BaseHtmlElement> _BaseHtmlElementCollection;

		public ButtonContent()
		{    
			// Starting with an empty list lets WriteTo and Equals hand the collection on even when
			// no children were added.
			_BaseHtmlElementCollection = new List<BaseHtmlElement>();
		}

		public ButtonContent(IList<BaseHtmlElement> _BaseHtmlElementCollection)
		{    
			// The incoming list is copied into a new List, so later changes to the caller's list
			// do not reach this element; a null argument makes the List constructor throw
			// ArgumentNullException.
			this._BaseHtmlElementCollection 	= new List<BaseHtmlElement>(_BaseHtmlElementCollection);
		}

		#region PUBLIC PROPERTIES


		/// <summary>
		/// The getter returns the live list, so callers can add or remove children in place and
		/// WriteTo will see the change.
		/// </summary>
		public virtual IList<BaseHtmlElement> BaseHtmlElement
		{ 
			get
			{
				return _BaseHtmlElementCollection;
			}
			set
			{
				// The value is stored by reference, not copied, and is cast to
				// List<BaseHtmlElement>; any other IList implementation, such as an array, throws
				// InvalidCastException here.
				_BaseHtmlElementCollection = (List<BaseHtmlElement>)value;
			}
		}
		#endregion 

		public override void WriteTo(XmlWriter w)
		{
			// Everything written below, including the inherited prefix nodes and the children,
			// lands inside this element until WriteEndElement closes it.
			w.WriteStartElement("ButtonContent", "urn:xhtml.ais");

			// The inherited prefix nodes are written before any content, unknownAttributes first
			// and decs second, which is the order the ReadFrom methods in this file test for at
			// the front of ChildNodes.
			if (this.UnknownAttributes != null) {
				this.UnknownAttributes.WriteTo(w);
			}

			if (this.Decs != null) {
				this.Decs.WriteTo(w);
			}

			// Children follow the prefix in list order; an empty list produces an element with
			// only the prefix nodes, if any.
			MyUtils.WriteAllTo(_BaseHtmlElementCollection, w);

			w.WriteEndElement();
		}

		/// <summary>
		/// IsAssignableFrom accepts a ButtonContent or any subclass; only the child lists are
		/// compared, so two instances that differ just in UnknownAttributes or Decs are equal.
		/// </summary>
		public override bool Equals(object obj){
			return (obj != null && typeof(ButtonContent).IsAssignableFrom(obj.GetType()) &&
				MyUtils.ElementsEquals(this._BaseHtmlElementCollection, ((ButtonContent)obj)._BaseHtmlElementCollection));
		}

		/// <summary>
		/// Passes through to the base implementation; the child list compared in Equals does not
		/// feed into the hash.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	/// <summary>
	/// Root element with three optional string attributes and exactly one Head and one Body, held
	/// in dedicated fields rather than a list.
	/// </summary>
	public class Html : BaseHtmlElement
	{
		
		/// <summary>
		/// Attribute values; null means the attribute is absent and WriteTo omits it.
		/// </summary>
		protected string _lang;
		protected string _dir;
		protected string _id;
		/// <summary>
		/// Required child objects; WriteTo dereferences both without a null check.
		/// </summary>
		protected Head _head;
		protected Body _body;

		public Html()
		{      
		}

		/// <summary>
		/// Stores the arguments as given with no null checks, so Head and Body can be left unset
		/// here.
		/// </summary>
		public Html(string _lang, string _dir, string _id, Head _head, Body _body)
		{    
			this._lang	= _lang;
			this._dir	= _dir;
			this._id	= _id;
			this._head	= _head;
			this._body	= _body;
		}

		#region PUBLIC PROPERTIES


		   
		public virtual string Lang 
		{ 
			get
			{
				return _lang;
			}
			set
			{
				_lang = value;
			}
		}

		   
		public virtual string Dir 
		{ 
			get
			{
				return _dir;
			}
			set
			{
				_dir = value;
			}
		}

		   
		public virtual string Id 
		{ 
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		      
		public virtual Head Head
		{
			get
			{
				return _head;
			}
			set
			{
				_head = value;
			}
		}
				
		      
		public virtual Body Body
		{
			get
			{
				return _body;
			}
			set
			{
				_body = value;
			}
		}
		

		#endregion 


		#region Read from XMLElement
		
		/// <summary>
		/// Builds an Html from a parsed element: attributes are looked up by name, child nodes are
		/// taken by position.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Html myElement = new Html();

			// Index of the next unconsumed child node; each optional prefix node that matches
			// moves it forward by one.
			int i = 0;
			
			#region READ ATTRIBUTTES
			
			// The XmlAttributeCollection indexer yields null for a missing attribute, and whatever
			// GetAttributeValue returns for it is stored as is.
			myElement.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
			myElement.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
			myElement.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			
			#endregion

			#region READ ELEMENTS
			// The bounds test runs first so an element with no children never indexes ChildNodes;
			// LocalName ignores any namespace prefix.
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes") {
				myElement.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}

			// Decs is only recognised in the slot after the optional unknownAttributes. Example:
			// children [decs, head, body] fail the first test at index 0, so decs is read at 0 and
			// i becomes 1.
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs") {
				myElement.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}

            // Head is taken from whatever node sits at i, without a name or bounds test, and cast;
            // a node that ReadSingleFrom turns into something other than a Head throws
            // InvalidCastException. Example: [unknownAttributes, head, body] gives i = 1 here and
            // body at 2.
            myElement.Head = (Head)
                MyUtils.ReadSingleFrom(element.ChildNodes[i]);
            i++;
			myElement.Body = (Body)
                MyUtils.ReadSingleFrom(element.ChildNodes[i]);
            // Any child nodes after the body position are not read.
            i++;
			#endregion
			return myElement;
		}
		#endregion

		/// <summary>
		/// Writes the root element: non-null attributes, then the prefix nodes, then head and body,
		/// matching the order ReadFrom consumes.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("html", "urn:xhtml.ais");
			
			// ToString on a string returns the same string, so the stored value is written
			// unchanged.
			if (_lang != null) {
				w.WriteAttributeString("lang", _lang.ToString());
			}
			
			if (_dir != null) {
				w.WriteAttributeString("dir", _dir.ToString());
			}
			
			if (_id != null) {
				w.WriteAttributeString("id", _id.ToString());
			}			

			// Prefix nodes go before Head so the positional reader finds them ahead of head.
			if (this.UnknownAttributes != null) {
				this.UnknownAttributes.WriteTo(w);
			}

			if (this.Decs != null) {
				this.Decs.WriteTo(w);
			}
			
			// Head and Body must both be set before this runs, for example by ReadFrom or the
			// five-argument constructor, because neither is checked for null.
			this.Head.WriteTo(w);
			this.Body.WriteTo(w);

			w.WriteEndElement();
		}

		/// <summary>
		/// Compares the three attributes and the Head and Body objects through CheckEqualObjects;
		/// obj may be an Html subclass, and the inherited prefix properties are not compared.
		/// </summary>
		public override bool Equals(object obj){
			return (obj != null && typeof(Html).IsAssignableFrom(obj.GetType()) &&
				MyUtils.CheckEqualObjects(this._lang, ((Html)obj)._lang) && 
				MyUtils.CheckEqualObjects(this._dir, ((Html)obj)._dir) && 
				MyUtils.CheckEqualObjects(this._id, ((Html)obj)._id) && 
				MyUtils.CheckEqualObjects(this._head, ((Html)obj)._head) &&
				MyUtils.CheckEqualObjects(this._body, ((Html)obj)._body));		

		}

		/// <summary>
		/// Passes through to the base implementation; none of the fields compared in Equals feed
		/// into it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	/// <summary>
	/// Head element with four optional attributes and an open-ended list of child elements.
	/// </summary>
	public class Head : BaseHtmlElement
	{
		
		protected string _lang;
		protected string _dir;
		protected string _id;
		protected string _profile;
		/// <summary>
		/// Content children in document order; initialised by both constructors.
		/// </summary>
		protected List<BaseHtmlElement> _BaseHtmlElementCollection;

		public Head()
		{    
			// An empty list keeps WriteAllTo and ElementsEquals supplied with a collection when
			// nothing is added.
			_BaseHtmlElementCollection = new List<BaseHtmlElement>();
		}

		public Head(string _lang, string _dir, string _id, string _profile, IList<BaseHtmlElement> _BaseHtmlElementCollection)
		{    
			this._lang	= _lang;
			this._dir	= _dir;
			this._id	= _id;
			this._profile	= _profile;
			// Copies the supplied list, so the caller keeps ownership of its own list; null makes
			// the List constructor throw.
			this._BaseHtmlElementCollection 	= new List<BaseHtmlElement>(_BaseHtmlElementCollection);
		}

		#region PUBLIC PROPERTIES

		   
		public virtual string Lang 
		{ 
			get
			{
				return _lang;
			}
			set
			{
				_lang = value;
			}
		}

		   
		public virtual string Dir 
		{ 
			get
			{
				return _dir;
			}
			set
			{
				_dir = value;
			}
		}

		   
		public virtual string Id 
		{ 
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		   
		public virtual string Profile 
		{ 
			get
			{
				return _profile;
			}
			set
			{
				_profile = value;
			}
		}


		/// <summary>
		/// Exposes the live content list; edits through the getter change what WriteTo emits.
		/// </summary>
		public virtual IList<BaseHtmlElement> BaseHtmlElement
		{ 
			get
			{
				return _BaseHtmlElementCollection;
			}
			set
			{
				// Stores the reference without copying; the cast throws InvalidCastException for
				// any IList that is not a List<BaseHtmlElement>.
				_BaseHtmlElementCollection = (List<BaseHtmlElement>)value;
			}
		}
		

		#endregion 


		#region Read from XMLElement
		
		/// <summary>
		/// Rebuilds a Head: four attributes by name, the optional prefix nodes by position, then
		/// every remaining child as content.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Head myElement = new Head();

			int i = 0;
			
			#region READ ATTRIBUTTES
			
			myElement.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
			myElement.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
			myElement.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			// The profile attribute is read the same way as the others; a missing one leaves
			// whatever GetAttributeValue returns for null.
			myElement.Profile = MyUtils.GetAttributeValue(element.Attributes["profile"]);
			
			#endregion

			#region READ ELEMENTS
			// Prefix checks must run in this order, unknownAttributes then decs, because each one
			// only looks at index i.
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes") {
				myElement.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}

			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs") {
				myElement.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}

			// Everything from index i onward goes through ReadManyFromChilds, and its result
			// passes through the BaseHtmlElement setter, which needs a List<BaseHtmlElement>.
			// Example: children [unknownAttributes, decs, title, meta] leave i = 2, so title and
			// meta form the list.
			myElement.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, i);
			#endregion
			return myElement;
		}
		#endregion

		/// <summary>
		/// Writes non-null attributes, then the prefix nodes, then every content child, the same
		/// sequence ReadFrom reads back.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("head", "urn:xhtml.ais");
			
			if (_lang != null) {
				w.WriteAttributeString("lang", _lang.ToString());
			}
			
			if (_dir != null) {
				w.WriteAttributeString("dir", _dir.ToString());
			}
			
			if (_id != null) {
				w.WriteAttributeString("id", _id.ToString());
			}
			
			if (_profile != null) {
				w.WriteAttributeString("profile", _profile.ToString());
			}
			

			if (this.UnknownAttributes != null) {
				this.UnknownAttributes.WriteTo(w);
			}

			if (this.Decs != null) {
				this.Decs.WriteTo(w);
			}

			// Children are written in list order after the prefix nodes, so reading the output
			// back yields the same list order.
			MyUtils.WriteAllTo(_BaseHtmlElementCollection, w);

			w.WriteEndElement();
		}

		/// <summary>
		/// Equal when obj is a Head or subclass with matching attributes and element-wise equal
		/// content lists; UnknownAttributes and Decs do not take part.
		/// </summary>
		public override bool Equals(object obj){
			return (obj != null && typeof(Head).IsAssignableFrom(obj.GetType()) &&
				MyUtils.CheckEqualObjects(this._lang, ((Head)obj)._lang) && 
				MyUtils.CheckEqualObjects(this._dir, ((Head)obj)._dir) && 
				MyUtils.CheckEqualObjects(this._id, ((Head)obj)._id) && 
				MyUtils.CheckEqualObjects(this._profile, ((Head)obj)._profile) && 
				MyUtils.ElementsEquals(this._BaseHtmlElementCollection, ((Head)obj)._BaseHtmlElementCollection));		

		}

		/// <summary>
		/// Passes through to the base implementation; the compared fields do not feed into it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	/// <summary>
	/// Title element with three optional attributes and a list of child elements holding its
	/// content.
	/// </summary>
	public class Title : BaseHtmlElement
	{
		
		protected string _lang;
		protected string _dir;
		protected string _id;
		/// <summary>
		/// Content children; both constructors make it non-null.
		/// </summary>
		protected List<BaseHtmlElement> _BaseHtmlElementCollection;

		public Title()
		{    
			_BaseHtmlElementCollection = new List<BaseHtmlElement>();
		}

		public Title(string _lang, string _dir, string _id, IList<BaseHtmlElement> _BaseHtmlElementCollection)
		{    
			this._lang	= _lang;
			this._dir	= _dir;
			this._id	= _id;
			// Copies the supplied list rather than keeping the caller's instance; null throws from
			// the List constructor.
			this._BaseHtmlElementCollection 	= new List<BaseHtmlElement>(_BaseHtmlElementCollection);
		}

		#region PUBLIC PROPERTIES

		   
		public virtual string Lang 
		{ 
			get
			{
				return _lang;
			}
			set
			{
				_lang = value;
			}
		}

		   
		public virtual string Dir 
		{ 
			get
			{
				return _dir;
			}
			set
			{
				_dir = value;
			}
		}

		   
		public virtual string Id 
		{ 
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}


		public virtual IList<BaseHtmlElement> BaseHtmlElement
		{ 
			get
			{
				return _BaseHtmlElementCollection;
			}
			set
			{
				// Stores the reference without copying; only a List<BaseHtmlElement> passes the
				// cast.
				_BaseHtmlElementCollection = (List<BaseHtmlElement>)value;
			}
		}
		

		#endregion 


		#region Read from XMLElement
		
		/// <summary>
		/// Same reading scheme as Head: attributes by name, optional unknownAttributes and decs at
		/// the front, then all remaining children as content.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Title myElement = new Title();

			int i = 0;
			
			#region READ ATTRIBUTTES
			
			myElement.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
			myElement.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
			myElement.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			
			#endregion

			#region READ ELEMENTS
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes") {
				myElement.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}

			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs") {
				myElement.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}

			// Content starts at whatever index the prefix checks left; with no prefix nodes it
			// starts at 0 and takes every child.
			myElement.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, i);
			#endregion
			return myElement;
		}
		#endregion

		/// <summary>
		/// Emits non-null attributes, the prefix nodes, then the content list, matching the
		/// reader's order.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("title", "urn:xhtml.ais");
			
			if (_lang != null) {
				w.WriteAttributeString("lang", _lang.ToString());
			}
			
			if (_dir != null) {
				w.WriteAttributeString("dir", _dir.ToString());
			}
			
			if (_id != null) {
				w.WriteAttributeString("id", _id.ToString());
			}			

			if (this.UnknownAttributes != null) {
				this.UnknownAttributes.WriteTo(w);
			}

			if (this.Decs != null) {
				this.Decs.WriteTo(w);
			}

			MyUtils.WriteAllTo(_BaseHtmlElementCollection, w);

			w.WriteEndElement();
		}

		/// <summary>
		/// Compares the three attributes and the content lists element by element; any Title
		/// subclass is accepted as obj.
		/// </summary>
		public override bool Equals(object obj){
			return (obj != null && typeof(Title).IsAssignableFrom(obj.GetType()) &&
				MyUtils.CheckEqualObjects(this._lang, ((Title)obj)._lang) && 
				MyUtils.CheckEqualObjects(this._dir, ((Title)obj)._dir) && 
				MyUtils.CheckEqualObjects(this._id, ((Title)obj)._id) && 
				MyUtils.ElementsEquals(this._BaseHtmlElementCollection, ((Title)obj)._BaseHtmlElementCollection));		

		}

		/// <summary>
		/// Passes through to the base implementation; the compared fields do not feed into it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	/// <summary>
	/// Base element with three optional attributes and no content children.
	/// </summary>
	public class Base : BaseHtmlElement
	{
		
		protected string _id;
		protected string _href;
		protected string _target;

		/// <summary>
		/// Leaves every attribute null, so WriteTo writes a bare element unless properties are set.
		/// </summary>
		public Base()
		{      
		}

		public Base(string _id, string _href, string _target)
		{    
			this._id	= _id;
			this._href	= _href;
			this._target	= _target;
		}

		#region PUBLIC PROPERTIES


		   
		public virtual string Id 
		{ 
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		   
		public virtual string Href 
		{ 
			get
			{
				return _href;
			}
			set
			{
				_href = value;
			}
		}

		   
		public virtual string Target 
		{ 
			get
			{
				return _target;
			}
			set
			{
				_target = value;
			}
		}
		

		#endregion 


		#region Read from XMLElement
		
		/// <summary>
		/// Reads three attributes and the optional prefix nodes; there is no content to read.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Base myElement = new Base();

			int i = 0;
			
			#region READ ATTRIBUTTES
			
			myElement.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			myElement.Href = MyUtils.GetAttributeValue(element.Attributes["href"]);
			myElement.Target = MyUtils.GetAttributeValue(element.Attributes["target"]);
			
			#endregion

			#region READ ELEMENTS
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes") {
				myElement.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}

			// After the decs check nothing else is read, so any further child nodes are dropped.
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs") {
				myElement.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}

			#endregion
			return myElement;
		}
		#endregion

		/// <summary>
		/// Writes non-null attributes followed only by the prefix nodes.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("base", "urn:xhtml.ais");
			
			if (_id != null) {
				w.WriteAttributeString("id", _id.ToString());
			}
			
			if (_href != null) {
				w.WriteAttributeString("href", _href.ToString());
			}
			
			if (_target != null) {
				w.WriteAttributeString("target", _target.ToString());
			}			

			if (this.UnknownAttributes != null) {
				this.UnknownAttributes.WriteTo(w);
			}

			if (this.Decs != null) {
				this.Decs.WriteTo(w);
			}

			w.WriteEndElement();
		}

		/// <summary>
		/// Compares id, href and target through CheckEqualObjects; accepts Base or any subclass.
		/// </summary>
		public override bool Equals(object obj){
			return (obj != null && typeof(Base).IsAssignableFrom(obj.GetType()) &&
				MyUtils.CheckEqualObjects(this._id, ((Base)obj)._id) && 
				MyUtils.CheckEqualObjects(this._href, ((Base)obj)._href) && 
				MyUtils.CheckEqualObjects(this._target, ((Base)obj)._target));		

		}

		/// <summary>
		/// Passes through to the base implementation; the compared fields do not feed into it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	/// <summary>
	/// Meta element with seven optional string attributes and no content children.
	/// </summary>
	public class Meta : BaseHtmlElement
	{
		
		protected string _lang;
		protected string _dir;
		protected string _id;
		/// <summary>
		/// Backs the hyphenated http-equiv attribute, exposed as HttpEquiv; read and written under
		/// the name http-equiv.
		/// </summary>
		protected string _http_equiv;
		protected string _name;
		protected string _content;
		protected string _scheme;

		public Meta()
		{      
		}

		/// <summary>
		/// All seven parameters are strings, so arguments passed in the wrong order compile and are
		/// stored in the wrong fields.
		/// </summary>
		public Meta(string _lang, string _dir, string _id, string _http_equiv, string _name, string _content, string _scheme)
		{    
			this._lang	= _lang;
			this._dir	= _dir;
			this._id	= _id;
			this._http_equiv	= _http_equiv;
			this._name	= _name;
			this._content	= _content;
			this._scheme	= _scheme;
		}

		#region PUBLIC PROPERTIES

		   
		public virtual string Lang 
		{ 
			get
			{
				return _lang;
			}
			set
			{
				_lang = value;
			}
		}

		   
		public virtual string Dir 
		{ 
			get
			{
				return _dir;
			}
			set
			{
				_dir = value;
			}
		}

		   
		public virtual string Id 
		{ 
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		   
		public virtual string HttpEquiv 
		{ 
			get
			{
				return _http_equiv;
			}
			set
			{
				_http_equiv = value;
			}
		}

		   
		public virtual string Name 
		{ 
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		   
		public virtual string Content 
		{ 
			get
			{
				return _content;
			}
			set
			{
				_content = value;
			}
		}

		   
		public virtual string Scheme 
		{ 
			get
			{
				return _scheme;
			}
			set
			{
				_scheme = value;
			}
		}
		

		#endregion 


		#region Read from XMLElement
		
		/// <summary>
		/// Reads seven attributes by name and the optional prefix nodes; further children are not
		/// read.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Meta myElement = new Meta();

			int i = 0;
			
			#region READ ATTRIBUTTES
			
			myElement.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
			myElement.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
			myElement.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			// The lookup key keeps the hyphen, matching the name WriteTo uses, so this value
			// survives a write and read-back.
			myElement.HttpEquiv = MyUtils.GetAttributeValue(element.Attributes["http-equiv"]);
			myElement.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			myElement.Content = MyUtils.GetAttributeValue(element.Attributes["content"]);
			myElement.Scheme = MyUtils.GetAttributeValue(element.Attributes["scheme"]);
			
			#endregion

			#region READ ELEMENTS
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes") {
				myElement.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}

			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs") {
				myElement.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}

			#endregion
			return myElement;
		}
		#endregion

		/// <summary>
		/// Writes each non-null attribute in field order, then the prefix nodes; there is no
		/// content.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("meta", "urn:xhtml.ais");
			
			if (_lang != null) {
				w.WriteAttributeString("lang", _lang.ToString());
			}
			
			if (_dir != null) {
				w.WriteAttributeString("dir", _dir.ToString());
			}
			
			if (_id != null) {
				w.WriteAttributeString("id", _id.ToString());
			}
			
			// Uses the same hyphenated name that ReadFrom looks up.
			if (_http_equiv != null) {
				w.WriteAttributeString("http-equiv", _http_equiv.ToString());
			}
			
			if (_name != null) {
				w.WriteAttributeString("name", _name.ToString());
			}
			
			if (_content != null) {
				w.WriteAttributeString("content", _content.ToString());
			}
			
			if (_scheme != null) {
				w.WriteAttributeString("scheme", _scheme.ToString());
			}			

			if (this.UnknownAttributes != null) {
				this.UnknownAttributes.WriteTo(w);
			}

			if (this.Decs != null) {
				this.Decs.WriteTo(w);
			}

			w.WriteEndElement();
		}

		/// <summary>
		/// Compares all seven attributes through CheckEqualObjects; prefix nodes are not compared.
		/// </summary>
		public override bool Equals(object obj){
			return (obj != null && typeof(Meta).IsAssignableFrom(obj.GetType()) &&
				MyUtils.CheckEqualObjects(this._lang, ((Meta)obj)._lang) && 
				MyUtils.CheckEqualObjects(this._dir, ((Meta)obj)._dir) && 
				MyUtils.CheckEqualObjects(this._id, ((Meta)obj)._id) && 
				MyUtils.CheckEqualObjects(this._http_equiv, ((Meta)obj)._http_equiv) && 
				MyUtils.CheckEqualObjects(this._name, ((Meta)obj)._name) && 
				MyUtils.CheckEqualObjects(this._content, ((Meta)obj)._content) && 
				MyUtils.CheckEqualObjects(this._scheme, ((Meta)obj)._scheme));		

		}

		/// <summary>
		/// Passes through to the base implementation; the compared fields do not feed into it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	/// <summary>
	/// Link element with 24 optional string attributes (core, event and link attributes) and no
	/// content children.
	/// </summary>
	public class Link : BaseHtmlElement
	{
		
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
		protected string _charset;
		protected string _href;
		protected string _hreflang;
		protected string _type;
		protected string _rel;
		protected string _rev;
		protected string _media;
		protected string _target;

		/// <summary>
		/// Leaves all 24 attributes null; set only the ones that should appear in the output.
		/// </summary>
		public Link()
		{      
		}

		/// <summary>
		/// Positional constructor taking the 24 attributes in field order; every one is a string,
		/// so swapped arguments compile silently and land in the wrong fields.
		/// </summary>
		public Link(string _id, string _class, string _style, string _title, string _lang, string _dir, string _onclick, string _ondblclick, string _onmousedown, string _onmouseup, string _onmouseover, string _onmousemove, string _onmouseout, string _onkeypress, string _onkeydown, string _onkeyup, string _charset, string _href, string _hreflang, string _type, string _rel, string _rev, string _media, string _target)
		{    
			this._id	= _id;
			this._class	= _class;
			this._style	= _style;
			this._title	= _title;
			this._lang	= _lang;
			this._dir	= _dir;
			this._onclick	= _onclick;
			this._ondblclick	= _ondblclick;
			this._onmousedown	= _onmousedown;
			this._onmouseup	= _onmouseup;
			this._onmouseover	= _onmouseover;
			this._onmousemove	= _onmousemove;
			this._onmouseout	= _onmouseout;
			this._onkeypress	= _onkeypress;
			this._onkeydown	= _onkeydown;
			this._onkeyup	= _onkeyup;
			this._charset	= _charset;
			this._href	= _href;
			this._hreflang	= _hreflang;
			this._type	= _type;
			this._rel	= _rel;
			this._rev	= _rev;
			this._media	= _media;
			this._target	= _target;
		}

		#region PUBLIC PROPERTIES


		   
		public virtual string Id 
		{ 
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		   
		public virtual string Class 
		{ 
			get
			{
				return _class;
			}
			set
			{
				_class = value;
			}
		}

		   
		public virtual string Style 
		{ 
			get
			{
				return _style;
			}
			set
			{
				_style = value;
			}
		}

		   
		public virtual string Title 
		{ 
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}

		   
		public virtual string Lang 
		{ 
			get
			{
				return _lang;
			}
			set
			{
				_lang = value;
			}
		}

		   
		public virtual string Dir 
		{ 
			get
			{
				return _dir;
			}
			set
			{
				_dir = value;
			}
		}

		   
		public virtual string Onclick 
		{ 
			get
			{
				return _onclick;
			}
			set
			{
				_onclick = value;
			}
		}

		   
		public virtual string Ondblclick 
		{ 
			get
			{
				return _ondblclick;
			}
			set
			{
				_ondblclick = value;
			}
		}

		   
		public virtual string Onmousedown 
		{ 
			get
			{
				return _onmousedown;
			}
			set
			{
				_onmousedown = value;
			}
		}

		   
		public virtual string Onmouseup 
		{ 
			get
			{
				return _onmouseup;
			}
			set
			{
				_onmouseup = value;
			}
		}

		   
		public virtual string Onmouseover 
		{ 
			get
			{
				return _onmouseover;
			}
			set
			{
				_onmouseover = value;
			}
		}

		   
		public virtual string Onmousemove 
		{ 
			get
			{
				return _onmousemove;
			}
			set
			{
				_onmousemove = value;
			}
		}

		   
		public virtual string Onmouseout 
		{ 
			get
			{
				return _onmouseout;
			}
			set
			{
				_onmouseout = value;
			}
		}

		   
		public virtual string Onkeypress 
		{ 
			get
			{
				return _onkeypress;
			}
			set
			{
				_onkeypress = value;
			}
		}

		   
		public virtual string Onkeydown 
		{ 
			get
			{
				return _onkeydown;
			}
			set
			{
				_onkeydown = value;
			}
		}

		   
		public virtual string Onkeyup 
		{ 
			get
			{
				return _onkeyup;
			}
			set
			{
				_onkeyup = value;
			}
		}

		   
		public virtual string Charset 
		{ 
			get
			{
				return _charset;
			}
			set
			{
				_charset = value;
			}
		}

		   
		public virtual string Href 
		{ 
			get
			{
				return _href;
			}
			set
			{
				_href = value;
			}
		}

		   
		public virtual string Hreflang 
		{ 
			get
			{
				return _hreflang;
			}
			set
			{
				_hreflang = value;
			}
		}

		   
		public virtual string Type 
		{ 
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		   
		public virtual string Rel 
		{ 
			get
			{
				return _rel;
			}
			set
			{
				_rel = value;
			}
		}

		   
		public virtual string Rev 
		{ 
			get
			{
				return _rev;
			}
			set
			{
				_rev = value;
			}
		}

		   
		public virtual string Media 
		{ 
			get
			{
				return _media;
			}
			set
			{
				_media = value;
			}
		}

		   
		public virtual string Target 
		{ 
			get
			{
				return _target;
			}
			set
			{
				_target = value;
			}
		}
		

		#endregion 


		#region Read from XMLElement
		
		/// <summary>
		/// Copies all 24 attributes by name, then reads the optional prefix nodes; any other child
		/// nodes are not read.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Link myElement = new Link();

			int i = 0;
			
			#region READ ATTRIBUTTES
			
			// Each attribute name here matches the name written by WriteTo, so a written Link
			// reads back with the same values.
			myElement.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			myElement.Class = MyUtils.GetAttributeValue(element.Attributes["class"]);
			myElement.Style = MyUtils.GetAttributeValue(element.Attributes["style"]);
			myElement.Title = MyUtils.GetAttributeValue(element.Attributes["title"]);
			myElement.Lang = MyUtils.GetAttributeValue(element.Attributes["lang"]);
			myElement.Dir = MyUtils.GetAttributeValue(element.Attributes["dir"]);
			myElement.Onclick = MyUtils.GetAttributeValue(element.Attributes["onclick"]);
			myElement.Ondblclick = MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
			myElement.Onmousedown = MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
			myElement.Onmouseup = MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
			myElement.Onmouseover = MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
			myElement.Onmousemove = MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
			myElement.Onmouseout = MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
			myElement.Onkeypress = MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
			myElement.Onkeydown = MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
			myElement.Onkeyup = MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
			myElement.Charset = MyUtils.GetAttributeValue(element.Attributes["charset"]);
			myElement.Href = MyUtils.GetAttributeValue(element.Attributes["href"]);
			myElement.Hreflang = MyUtils.GetAttributeValue(element.Attributes["hreflang"]);
			myElement.Type = MyUtils.GetAttributeValue(element.Attributes["type"]);
			myElement.Rel = MyUtils.GetAttributeValue(element.Attributes["rel"]);
			myElement.Rev = MyUtils.GetAttributeValue(element.Attributes["rev"]);
			myElement.Media = MyUtils.GetAttributeValue(element.Attributes["media"]);
			myElement.Target = MyUtils.GetAttributeValue(element.Attributes["target"]);
			
			#endregion

			#region READ ELEMENTS
			// As elsewhere in this file, unknownAttributes is only accepted at the first child
			// position and decs right after it.
			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "unknownAttributes") {
				myElement.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}

			if (i < element.ChildNodes.Count && element.ChildNodes[i].LocalName == "decs") {
				myElement.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[i]);
				i++;
			}

			#endregion
			// The returned node has only attributes and optional prefix nodes; later children do
			// not appear on it.
			return myElement;
		}
		#endregion

		/// <summary>
		/// Writes each non-null attribute in the same order as the fields, then the prefix nodes,
		/// then closes the element with no content.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("link", "urn:xhtml.ais");
			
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
			
			if (_charset != null) {
				w.WriteAttributeString("charset", _charset.ToString());
			}
			
			if (_href != null) {
				w.WriteAttributeString("href", _href.ToString());
			}
			
			if (_hreflang != null) {
				w.WriteAttributeString("hreflang", _hreflang.ToString());
			}
			
			if (_type != null) {
				w.WriteAttributeString("type", _type.ToString());
			}
			
			if (_rel != null) {
				w.WriteAttributeString("rel", _rel.ToString());
			}
			
			if (_rev != null) {
				w.WriteAttributeString("rev", _rev.ToString());
			}
			
			if (_media != null) {
				w.WriteAttributeString("media", _media.ToString());
			}
			
			if (_target != null) {
				w.WriteAttributeString("target", _target.ToString());
			}			

			// Written after all attributes because WriteAttributeString must come before any child
			// node is started.
			if (this.UnknownAttributes != null) {
				this.UnknownAttributes.WriteTo(w);
			}

			if (this.Decs != null) {
				this.Decs.WriteTo(w);
			}

			w.WriteEndElement();
		}

		/// <summary>
		/// Compares all 24 attributes pairwise through CheckEqualObjects, stopping at the first
		/// mismatch; obj may be a Link subclass, and UnknownAttributes and Decs are not compared.
		/// </summary>
		public override bool Equals(object obj){
			return (obj != null && typeof(Link).IsAssignableFrom(obj.GetType()) &&
				MyUtils.CheckEqualObjects(this._id, ((Link)obj)._id) && 
				MyUtils.CheckEqualObjects(this._class, ((Link)obj)._class) && 
				MyUtils.CheckEqualObjects(this._style, ((Link)obj)._style) && 
				MyUtils.CheckEqualObjects(this._title, ((Link)obj)._title) && 
				MyUtils.CheckEqualObjects(this._lang, ((Link)obj)._lang) && 
				MyUtils.CheckEqualObjects(this._dir, ((Link)obj)._dir) && 
				MyUtils.CheckEqualObjects(this._onclick, ((Link)obj)._onclick) && 
				MyUtils.CheckEqualObjects(this._ondblclick, ((Link)obj)._ondblclick) && 
				MyUtils.CheckEqualObjects(this._onmousedown, ((Link)obj)._onmousedown) && 
				MyUtils.CheckEqualObjects(this._onmouseup, ((Link)obj)._onmouseup) && 
				MyUtils.CheckEqualObjects(this._onmouseover, ((Link)obj)._onmouseover) && 
				MyUtils.CheckEqualObjects(this._onmousemove, ((Link)obj)._onmousemove) && 
				MyUtils.CheckEqualObjects(this._onmouseout, ((Link)obj)._onmouseout) && 
				MyUtils.CheckEqualObjects(this._onkeypress, ((Link)obj)._onkeypress) && 
				MyUtils.CheckEqualObjects(this._onkeydown, ((Link)obj)._onkeydown) && 
				MyUtils.CheckEqualObjects(this._onkeyup, ((Link)obj)._onkeyup) && 
				MyUtils.CheckEqualObjects(this._charset, ((Link)obj)._charset) && 
				MyUtils.CheckEqualObjects(this._href, ((Link)obj)._href) && 
				MyUtils.CheckEqualObjects(this._hreflang, ((Link)obj)._hreflang) && 
				MyUtils.CheckEqualObjects(this._type, ((Link)obj)._type) && 
				MyUtils.CheckEqualObjects(this._rel, ((Link)obj)._rel) && 
				MyUtils.CheckEqualObjects(this._rev, ((Link)obj)._rev) && 
				MyUtils.CheckEqualObjects(this._media, ((Link)obj)._media) && 
				MyUtils.CheckEqualObjects(this._target, ((Link)obj)._target));		

		}

		/// <summary>
		/// Passes through to the base implementation; none of the 24 compared fields feed into it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
