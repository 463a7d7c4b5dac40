/*
 * Defines nodes in the urn:special.ais namespace that carry information beside the HTML tree: a
 * source-position fragment, a tag closed without an opening, and a style result. Each node writes
 * itself through WriteTo and is rebuilt by a static ReadFrom. ReadCodeReg registers those readers
 * under the same local names WriteTo emits, so MyUtils.ReadSingleFrom can turn a written node back
 * into an object. The optional unknownAttributes and decs children are read in the order they are
 * written, and are themselves rebuilt through the registry.
 */
namespace Zenletia.Aggiorno.SpecialNodes
{
	using System.Xml;
	using System.Collections.Generic;
	using System;
	using System.Linq;
	using System.Xml.XPath;
	using Zenletia.Aggiorno.XHtml;
	
	/// <summary>
	/// Represents a fragment of the original file
	/// </summary>
	public class OriginalFileFragment: BaseHtmlElement {
		public OriginalFileFragment() {}
		public OriginalFileFragment(string _fileName, int _initialStartCol, int _initialStartRow, int _initialEndCol, int _initialEndRow) {			
			this._fileName = _fileName;
			this._initialStartCol = _initialStartCol;
			this._initialStartRow = _initialStartRow;
			this._initialEndCol = _initialEndCol;
			this._initialEndRow = _initialEndRow;
		}
		
		/// <summary>
		/// The position fields are nullable so an unset position can be left out of the XML.
		/// </summary>
		protected string _fileName ;
		protected int? _initialStartCol ;
		protected int? _initialStartRow ;
		protected int? _initialEndCol ;
		protected int? _initialEndRow ;
		
		
		public virtual string FileName {
			get {
				return this._fileName;
			}
			set {
				this._fileName = value;
			}
		}
		public virtual int? InitialStartCol {
			get {
				return this._initialStartCol;
			}
			set {
				this._initialStartCol = value;
			}
		}
		public virtual int? InitialStartRow {
			get {
				return this._initialStartRow;
			}
			set {
				this._initialStartRow = value;
			}
		}
		public virtual int? InitialEndCol {
			get {
				return this._initialEndCol;
			}
			set {
				this._initialEndCol = value;
			}
		}
		public virtual int? InitialEndRow {
			get {
				return this._initialEndRow;
			}
			set {
				this._initialEndRow = value;
			}
		}

