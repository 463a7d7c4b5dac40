/*
 * Maps four XHTML elements (style, script, noscript and iframe) between an XML form in the
 * "urn:xhtml.ais" namespace and syntax-tree objects that keep each attribute as a raw string. Each
 * class follows the same cycle: the static ReadFrom fills a new instance from an XmlElement,
 * WriteTo writes it back, and Equals compares the attribute strings. Child nodes are read and
 * written in a fixed order: an optional unknownAttributes node, an optional decs node, then the
 * content. For style and script the content is one literal text node; for noscript and iframe it
 * is a run of nested elements. ReadFrom walks the children with an index, so this order must match
 * on both sides for a round trip to work.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.XHtml
{
    /// <summary>
    /// A style element whose attributes are plain strings and whose body is one literal text node.
    /// It derives from BaseHtmlElement, which is where the UnknownAttributes and Decs members used
    /// by ReadFrom and WriteTo are declared.
    /// </summary>
    public class Style : BaseHtmlElement
    {
        /// <summary>
        /// Each string field holds one attribute's text exactly as read. A null field means the
        /// attribute is omitted from the output, because WriteTo writes only non-null fields. An
        /// empty string is still written, as an empty attribute.
        /// </summary>
        protected string _lang;
        protected string _dir;
        protected string _id;
        protected string _type;
        protected string _media;
        protected string _title;
        /// <summary>
        /// The style body. WriteTo calls it without a null check, so it must be set before the
        /// object is written.
        /// </summary>
        protected LiteralTextNode _LiteralTextNode;
        
        /// <summary>
        /// The parameterless constructor leaves every field null. ReadFrom builds on it and then
        /// assigns each member through its property.
        /// </summary>
        public Style()
        {
        }
        
        /// <summary>
        /// Assigns the six attributes and the body as given, with no checks. UnknownAttributes and
        /// Decs are not parameters, so they stay at whatever the base class sets.
        /// </summary>
        public Style(
            string _lang,
            string _dir,
            string _id,
            string _type,
            string _media,
            string _title,
            LiteralTextNode _LiteralTextNode)
        {
            this._lang = _lang;
            this._dir = _dir;
            this._id = _id;
            this._type = _type;
            this._media = _media;
            this._title = _title;
            this._LiteralTextNode = _LiteralTextNode;
        }
        
        /// <summary>
        /// These accessors do no validation or conversion. Any string, including null, is stored
        /// and later written out verbatim. Because they are virtual, a subclass that overrides them
        /// also changes what ReadFrom stores, since ReadFrom assigns through these properties.
        /// </summary>
        public virtual string Lang 
        {
            set	
            {
                _lang = value;
            }
            get 
            {
                return _lang;
            }
        }
        
        public virtual string Dir 
        {
            set	
            {
                _dir = value;
            }
            get 
            {
                return _dir;
            }
        }
        
        public virtual string Id 
        {
            set	
            {
                _id = value;
            }
            get 
            {
                return _id;
            }
        }
        
        public virtual string Type 
        {
            set	
            {
                _type = value;
            }
            get 
            {
                return _type;
            }
        }
        
        public virtual string Media 
        {
            set	
            {
                _media = value;
            }
            get 
            {
                return _media;
            }
        }
        
        public virtual string Title 
        {
            set	
            {
                _title = value;
            }
            get 
            {
                return _title;
            }
        }
        
        /// <summary>
        /// Exposes the body node that WriteTo emits after the attributes and the optional children.
        /// </summary>
        public virtual LiteralTextNode LiteralTextNode 
        {
            set	
            {
                _LiteralTextNode = value;
            }
            get 
            {
                return _LiteralTextNode;
            }
        }
        
        /// <summary>
        /// Builds a Style from an element without checking the element's own name or namespace.
        /// Attributes are looked up by name, and then children are taken in order by index.
        /// Example: given children [decs, text], the unknownAttributes test fails at index 0, decs
        /// is read at index 0, and the text is read at index 1.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            Style astObj=new Style();
            // The cursor into element.ChildNodes. Each optional child that is found moves it
            // forward by one, so the mandatory body is read from whatever index is left.
            int i=0;
            // The XmlAttributeCollection indexer yields null when the attribute is absent. Turning
            // that into a field value is left entirely to GetAttributeValue.
            astObj.Lang=MyUtils.GetAttributeValue(element.Attributes["lang"]);
            astObj.Dir=MyUtils.GetAttributeValue(element.Attributes["dir"]);
            astObj.Id=MyUtils.GetAttributeValue(element.Attributes["id"]);
            astObj.Type=MyUtils.GetAttributeValue(element.Attributes["type"]);
            astObj.Media=MyUtils.GetAttributeValue(element.Attributes["media"]);
            astObj.Title=MyUtils.GetAttributeValue(element.Attributes["title"]);
            // Checks the count first, so an element with no children skips this step instead of
            // indexing past the end.
            if(i<element.ChildNodes.Count && element.ChildNodes[i].LocalName=="unknownAttributes")
            {
                astObj.UnknownAttributes=(UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }
            // This test runs only after the unknownAttributes test. A decs node placed ahead of an
            // unknownAttributes node therefore leaves the latter in the way of the body read
            // below.
            if(i<element.ChildNodes.Count && element.ChildNodes[i].LocalName=="decs")
            {
                astObj.Decs=(Decs)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }
            // Has no count check and no name check. The element is expected to have a child at the
            // current index that ReadSingleFrom turns into a LiteralTextNode. If that child's
            // local name were unknownAttributes or decs, it would be consumed by the steps above
            // instead.
            astObj.LiteralTextNode=(LiteralTextNode)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
            i++;
            return astObj;
        }
        
        /// <summary>
        /// Writes the element with its attributes in a fixed order, then the optional children,
        /// then the body. This mirrors the order ReadFrom expects, so output from this method can
        /// be read back.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            // The element name is written in the "urn:xhtml.ais" namespace. ReadFrom does not
            // check that namespace when reading.
            w.WriteStartElement("style","urn:xhtml.ais");
            // Each attribute is written only when its field is non-null. A field left null by the
            // constructor or by ReadFrom therefore produces no attribute at all.
            if(_lang!=null){
                w.WriteAttributeString("lang",_lang.ToString());
            }
            if(_dir!=null){
                w.WriteAttributeString("dir",_dir.ToString());
            }
            if(_id!=null){
                w.WriteAttributeString("id",_id.ToString());
            }
            if(_type!=null){
                w.WriteAttributeString("type",_type.ToString());
            }
            if(_media!=null){
                w.WriteAttributeString("media",_media.ToString());
            }
            if(_title!=null){
                w.WriteAttributeString("title",_title.ToString());
            }
            // UnknownAttributes is written before Decs, matching the order in which ReadFrom tests
            // the children at the cursor.
            if (UnknownAttributes != null)
            {
                UnknownAttributes.WriteTo(w);
            }
            if (Decs != null)
            {
                Decs.WriteTo(w);
            }
            // Written unconditionally as the last child. This is the node that ReadFrom reads
            // after the two optional ones.
            LiteralTextNode.WriteTo(w);
            w.WriteEndElement();
        }
        
        /// <summary>
        /// Two instances are equal when every attribute string and the body match under
        /// CheckEqualObjects. UnknownAttributes and Decs are not part of the comparison.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // IsAssignableFrom accepts obj when its runtime type is Style or any subclass of it.
            // After that test, the casts to Style cannot fail.
            return obj != null && typeof(Style).IsAssignableFrom(obj.GetType())
            && MyUtils.CheckEqualObjects(_lang,((Style)obj)._lang)
            &&MyUtils.CheckEqualObjects(_dir,((Style)obj)._dir)
            &&MyUtils.CheckEqualObjects(_id,((Style)obj)._id)
            &&MyUtils.CheckEqualObjects(_type,((Style)obj)._type)
            &&MyUtils.CheckEqualObjects(_media,((Style)obj)._media)
            &&MyUtils.CheckEqualObjects(_title,((Style)obj)._title)
            &&MyUtils.CheckEqualObjects(_LiteralTextNode,((Style)obj)._LiteralTextNode)
            ;
        }
        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    
    /// <summary>
    /// A script element holding six string attributes and one literal text body. It uses the same
    /// read order, write order and null-skipping rules as Style.
    /// </summary>
    public class Script : BaseHtmlElement
    {
        /// <summary>
        /// Stores raw attribute text. A null field is left out by WriteTo, while an empty string is
        /// written as an empty attribute.
        /// </summary>
        protected string _id;
        protected string _charset;
        protected string _type;
        protected string _language;
        protected string _src;
        protected string _defer;
        /// <summary>
        /// The script body. WriteTo writes it unconditionally, so it must be set before writing.
        /// </summary>
        protected LiteralTextNode _LiteralTextNode;
        
        public Script()
        {
        }
        
        /// <summary>
        /// Copies all six attributes and the body in parameter order. The base-class
        /// UnknownAttributes and Decs members are not set here.
        /// </summary>
        public Script(
            string _id,
            string _charset,
            string _type,
            string _language,
            string _src,
            string _defer,
            LiteralTextNode _LiteralTextNode)
        {
            this._id = _id;
            this._charset = _charset;
            this._type = _type;
            this._language = _language;
            this._src = _src;
            this._defer = _defer;
            this._LiteralTextNode = _LiteralTextNode;
        }
        
        public virtual string Id 
        {
            set	
            {
                _id = value;
            }
            get 
            {
                return _id;
            }
        }
        
        public virtual string Charset 
        {
            set	
            {
                _charset = value;
            }
            get 
            {
                return _charset;
            }
        }
        
        public virtual string Type 
        {
            set	
            {
                _type = value;
            }
            get 
            {
                return _type;
            }
        }
        
        public virtual string Language 
        {
            set	
            {
                _language = value;
            }
            get 
            {
                return _language;
            }
        }
        
        public virtual string Src 
        {
            set	
            {
                _src = value;
            }
            get 
            {
                return _src;
            }
        }
        
        public virtual string Defer 
        {
            set	
            {
                _defer = value;
            }
            get 
            {
                return _defer;
            }
        }
        
        public virtual LiteralTextNode LiteralTextNode 
        {
            set	
            {
                _LiteralTextNode = value;
            }
            get 
            {
                return _LiteralTextNode;
            }
        }
        
        /// <summary>
        /// Reads the six attributes by name into a fresh Script. It then walks the children with a
        /// cursor: an optional unknownAttributes node, an optional decs node, then the body at the
        /// remaining index.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            Script astObj=new Script();
            int i=0;
            astObj.Id=MyUtils.GetAttributeValue(element.Attributes["id"]);
            astObj.Charset=MyUtils.GetAttributeValue(element.Attributes["charset"]);
            astObj.Type=MyUtils.GetAttributeValue(element.Attributes["type"]);
            astObj.Language=MyUtils.GetAttributeValue(element.Attributes["language"]);
            astObj.Src=MyUtils.GetAttributeValue(element.Attributes["src"]);
            astObj.Defer=MyUtils.GetAttributeValue(element.Attributes["defer"]);
            // The bounds check guards against an element that has no children at all.
            if(i<element.ChildNodes.Count && element.ChildNodes[i].LocalName=="unknownAttributes")
            {
                astObj.UnknownAttributes=(UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }
            // Considered only once the previous step has run. A decs node therefore counts only if
            // it sits at index 0, or at index 1 directly after an unknownAttributes node.
            if(i<element.ChildNodes.Count && element.ChildNodes[i].LocalName=="decs")
            {
                astObj.Decs=(Decs)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }
            // Reads the body at the cursor with no count check. With no optional children this is
            // index 0; with both optional children present it is index 2.
            astObj.LiteralTextNode=(LiteralTextNode)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
            i++;
            return astObj;
        }
        
        /// <summary>
        /// Emits the script element and its non-null attributes in the same order as ReadFrom reads
        /// them. It then writes UnknownAttributes, Decs and the body, in the sequence that
        /// ReadFrom's cursor walk expects.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            // Uses the same namespace as the other elements here. ReadFrom never inspects the
            // namespace, only attribute names and child local names.
            w.WriteStartElement("script","urn:xhtml.ais");
            if(_id!=null){
                w.WriteAttributeString("id",_id.ToString());
            }
            if(_charset!=null){
                w.WriteAttributeString("charset",_charset.ToString());
            }
            if(_type!=null){
                w.WriteAttributeString("type",_type.ToString());
            }
            if(_language!=null){
                w.WriteAttributeString("language",_language.ToString());
            }
            if(_src!=null){
                w.WriteAttributeString("src",_src.ToString());
            }
            // Defer is kept as text, so whatever string was read, such as "defer", is written back
            // unchanged. A null value omits the attribute.
            if(_defer!=null){
                w.WriteAttributeString("defer",_defer.ToString());
            }
            if (UnknownAttributes != null)
            {
                UnknownAttributes.WriteTo(w);
            }
            if (Decs != null)
            {
                Decs.WriteTo(w);
            }
            // Has no null guard, so the body is required for writing even though the parameterless
            // constructor leaves it null.
            LiteralTextNode.WriteTo(w);
            w.WriteEndElement();
        }
        
        /// <summary>
        /// Compares the six attributes and the body with CheckEqualObjects. The UnknownAttributes
        /// and Decs members inherited from the base are not compared.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return obj != null && typeof(Script).IsAssignableFrom(obj.GetType())
            && MyUtils.CheckEqualObjects(_id,((Script)obj)._id)
            &&MyUtils.CheckEqualObjects(_charset,((Script)obj)._charset)
            &&MyUtils.CheckEqualObjects(_type,((Script)obj)._type)
            &&MyUtils.CheckEqualObjects(_language,((Script)obj)._language)
            &&MyUtils.CheckEqualObjects(_src,((Script)obj)._src)
            &&MyUtils.CheckEqualObjects(_defer,((Script)obj)._defer)
            &&MyUtils.CheckEqualObjects(_LiteralTextNode,((Script)obj)._LiteralTextNode)
            ;
        }
        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    
    /// <summary>
    /// A noscript element derived from Flow. It carries the common identity, language and
    /// event-handler attributes as strings, and its content is a sequence of nested elements rather
    /// than a single text node.
    /// </summary>
    public class Noscript : Flow
    {
        /// <summary>
        /// Identity and presentation attributes stored verbatim. A null field is not written by
        /// WriteTo.
        /// </summary>
        protected string _id;
        protected string _class;
        protected string _style;
        protected string _title;
        protected string _lang;
        protected string _dir;
        /// <summary>
        /// Each event-handler attribute is stored as its raw script text. No parsing or checking is
        /// done on read or on write.
        /// </summary>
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
        /// Leaves every attribute null. ReadFrom then fills the attributes, any optional children
        /// and the element list.
        /// </summary>
        public Noscript()
        {
        }
        
        /// <summary>
        /// Assigns all sixteen attributes positionally, so swapping two same-typed arguments
        /// compiles but stores them in the wrong fields. Child content is not a parameter and must
        /// be set through the BaseHtmlElement member afterwards.
        /// </summary>
        public Noscript(
            string _id,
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
            string _onkeyup)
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
        
        public virtual string Id 
        {
            set	
            {
                _id = value;
            }
            get 
            {
                return _id;
            }
        }
        
        public virtual string Class 
        {
            set	
            {
                _class = value;
            }
            get 
            {
                return _class;
            }
        }
        
        public virtual string Style 
        {
            set	
            {
                _style = value;
            }
            get 
            {
                return _style;
            }
        }
        
        public virtual string Title 
        {
            set	
            {
                _title = value;
            }
            get 
            {
                return _title;
            }
        }
        
        public virtual string Lang 
        {
            set	
            {
                _lang = value;
            }
            get 
            {
                return _lang;
            }
        }
        
        public virtual string Dir 
        {
            set	
            {
                _dir = value;
            }
            get 
            {
                return _dir;
            }
        }
        
        public virtual string Onclick 
        {
            set	
            {
                _onclick = value;
            }
            get 
            {
                return _onclick;
            }
        }
        
        public virtual string Ondblclick 
        {
            set	
            {
                _ondblclick = value;
            }
            get 
            {
                return _ondblclick;
            }
        }
        
        public virtual string Onmousedown 
        {
            set	
            {
                _onmousedown = value;
            }
            get 
            {
                return _onmousedown;
            }
        }
        
        public virtual string Onmouseup 
        {
            set	
            {
                _onmouseup = value;
            }
            get 
            {
                return _onmouseup;
            }
        }
        
        public virtual string Onmouseover 
        {
            set	
            {
                _onmouseover = value;
            }
            get 
            {
                return _onmouseover;
            }
        }
        
        public virtual string Onmousemove 
        {
            set	
            {
                _onmousemove = value;
            }
            get 
            {
                return _onmousemove;
            }
        }
        
        public virtual string Onmouseout 
        {
            set	
            {
                _onmouseout = value;
            }
            get 
            {
                return _onmouseout;
            }
        }
        
        public virtual string Onkeypress 
        {
            set	
            {
                _onkeypress = value;
            }
            get 
            {
                return _onkeypress;
            }
        }
        
        public virtual string Onkeydown 
        {
            set	
            {
                _onkeydown = value;
            }
            get 
            {
                return _onkeydown;
            }
        }
        
        public virtual string Onkeyup 
        {
            set	
            {
                _onkeyup = value;
            }
            get 
            {
                return _onkeyup;
            }
        }
        
        /// <summary>
        /// Reads all sixteen attributes by name, then walks the children with a cursor that skips
        /// the optional unknownAttributes and decs nodes. Every child from there on is handed to
        /// ReadManyFromChilds.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            Noscript astObj=new Noscript();
            int i=0;
            astObj.Id=MyUtils.GetAttributeValue(element.Attributes["id"]);
            astObj.Class=MyUtils.GetAttributeValue(element.Attributes["class"]);
            astObj.Style=MyUtils.GetAttributeValue(element.Attributes["style"]);
            astObj.Title=MyUtils.GetAttributeValue(element.Attributes["title"]);
            astObj.Lang=MyUtils.GetAttributeValue(element.Attributes["lang"]);
            astObj.Dir=MyUtils.GetAttributeValue(element.Attributes["dir"]);
            astObj.Onclick=MyUtils.GetAttributeValue(element.Attributes["onclick"]);
            astObj.Ondblclick=MyUtils.GetAttributeValue(element.Attributes["ondblclick"]);
            astObj.Onmousedown=MyUtils.GetAttributeValue(element.Attributes["onmousedown"]);
            astObj.Onmouseup=MyUtils.GetAttributeValue(element.Attributes["onmouseup"]);
            astObj.Onmouseover=MyUtils.GetAttributeValue(element.Attributes["onmouseover"]);
            astObj.Onmousemove=MyUtils.GetAttributeValue(element.Attributes["onmousemove"]);
            astObj.Onmouseout=MyUtils.GetAttributeValue(element.Attributes["onmouseout"]);
            astObj.Onkeypress=MyUtils.GetAttributeValue(element.Attributes["onkeypress"]);
            astObj.Onkeydown=MyUtils.GetAttributeValue(element.Attributes["onkeydown"]);
            astObj.Onkeyup=MyUtils.GetAttributeValue(element.Attributes["onkeyup"]);
            // Accepted only at index 0. An unknownAttributes node found later is left for the
            // element-list step at the end.
            if(i<element.ChildNodes.Count && element.ChildNodes[i].LocalName=="unknownAttributes")
            {
                astObj.UnknownAttributes=(UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }
            // Found either at index 0 or directly after an unknownAttributes node. Anywhere else
            // it is left for the element-list step.
            if(i<element.ChildNodes.Count && element.ChildNodes[i].LocalName=="decs")
            {
                astObj.Decs=(Decs)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }
            // Passes the cursor so that the optional nodes already consumed are not read again as
            // content. Example: given children [unknownAttributes, decs, p, p], i is 2 and only
            // the two p nodes are passed on.
            astObj.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, i);
            return astObj;
        }
        
        /// <summary>
        /// Writes the start tag and the non-null attributes in declaration order. It then writes
        /// UnknownAttributes, Decs, and finally the element collection, in the order ReadFrom's
        /// cursor expects.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            // The element is written as "noscript" in the shared namespace. That name is not
            // checked when reading.
            w.WriteStartElement("noscript","urn:xhtml.ais");
            if(_id!=null){
                w.WriteAttributeString("id",_id.ToString());
            }
            if(_class!=null){
                w.WriteAttributeString("class",_class.ToString());
            }
            if(_style!=null){
                w.WriteAttributeString("style",_style.ToString());
            }
            if(_title!=null){
                w.WriteAttributeString("title",_title.ToString());
            }
            if(_lang!=null){
                w.WriteAttributeString("lang",_lang.ToString());
            }
            if(_dir!=null){
                w.WriteAttributeString("dir",_dir.ToString());
            }
            if(_onclick!=null){
                w.WriteAttributeString("onclick",_onclick.ToString());
            }
            if(_ondblclick!=null){
                w.WriteAttributeString("ondblclick",_ondblclick.ToString());
            }
            if(_onmousedown!=null){
                w.WriteAttributeString("onmousedown",_onmousedown.ToString());
            }
            if(_onmouseup!=null){
                w.WriteAttributeString("onmouseup",_onmouseup.ToString());
            }
            if(_onmouseover!=null){
                w.WriteAttributeString("onmouseover",_onmouseover.ToString());
            }
            if(_onmousemove!=null){
                w.WriteAttributeString("onmousemove",_onmousemove.ToString());
            }
            if(_onmouseout!=null){
                w.WriteAttributeString("onmouseout",_onmouseout.ToString());
            }
            if(_onkeypress!=null){
                w.WriteAttributeString("onkeypress",_onkeypress.ToString());
            }
            if(_onkeydown!=null){
                w.WriteAttributeString("onkeydown",_onkeydown.ToString());
            }
            if(_onkeyup!=null){
                w.WriteAttributeString("onkeyup",_onkeyup.ToString());
            }
            if (UnknownAttributes != null)
            {
                UnknownAttributes.WriteTo(w);
            }
            if (Decs != null)
            {
                Decs.WriteTo(w);
            }
            // Writes the _BaseHtmlElementCollection field, which is inherited since this class
            // does not declare it. ReadFrom fills content through the BaseHtmlElement property, so
            // a round trip relies on that property storing into this same collection.
            MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }
        
        /// <summary>
        /// Compares the sixteen attribute strings only. The nested element content,
        /// UnknownAttributes and Decs do not affect the result.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return obj != null && typeof(Noscript).IsAssignableFrom(obj.GetType())
            && MyUtils.CheckEqualObjects(_id,((Noscript)obj)._id)
            &&MyUtils.CheckEqualObjects(_class,((Noscript)obj)._class)
            &&MyUtils.CheckEqualObjects(_style,((Noscript)obj)._style)
            &&MyUtils.CheckEqualObjects(_title,((Noscript)obj)._title)
            &&MyUtils.CheckEqualObjects(_lang,((Noscript)obj)._lang)
            &&MyUtils.CheckEqualObjects(_dir,((Noscript)obj)._dir)
            &&MyUtils.CheckEqualObjects(_onclick,((Noscript)obj)._onclick)
            &&MyUtils.CheckEqualObjects(_ondblclick,((Noscript)obj)._ondblclick)
            &&MyUtils.CheckEqualObjects(_onmousedown,((Noscript)obj)._onmousedown)
            &&MyUtils.CheckEqualObjects(_onmouseup,((Noscript)obj)._onmouseup)
            &&MyUtils.CheckEqualObjects(_onmouseover,((Noscript)obj)._onmouseover)
            &&MyUtils.CheckEqualObjects(_onmousemove,((Noscript)obj)._onmousemove)
            &&MyUtils.CheckEqualObjects(_onmouseout,((Noscript)obj)._onmouseout)
            &&MyUtils.CheckEqualObjects(_onkeypress,((Noscript)obj)._onkeypress)
            &&MyUtils.CheckEqualObjects(_onkeydown,((Noscript)obj)._onkeydown)
            &&MyUtils.CheckEqualObjects(_onkeyup,((Noscript)obj)._onkeyup)
            ;
        }
        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    
    /// <summary>
    /// An iframe element derived from Flow, with fourteen string attributes and nested element
    /// content. It follows the same cursor-based reading and ordered writing as Noscript.
    /// </summary>
    public class Iframe : Flow
    {
        /// <summary>
        /// The attribute texts as read. A null field is omitted on output, and an empty string is
        /// written as an empty attribute.
        /// </summary>
        protected string _id;
        protected string _class;
        protected string _style;
        protected string _title;
        protected string _longdesc;
        protected string _name;
        protected string _src;
        protected string _frameborder;
        protected string _marginwidth;
        protected string _marginheight;
        protected string _scrolling;
        protected string _align;
        /// <summary>
        /// Sizes and margins are kept as strings and never parsed. A value such as "50%" or "200"
        /// is stored and written back exactly as given.
        /// </summary>
        protected string _height;
        protected string _width;
        
        public Iframe()
        {
        }
        
        /// <summary>
        /// Sets the fourteen attributes by position. Nested content and the optional children are
        /// not parameters, so they are left at the defaults set by the base class.
        /// </summary>
        public Iframe(
            string _id,
            string _class,
            string _style,
            string _title,
            string _longdesc,
            string _name,
            string _src,
            string _frameborder,
            string _marginwidth,
            string _marginheight,
            string _scrolling,
            string _align,
            string _height,
            string _width)
        {
            this._id = _id;
            this._class = _class;
            this._style = _style;
            this._title = _title;
            this._longdesc = _longdesc;
            this._name = _name;
            this._src = _src;
            this._frameborder = _frameborder;
            this._marginwidth = _marginwidth;
            this._marginheight = _marginheight;
            this._scrolling = _scrolling;
            this._align = _align;
            this._height = _height;
            this._width = _width;
        }
        
        public virtual string Id 
        {
            set	
            {
                _id = value;
            }
            get 
            {
                return _id;
            }
        }
        
        public virtual string Class 
        {
            set	
            {
                _class = value;
            }
            get 
            {
                return _class;
            }
        }
        
        public virtual string Style 
        {
            set	
            {
                _style = value;
            }
            get 
            {
                return _style;
            }
        }
        
        public virtual string Title 
        {
            set	
            {
                _title = value;
            }
            get 
            {
                return _title;
            }
        }
        
        public virtual string Longdesc 
        {
            set	
            {
                _longdesc = value;
            }
            get 
            {
                return _longdesc;
            }
        }
        
        public virtual string Name 
        {
            set	
            {
                _name = value;
            }
            get 
            {
                return _name;
            }
        }
        
        public virtual string Src 
        {
            set	
            {
                _src = value;
            }
            get 
            {
                return _src;
            }
        }
        
        public virtual string Frameborder 
        {
            set	
            {
                _frameborder = value;
            }
            get 
            {
                return _frameborder;
            }
        }
        
        public virtual string Marginwidth 
        {
            set	
            {
                _marginwidth = value;
            }
            get 
            {
                return _marginwidth;
            }
        }
        
        public virtual string Marginheight 
        {
            set	
            {
                _marginheight = value;
            }
            get 
            {
                return _marginheight;
            }
        }
        
        public virtual string Scrolling 
        {
            set	
            {
                _scrolling = value;
            }
            get 
            {
                return _scrolling;
            }
        }
        
        public virtual string Align 
        {
            set	
            {
                _align = value;
            }
            get 
            {
                return _align;
            }
        }
        
        public virtual string Height 
        {
            set	
            {
                _height = value;
            }
            get 
            {
                return _height;
            }
        }
        
        public virtual string Width 
        {
            set	
            {
                _width = value;
            }
            get 
            {
                return _width;
            }
        }
        
        /// <summary>
        /// Fills a new Iframe from the named attributes, then consumes the optional
        /// unknownAttributes and decs children at the front. The remaining children, from the
        /// cursor onward, become the nested element content.
        /// </summary>
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            Iframe astObj=new Iframe();
            int i=0;
            astObj.Id=MyUtils.GetAttributeValue(element.Attributes["id"]);
            astObj.Class=MyUtils.GetAttributeValue(element.Attributes["class"]);
            astObj.Style=MyUtils.GetAttributeValue(element.Attributes["style"]);
            astObj.Title=MyUtils.GetAttributeValue(element.Attributes["title"]);
            astObj.Longdesc=MyUtils.GetAttributeValue(element.Attributes["longdesc"]);
            astObj.Name=MyUtils.GetAttributeValue(element.Attributes["name"]);
            astObj.Src=MyUtils.GetAttributeValue(element.Attributes["src"]);
            astObj.Frameborder=MyUtils.GetAttributeValue(element.Attributes["frameborder"]);
            astObj.Marginwidth=MyUtils.GetAttributeValue(element.Attributes["marginwidth"]);
            astObj.Marginheight=MyUtils.GetAttributeValue(element.Attributes["marginheight"]);
            astObj.Scrolling=MyUtils.GetAttributeValue(element.Attributes["scrolling"]);
            astObj.Align=MyUtils.GetAttributeValue(element.Attributes["align"]);
            astObj.Height=MyUtils.GetAttributeValue(element.Attributes["height"]);
            astObj.Width=MyUtils.GetAttributeValue(element.Attributes["width"]);
            // The count check lets an element with no children pass through. In that case
            // ReadManyFromChilds receives a cursor of 0.
            if(i<element.ChildNodes.Count && element.ChildNodes[i].LocalName=="unknownAttributes")
            {
                astObj.UnknownAttributes=(UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }
            // Recognised only at the current cursor. A decs node appearing after content elements
            // is left for ReadManyFromChilds.
            if(i<element.ChildNodes.Count && element.ChildNodes[i].LocalName=="decs")
            {
                astObj.Decs=(Decs)MyUtils.ReadSingleFrom(element.ChildNodes[i]);
                i++;
            }
            // Every child from index i onward is read into the inherited element content. Example:
            // given children [decs, div], i is 1 and only the div is read as content.
            astObj.BaseHtmlElement = MyUtils.ReadManyFromChilds<BaseHtmlElement>(element, i);
            return astObj;
        }
        
        /// <summary>
        /// Emits the element, its non-null attributes, then UnknownAttributes and Decs, and finally
        /// the content collection. This matches the child order ReadFrom walks through.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            // Written under the shared "urn:xhtml.ais" namespace, the same as the other three
            // element classes.
            w.WriteStartElement("iframe","urn:xhtml.ais");
            if(_id!=null){
                w.WriteAttributeString("id",_id.ToString());
            }
            if(_class!=null){
                w.WriteAttributeString("class",_class.ToString());
            }
            if(_style!=null){
                w.WriteAttributeString("style",_style.ToString());
            }
            if(_title!=null){
                w.WriteAttributeString("title",_title.ToString());
            }
            if(_longdesc!=null){
                w.WriteAttributeString("longdesc",_longdesc.ToString());
            }
            if(_name!=null){
                w.WriteAttributeString("name",_name.ToString());
            }
            if(_src!=null){
                w.WriteAttributeString("src",_src.ToString());
            }
            if(_frameborder!=null){
                w.WriteAttributeString("frameborder",_frameborder.ToString());
            }
            if(_marginwidth!=null){
                w.WriteAttributeString("marginwidth",_marginwidth.ToString());
            }
            if(_marginheight!=null){
                w.WriteAttributeString("marginheight",_marginheight.ToString());
            }
            if(_scrolling!=null){
                w.WriteAttributeString("scrolling",_scrolling.ToString());
            }
            if(_align!=null){
                w.WriteAttributeString("align",_align.ToString());
            }
            if(_height!=null){
                w.WriteAttributeString("height",_height.ToString());
            }
            if(_width!=null){
                w.WriteAttributeString("width",_width.ToString());
            }
            if (UnknownAttributes != null)
            {
                UnknownAttributes.WriteTo(w);
            }
            if (Decs != null)
            {
                Decs.WriteTo(w);
            }
            // Writes the inherited content collection last, after the optional nodes, so that
            // ReadFrom's cursor passes over the optional nodes before it collects content.
            MyUtils.WriteAllTo<BaseHtmlElement>(_BaseHtmlElementCollection, w);
            w.WriteEndElement();
        }
        
        /// <summary>
        /// Equality depends only on the fourteen attribute strings. Two iframes with different
        /// nested content or different optional children still compare equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // Accepts obj when it is an Iframe or a subclass of it, which makes the casts to
            // Iframe in the comparisons below safe from failing.
            return obj != null && typeof(Iframe).IsAssignableFrom(obj.GetType())
            && MyUtils.CheckEqualObjects(_id,((Iframe)obj)._id)
            &&MyUtils.CheckEqualObjects(_class,((Iframe)obj)._class)
            &&MyUtils.CheckEqualObjects(_style,((Iframe)obj)._style)
            &&MyUtils.CheckEqualObjects(_title,((Iframe)obj)._title)
            &&MyUtils.CheckEqualObjects(_longdesc,((Iframe)obj)._longdesc)
            &&MyUtils.CheckEqualObjects(_name,((Iframe)obj)._name)
            &&MyUtils.CheckEqualObjects(_src,((Iframe)obj)._src)
            &&MyUtils.CheckEqualObjects(_frameborder,((Iframe)obj)._frameborder)
            &&MyUtils.CheckEqualObjects(_marginwidth,((Iframe)obj)._marginwidth)
            &&MyUtils.CheckEqualObjects(_marginheight,((Iframe)obj)._marginheight)
            &&MyUtils.CheckEqualObjects(_scrolling,((Iframe)obj)._scrolling)
            &&MyUtils.CheckEqualObjects(_align,((Iframe)obj)._align)
            &&MyUtils.CheckEqualObjects(_height,((Iframe)obj)._height)
            &&MyUtils.CheckEqualObjects(_width,((Iframe)obj)._width)
            ;
        }
        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
