/*
 * Keeps the attributes of a control directive as plain strings and converts them to and from an
 * aspNetControlDirective element in the urn:asp.ais namespace. ReadFrom fills a fresh node through
 * the properties from attributes of the same names, plus the base name, and then picks up optional
 * unknownAttributes and decs children by position. WriteTo emits non-null fields in a fixed order
 * followed by those children. Equals compares the nineteen attribute fields pairwise. Adding an
 * attribute means touching the field, property, constructor, ReadFrom, WriteTo and Equals
 * together, or the new value is lost on a round trip.
 */
using System;
using System.Xml;
using Zenletia.Aggiorno;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.AspNet {
public class AspNetControlDirective : Directive {
    
    /// <summary>
    /// Every attribute is stored as raw text and never parsed. Values such as Debug, Strict or
    /// WarningLevel therefore keep their original spelling and case, and a malformed value passes
    /// through unchanged rather than failing.
    /// </summary>
    protected string _AutoEventWireup;
    
    protected string _ClassName;
    
    protected string _CodeBehind;
    
    protected string _CodeFile;
    
    protected string _CodeFileBaseClass;
    
    protected string _CompilationMode;
    
    protected string _CompilerOptions;
    
    protected string _Debug;
    
    protected string _Description;
    
    protected string _EnableTheming;
    
    protected string _EnableViewState;
    
    protected string _Explicit;
    
    protected string _Inherits;
    
    protected string _Language;
    
    protected string _LinePragmas;
    
    protected string _Src;
    
    protected string _Strict;
    
    protected string _TargetSchema;
    
    protected string _WarningLevel;

	public AspNetControlDirective() {
    }

    /// <summary>
    /// The nineteen string parameters follow field declaration order, which is alphabetical by
    /// attribute name. Because every parameter is a string, a misplaced argument compiles and ends
    /// up written under the wrong attribute. Name, UnknownAttributes and Decs stay unset.
    /// </summary>
    public AspNetControlDirective(string _AutoEventWireup, string _ClassName, string _CodeBehind, string _CodeFile, string _CodeFileBaseClass, string _CompilationMode, string _CompilerOptions, string _Debug, string _Description, string _EnableTheming, string _EnableViewState, string _Explicit, string _Inherits, string _Language, string _LinePragmas, string _Src, string _Strict, string _TargetSchema, string _WarningLevel) {
        this._AutoEventWireup = _AutoEventWireup;
        this._ClassName = _ClassName;
        this._CodeBehind = _CodeBehind;
        this._CodeFile = _CodeFile;
        this._CodeFileBaseClass = _CodeFileBaseClass;
        this._CompilationMode = _CompilationMode;
        this._CompilerOptions = _CompilerOptions;
        this._Debug = _Debug;
        this._Description = _Description;
        this._EnableTheming = _EnableTheming;
        this._EnableViewState = _EnableViewState;
        this._Explicit = _Explicit;
        this._Inherits = _Inherits;
        this._Language = _Language;
        this._LinePragmas = _LinePragmas;
        this._Src = _Src;
        this._Strict = _Strict;
        this._TargetSchema = _TargetSchema;
        this._WarningLevel = _WarningLevel;
    }
    
    /// <summary>
    /// The properties are virtual, but WriteTo and Equals read the backing fields directly. An
    /// override that transforms a value on get therefore has no effect on the XML written or on
    /// equality, while ReadFrom does go through the setters.
    /// </summary>
    public virtual string AutoEventWireup {
        get {
            return this._AutoEventWireup;
        }
        set {
            this._AutoEventWireup = value;
        }
    }
    
    public virtual string ClassName {
        get {
            return this._ClassName;
        }
        set {
            this._ClassName = value;
        }
    }
    
    public virtual string CodeBehind {
        get {
            return this._CodeBehind;
        }
        set {
            this._CodeBehind = value;
        }
    }
    
    public virtual string CodeFile {
        get {
            return this._CodeFile;
        }
        set {
            this._CodeFile = value;
        }
    }
    
    public virtual string CodeFileBaseClass {
        get {
            return this._CodeFileBaseClass;
        }
        set {
            this._CodeFileBaseClass = value;
        }
    }
    
    public virtual string CompilationMode {
        get {
            return this._CompilationMode;
        }
        set {
            this._CompilationMode = value;
        }
    }
    
    public virtual string CompilerOptions {
        get {
            return this._CompilerOptions;
        }
        set {
            this._CompilerOptions = value;
        }
    }
    
    public virtual string Debug {
        get {
            return this._Debug;
        }
        set {
            this._Debug = value;
        }
    }
    
    public virtual string Description {
        get {
            return this._Description;
        }
        set {
            this._Description = value;
        }
    }
    
    public virtual string EnableTheming {
        get {
            return this._EnableTheming;
        }
        set {
            this._EnableTheming = value;
        }
    }
    
    public virtual string EnableViewState {
        get {
            return this._EnableViewState;
        }
        set {
            this._EnableViewState = value;
        }
    }
    
    public virtual string Explicit {
        get {
            return this._Explicit;
        }
        set {
            this._Explicit = value;
        }
    }
    
    public virtual string Inherits {
        get {
            return this._Inherits;
        }
        set {
            this._Inherits = value;
        }
    }
    
    public virtual string Language {
        get {
            return this._Language;
        }
        set {
            this._Language = value;
        }
    }
    
    public virtual string LinePragmas {
        get {
            return this._LinePragmas;
        }
        set {
            this._LinePragmas = value;
        }
    }
    
    public virtual string Src {
        get {
            return this._Src;
        }
        set {
            this._Src = value;
        }
    }
    
    public virtual string Strict {
        get {
            return this._Strict;
        }
        set {
            this._Strict = value;
        }
    }
    
    public virtual string TargetSchema {
        get {
            return this._TargetSchema;
        }
        set {
            this._TargetSchema = value;
        }
    }
    
    public virtual string WarningLevel {
        get {
            return this._WarningLevel;
        }
        set {
            this._WarningLevel = value;
        }
    }
    
	/// <summary>
	/// Returns the node typed as AbstractSyntaxNode, so callers cast to AspNetControlDirective to
	/// reach the attribute properties. An element with no attributes and no children yields a node
	/// whose fields all hold whatever GetAttributeValue returns for a missing attribute.
	/// </summary>
	public static AbstractSyntaxNode ReadFrom(XmlElement element) {
        AspNetControlDirective node;
        node = new AspNetControlDirective();
        int elementIndex = 0;
        // The name attribute belongs to the base Directive and is set through its Name property,
        // before any of this class's own attributes.
        node.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
        // element.Attributes["..."] gives null when the attribute is absent, and that null is what
        // MyUtils.GetAttributeValue receives. Lookup is case-sensitive, so an attribute spelled
        // debug or DEBUG would not fill Debug.
        node.AutoEventWireup = MyUtils.GetAttributeValue(element.Attributes["AutoEventWireup"]);
        node.ClassName = MyUtils.GetAttributeValue(element.Attributes["ClassName"]);
        node.CodeBehind = MyUtils.GetAttributeValue(element.Attributes["CodeBehind"]);
        node.CodeFile = MyUtils.GetAttributeValue(element.Attributes["CodeFile"]);
        node.CodeFileBaseClass = MyUtils.GetAttributeValue(element.Attributes["CodeFileBaseClass"]);
        node.CompilationMode = MyUtils.GetAttributeValue(element.Attributes["CompilationMode"]);
        node.CompilerOptions = MyUtils.GetAttributeValue(element.Attributes["CompilerOptions"]);
        node.Debug = MyUtils.GetAttributeValue(element.Attributes["Debug"]);
        node.Description = MyUtils.GetAttributeValue(element.Attributes["Description"]);
        node.EnableTheming = MyUtils.GetAttributeValue(element.Attributes["EnableTheming"]);
        node.EnableViewState = MyUtils.GetAttributeValue(element.Attributes["EnableViewState"]);
        node.Explicit = MyUtils.GetAttributeValue(element.Attributes["Explicit"]);
        node.Inherits = MyUtils.GetAttributeValue(element.Attributes["Inherits"]);
        node.Language = MyUtils.GetAttributeValue(element.Attributes["Language"]);
        node.LinePragmas = MyUtils.GetAttributeValue(element.Attributes["LinePragmas"]);
        node.Src = MyUtils.GetAttributeValue(element.Attributes["Src"]);
        node.Strict = MyUtils.GetAttributeValue(element.Attributes["Strict"]);
        node.TargetSchema = MyUtils.GetAttributeValue(element.Attributes["TargetSchema"]);
        node.WarningLevel = MyUtils.GetAttributeValue(element.Attributes["WarningLevel"]);
        // Children are consumed strictly by position. unknownAttributes is accepted only as the
        // very first child node, and elementIndex advances past it only when it matched.
        if (elementIndex < element.ChildNodes.Count) {
            if (element.ChildNodes[elementIndex].LocalName == "unknownAttributes") {
                // The cast throws InvalidCastException if MyUtils.ReadSingleFrom returns something
                // other than an UnknownAttributes for this child.
                node.UnknownAttributes = ((UnknownAttributes)(MyUtils.ReadSingleFrom(element.ChildNodes[elementIndex])));
                elementIndex = (elementIndex + 1);
            }
        }
        // With children [unknownAttributes, decs], elementIndex is 1 here and decs matches. With
        // [decs] alone, elementIndex is still 0 and decs matches at index 0. Anything after these
        // two children is ignored.
        if (elementIndex < element.ChildNodes.Count) {
            if (element.ChildNodes[elementIndex].LocalName == "decs") {
                node.Decs = ((Decs)(MyUtils.ReadSingleFrom(element.ChildNodes[elementIndex])));
                elementIndex = (elementIndex + 1);
            }
        }
        // Only the first one or two child nodes are ever inspected; later children are left unread
        // and do not cause an error.
        return node;
	}
	
	/// <summary>
	/// Writes the element in the urn:asp.ais namespace even when the writer has no prefix bound for
	/// it, so the writer chooses how to declare the namespace.
	/// </summary>
	public override void WriteTo(XmlWriter w) {
        w.WriteStartElement("aspNetControlDirective", "urn:asp.ais");
		if (this._name != null) {
			w.WriteAttributeString("name", this._name);
		}
        // Attributes are written in the alphabetical field order and each is skipped when null.
        // The order affects only the text produced, not what ReadFrom recovers, because ReadFrom
        // looks attributes up by name.
        if (this._AutoEventWireup != null) {
            w.WriteAttributeString("AutoEventWireup", this._AutoEventWireup);
        }
        if (this._ClassName != null) {
            w.WriteAttributeString("ClassName", this._ClassName);
        }
        if (this._CodeBehind != null) {
            w.WriteAttributeString("CodeBehind", this._CodeBehind);
        }
        if (this._CodeFile != null) {
            w.WriteAttributeString("CodeFile", this._CodeFile);
        }
        if (this._CodeFileBaseClass != null) {
            w.WriteAttributeString("CodeFileBaseClass", this._CodeFileBaseClass);
        }
        if (this._CompilationMode != null) {
            w.WriteAttributeString("CompilationMode", this._CompilationMode);
        }
        if (this._CompilerOptions != null) {
            w.WriteAttributeString("CompilerOptions", this._CompilerOptions);
        }
        if (this._Debug != null) {
            w.WriteAttributeString("Debug", this._Debug);
        }
        if (this._Description != null) {
            w.WriteAttributeString("Description", this._Description);
        }
        if (this._EnableTheming != null) {
            w.WriteAttributeString("EnableTheming", this._EnableTheming);
        }
        if (this._EnableViewState != null) {
            w.WriteAttributeString("EnableViewState", this._EnableViewState);
        }
        if (this._Explicit != null) {
            w.WriteAttributeString("Explicit", this._Explicit);
        }
        if (this._Inherits != null) {
            w.WriteAttributeString("Inherits", this._Inherits);
        }
        if (this._Language != null) {
            w.WriteAttributeString("Language", this._Language);
        }
        if (this._LinePragmas != null) {
            w.WriteAttributeString("LinePragmas", this._LinePragmas);
        }
        if (this._Src != null) {
            w.WriteAttributeString("Src", this._Src);
        }
        if (this._Strict != null) {
            w.WriteAttributeString("Strict", this._Strict);
        }
        if (this._TargetSchema != null) {
            w.WriteAttributeString("TargetSchema", this._TargetSchema);
        }
        if (this._WarningLevel != null) {
            w.WriteAttributeString("WarningLevel", this._WarningLevel);
        }
        // The children follow the attributes, unknownAttributes before decs. This matches the
        // position checks in ReadFrom, so a written element reads back with both children.
        if (this.UnknownAttributes != null) {
            UnknownAttributes.WriteTo(w);
        }
        if (this.Decs != null) {
            Decs.WriteTo(w);
        }
        w.WriteEndElement();
	}

    /// <summary>
    /// Accepts obj only when it is an AspNetControlDirective or a subclass. The cast inside each
    /// clause is safe because the type test earlier in the &amp;&amp; chain has already passed.
    /// </summary>
    public override bool Equals(object obj) {
        // All nineteen fields go through MyUtils.CheckEqualObjects in declaration order, and
        // evaluation stops at the first pair that fails.
        return (obj != null 
                    && typeof(AspNetControlDirective).IsAssignableFrom(obj.GetType()) 
                    && MyUtils.CheckEqualObjects(this._AutoEventWireup, ((AspNetControlDirective)(obj))._AutoEventWireup) 
                    && MyUtils.CheckEqualObjects(this._ClassName, ((AspNetControlDirective)(obj))._ClassName) 
                    && MyUtils.CheckEqualObjects(this._CodeBehind, ((AspNetControlDirective)(obj))._CodeBehind) 
                    && MyUtils.CheckEqualObjects(this._CodeFile, ((AspNetControlDirective)(obj))._CodeFile) 
                    && MyUtils.CheckEqualObjects(this._CodeFileBaseClass, ((AspNetControlDirective)(obj))._CodeFileBaseClass) 
                    && MyUtils.CheckEqualObjects(this._CompilationMode, ((AspNetControlDirective)(obj))._CompilationMode) 
                    && MyUtils.CheckEqualObjects(this._CompilerOptions, ((AspNetControlDirective)(obj))._CompilerOptions) 
                    && MyUtils.CheckEqualObjects(this._Debug, ((AspNetControlDirective)(obj))._Debug) 
                    && MyUtils.CheckEqualObjects(this._Description, ((AspNetControlDirective)(obj))._Description) 
                    && MyUtils.CheckEqualObjects(this._EnableTheming, ((AspNetControlDirective)(obj))._EnableTheming) 
                    && MyUtils.CheckEqualObjects(this._EnableViewState, ((AspNetControlDirective)(obj))._EnableViewState) 
                    && MyUtils.CheckEqualObjects(this._Explicit, ((AspNetControlDirective)(obj))._Explicit) 
                    && MyUtils.CheckEqualObjects(this._Inherits, ((AspNetControlDirective)(obj))._Inherits) 
                    && MyUtils.CheckEqualObjects(this._Language, ((AspNetControlDirective)(obj))._Language) 
                    && MyUtils.CheckEqualObjects(this._LinePragmas, ((AspNetControlDirective)(obj))._LinePragmas) 
                    && MyUtils.CheckEqualObjects(this._Src, ((AspNetControlDirective)(obj))._Src) 
                    && MyUtils.CheckEqualObjects(this._Strict, ((AspNetControlDirective)(obj))._Strict) 
                    && MyUtils.CheckEqualObjects(this._TargetSchema, ((AspNetControlDirective)(obj))._TargetSchema) 
                    && MyUtils.CheckEqualObjects(this._WarningLevel, ((AspNetControlDirective)(obj))._WarningLevel));
    }
    
    public override int GetHashCode() { 
        return base.GetHashCode();
    }
}
}