		#region ReadFromRegion
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			OriginalFileFragment item = new OriginalFileFragment();
			int elementCounter = 0;
			item.FileName = MyUtils.GetAttributeValue(element.Attributes["fileName"]);
			// A missing position attribute reads as -1 through GetIntegerAttributeValue, not as
			// null, so a later WriteTo writes it out as -1.
			item.InitialStartCol = MyUtils.GetIntegerAttributeValue(element.Attributes["initialStartCol"]);
			item.InitialStartRow = MyUtils.GetIntegerAttributeValue(element.Attributes["initialStartRow"]);
			item.InitialEndCol = MyUtils.GetIntegerAttributeValue(element.Attributes["initialEndCol"]);
			item.InitialEndRow = MyUtils.GetIntegerAttributeValue(element.Attributes["initialEndRow"]);
			// unknownAttributes must come first and decs next, as WriteTo emits them; any further
			// child nodes are not read.
			if ((elementCounter < element.ChildNodes.Count) && (element.ChildNodes[elementCounter].LocalName == "unknownAttributes")) {
				item.UnknownAttributes = ((Zenletia.Aggiorno.XHtml.UnknownAttributes)(MyUtils.ReadSingleFrom(element.ChildNodes[elementCounter])));
				elementCounter = (elementCounter + 1);
			}
			if ((elementCounter < element.ChildNodes.Count) && (element.ChildNodes[elementCounter].LocalName == "decs")) {
				item.Decs = ((Zenletia.Aggiorno.XHtml.Decs)(MyUtils.ReadSingleFrom(element.ChildNodes[elementCounter])));
				elementCounter = (elementCounter + 1);
			}
			return item;
		}
		#endregion
		
		
		#region WriteToRegion
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("OriginalFileFragment", "urn:special.ais");
			// Only set values become attributes, so an unset field leaves no attribute at all.
			if ((null != _fileName)) {
				w.WriteAttributeString("fileName", _fileName.ToString());
			}
			if (_initialStartCol.HasValue) {
				w.WriteAttributeString("initialStartCol", _initialStartCol.ToString());
			}
			if (_initialStartRow.HasValue) {
				w.WriteAttributeString("initialStartRow", _initialStartRow.ToString());
			}
			if (_initialEndCol.HasValue) {
				w.WriteAttributeString("initialEndCol", _initialEndCol.ToString());
			}
			if (_initialEndRow.HasValue) {
				w.WriteAttributeString("initialEndRow", _initialEndRow.ToString());
			}
			if ((null != this.UnknownAttributes)) {
				this.UnknownAttributes.WriteTo(w);
			}
			if ((null != this.Decs)) {
				this.Decs.WriteTo(w);
			}
			w.WriteEndElement();
		}
		#endregion


		#region Equals Section
		/// <summary>
		/// Compares the file name and the four start/end positions only. A null obj is unequal, and
		/// subclasses count as matches.
		/// </summary>
		public override bool Equals(object obj)
		{			
			return obj != null && typeof(OriginalFileFragment).IsAssignableFrom(obj.GetType()) &&			
				MyUtils.CheckEqualObjects(this._fileName, ((OriginalFileFragment)obj)._fileName)
				&& MyUtils.CheckEqualObjects(this._initialStartCol , ((OriginalFileFragment)obj)._initialStartCol)
				&& MyUtils.CheckEqualObjects(this._initialStartRow , ((OriginalFileFragment)obj)._initialStartRow)
				&& MyUtils.CheckEqualObjects(this._initialEndCol , ((OriginalFileFragment)obj)._initialEndCol)
				&& MyUtils.CheckEqualObjects(this._initialEndRow , ((OriginalFileFragment)obj)._initialEndRow);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion
	}
	
	/// <summary>
	/// Tag that was not open, solved automatically
	/// </summary>
	public class NonOpenedTag: BaseHtmlElement {
		private string name;
		/// <summary>
		/// Chains to the named constructor with a null name.
		/// </summary>
		public NonOpenedTag() : this(null) {}
		public NonOpenedTag(string name) { this.name = name; }
		public string Name {
			get {
				return this.name;
			}
			set {
				this.name = value;
			}
		}

		#region ReadFromRegion
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			// A missing name attribute gives a null name.
			NonOpenedTag item = new NonOpenedTag(MyUtils.GetAttributeValue(element.Attributes["name"]));
			int elementCounter = 0;
			if ((elementCounter < element.ChildNodes.Count) && (element.ChildNodes[elementCounter].LocalName == "decs")) {
				item.Decs = ((Zenletia.Aggiorno.XHtml.Decs)(MyUtils.ReadSingleFrom(element.ChildNodes[elementCounter])));
				elementCounter = (elementCounter + 1);
			}
			return item;
		}
		#endregion
		
		
		#region WriteToRegion
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("NonOpenedTag", "urn:special.ais");
			w.WriteAttributeString("name", Name);
			if ((null != this.Decs)) {
				this.Decs.WriteTo(w);
			}
			w.WriteEndElement();
		}
		#endregion


		#region Equals Section
		public override bool Equals(object obj)
		{			
			// Any NonOpenedTag or subclass instance equals any other, whatever its name or
			// decorations.
			return obj != null && typeof(NonOpenedTag).IsAssignableFrom(obj.GetType());
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion
	}
	
	/// <summary>
	/// Represent the global style summary, that is a node decorator to give the style to the transformer
	/// </summary>
	public class TransformationStyleResult: AbstractSyntaxNode {
		/// <summary>
		/// Several names are aliases: None and NoStyleNeeded equal NoStyle, NewStyle and
		/// CLASS_CREATED equal Generated, and CLASS_REUSED equals Reused, so Enum.Parse accepts
		/// each alias and returns the shared value.
		/// </summary>
		public enum StyleResultKind {Generated, Reused, NoStyle, CLASS_EMPTY_STYLE, None = NoStyle, NoStyleNeeded = NoStyle, NewStyle = Generated, CLASS_CREATED = Generated, CLASS_REUSED = Reused};
		/// <summary>
		/// These defaults stay in place when ReadFrom finds no matching attribute.
		/// </summary>
		private StyleResultKind styleResult = StyleResultKind.NoStyle;
		private List<string> reuseSources = new List<string>();
		private string styleContent = string.Empty;
		private string className = string.Empty;
		
		public string StyleContent {
			get {
				return styleContent;
			}
			set {
				styleContent = value;
			}
		}
		public List<string> ReuseSources {
			get {
				return reuseSources;
			}
			set {
				reuseSources = value;
			}
		}
		public StyleResultKind StyleResult {
			get {
				return styleResult;
			}
			set {
				styleResult = value;
			}
		}
		public string ClassName {
			get {
				return className;
			}
			set {
				className = value;
			}
		}

		#region WriteToRegion
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("TransformationStyleResult", "urn:special.ais");
			w.WriteAttributeString("styleResult", styleResult.ToString());
			// Sources are joined with semicolons, so ["a","b"] becomes "a;b"; a source that itself
			// contains a semicolon reads back as two entries.
			w.WriteAttributeString("reuseSources", string.Join(";", reuseSources.ToArray()));
			// The style text goes out as element content, not as an attribute.
			w.WriteString(styleContent);
			w.WriteEndElement();
		}
		#endregion
		
		
		#region ReadFromRegion
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{			
			TransformationStyleResult result = new TransformationStyleResult();
			if (element.Attributes["styleResult"] != null) {								
				// Enum.Parse is case-sensitive here and throws ArgumentException for a name that
				// is not in the enum.
				result.styleResult = (TransformationStyleResult.StyleResultKind) Enum.Parse(typeof(TransformationStyleResult.StyleResultKind), element.Attributes["styleResult"].Value);
			}
			if (element.Attributes["reuseSources"] != null) {							
				// An empty attribute, which WriteTo emits for an empty list, reads back as a list
				// holding one empty string.
				result.reuseSources = new List<string>(element.Attributes["reuseSources"].Value.Split(';'));
			}
			// InnerText joins the text of all descendants, so the whole content comes back as one
			// string.
			result.styleContent = element.InnerText;						
			return result;
		}
		#endregion
	}

	public static class ReadCodeReg
	{
		/// <summary>
		/// Each reader is keyed by the same local name its WriteTo uses.
		/// </summary>
		public static void RegisterElements()
		{
			MyUtils.Register("urn:special.ais", "OriginalFileFragment", OriginalFileFragment.ReadFrom);
			MyUtils.Register("urn:special.ais", "NonOpenedTag", NonOpenedTag.ReadFrom);
			MyUtils.Register("urn:special.ais", "TransformationStyleResult", TransformationStyleResult.ReadFrom);
		}
	}
}
