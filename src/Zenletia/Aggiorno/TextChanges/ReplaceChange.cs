/*
 * Represents replacing a span of text with new content by adding a content string to the four
 * inherited bounds. WriteTo writes the bounds as attributes and the content as a child element,
 * and ReadFrom reads the bounds back and takes the content from the element's text. Equals
 * requires both the span and the content to match.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.TextChanges
{
    public class ReplaceChange: AbstractRangeChange
    {
        protected string _content;
        
        
        public ReplaceChange()
            : base()
        {
            
        }

		/// <summary>
		/// Sets only the content; all four bounds stay null until set through the properties.
		/// </summary>
		public ReplaceChange(string _content)
            : base()
        {
			this._content = _content;
        }
        

		public ReplaceChange(int startLine, int startColumn, int endLine, int endColumn, string _content)
            : base(startLine, startColumn, endLine, endColumn)
        {
			this._content = _content;
        }
        
        
        
        public virtual string Content
        {
            get { return _content; }
            set { this._content = value;}
        }
        
        public static new AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            ReplaceChange result = new ReplaceChange();
            result.StartLine = MyUtils.GetIntegerAttributeValue(element.Attributes["startLine"]); 
            result.StartColumn = MyUtils.GetIntegerAttributeValue(element.Attributes["startColumn"]); 
            result.EndLine = MyUtils.GetIntegerAttributeValue(element.Attributes["endLine"]); 
            result.EndColumn = MyUtils.GetIntegerAttributeValue(element.Attributes["endColumn"]); 
            // The XPath picks the first text node anywhere below the element, in document order,
            // so content split by a child element yields only its leading part; with no text at
            // all Content becomes an empty string, never null.
            XmlNode content = element.SelectSingleNode(".//text()");
            if (content != null)
                result.Content = (content.Value);
            else
                result.Content = "";
            return result;
	        
        }
        

        public override void WriteTo(XmlWriter w)
        {
            w.WriteStartElement("ReplaceChange","urn:textchange.ais");
            if (_startLine.HasValue)
            {
                w.WriteAttributeString("startLine", _startLine.ToString());
            }
            if (_startColumn.HasValue)
            {
                w.WriteAttributeString("startColumn", _startColumn.ToString());
            }
            if (_endLine.HasValue)
            {
                w.WriteAttributeString("endLine", _endLine.ToString());
            }
            if (_endColumn.HasValue)
            {
                w.WriteAttributeString("endColumn", _endColumn.ToString());
            }
            // The content child is written after all attributes, whether or not _content is null.
            MyUtils.WritePreservedElementString(w, "content","urn:textchange.ais", _content);
            w.WriteEndElement();
        }   
        

        /// <summary>
        /// Compares bounds and content.
        /// </summary>
        public override bool Equals(Object obj)
        {
             // The type check runs first, so base.Equals, which accepts any range change such as a
             // DeleteChange, is never followed by a failing cast to ReplaceChange.
             if (obj != null && typeof(ReplaceChange).IsAssignableFrom(obj.GetType())
                && base.Equals(obj)
                && MyUtils.CheckEqualObjects(_content, ((ReplaceChange) obj)._content))
                    
                return true;
            else
                return false;
        }                                                                         
        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
