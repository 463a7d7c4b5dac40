/*
 * InsertChange is a point edit that carries text and converts to and from XML in the
 * "urn:textchange.ais" namespace. WriteTo writes optional line and column attributes and then a
 * "content" child element. ReadFrom reads those attributes back and takes the first descendant
 * text node as Content. Equality uses the position comparison from AbstractPointChange and adds
 * Content.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.TextChanges
{
    /// <summary>
    /// Inserts Content at Line and Column.
    /// </summary>
    public class InsertChange: AbstractPointChange
    {
        protected string _content;
        
        
        public InsertChange()
            : base()
        {
            
        }
        
		public InsertChange(int line, int column, string _content)
            : base(line, column)
        {
			this._content = _content;
        }
        
		/// <summary>
		/// Line and Column stay null, so WriteTo writes no position attributes for this change.
		/// </summary>
		public InsertChange(string _content)
            : base()
        {
			this._content = _content;
        }
        
        
        
        public virtual string Content
        {
            get { return _content; }
            set { this._content = value;}
        }
        
        /// <summary>
        /// The text is read before the object initializer. Missing text gives "", which matches
        /// ReplaceChange.
        /// </summary>
        public static new AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            // Only the first text node at any depth is kept, so text that a comment splits comes
            // back truncated.
            XmlNode content = element.SelectSingleNode(".//text()");
            return new InsertChange()
            {
                Line = MyUtils.GetIntegerAttributeValue(element.Attributes["line"]),
                Column = MyUtils.GetIntegerAttributeValue(element.Attributes["column"]),
                Content = content != null ? content.Value : ""
                
            };
	        
        }
        

        public override void WriteTo(XmlWriter w)
        {
            w.WriteStartElement("InsertChange","urn:textchange.ais");
            if (_line.HasValue)
            {
                w.WriteAttributeString("line", _line.ToString());
            }
            if (_column.HasValue)
            {
                w.WriteAttributeString("column", _column.ToString());
            }
            // This call comes after the attributes because XmlWriter requires attributes to be
            // written before any child element.
            MyUtils.WritePreservedElementString(w, "content","urn:textchange.ais", _content);
            w.WriteEndElement();
        }   
        

        /// <summary>
        /// Compares position and content.
        /// </summary>
        public override bool Equals(Object obj)
        {
             // base.Equals compares Line and Column, so inserts at (3,5) with "a" and with "b" are
             // unequal.
             if (obj != null && typeof(InsertChange).IsAssignableFrom(obj.GetType())
                && base.Equals(obj)
                && MyUtils.CheckEqualObjects(_content, ((InsertChange) obj)._content))
                    
                return true;
            else
                return false;
        }                                                                         
        
        public override int GetHashCode()
        {
            // Passes the call up the hierarchy without mixing in Line, Column or Content.
            return base.GetHashCode();
        }
    }
}
