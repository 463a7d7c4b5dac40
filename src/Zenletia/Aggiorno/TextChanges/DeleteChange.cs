/*
 * Represents the removal of a span of text, using the four bounds inherited from the range change
 * and no content of its own. ReadFrom builds an instance from the startLine, startColumn, endLine
 * and endColumn attributes, and WriteTo writes the same attributes under a DeleteChange element.
 * Equals matches another delete over the same span.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.TextChanges
{
    public class DeleteChange: AbstractRangeChange
    {

        public DeleteChange()
            : base()
        {
            
        }

		/// <summary>
		/// Takes plain ints, which convert to the nullable bounds, so an instance built here has
		/// all four set.
		/// </summary>
		public DeleteChange(int startLine, int startColumn, int endLine, int endColumn)
            : base(startLine, startColumn, endLine, endColumn)
        {

        }
        

        /// <summary>
        /// Only the four attributes are read and any child content is ignored; each bound gets
        /// whatever GetIntegerAttributeValue returns for its attribute.
        /// </summary>
        public static new AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            return new DeleteChange()
            {
                StartLine = MyUtils.GetIntegerAttributeValue(element.Attributes["startLine"]),
                StartColumn = MyUtils.GetIntegerAttributeValue(element.Attributes["startColumn"]),
                EndLine = MyUtils.GetIntegerAttributeValue(element.Attributes["endLine"]),
                EndColumn = MyUtils.GetIntegerAttributeValue(element.Attributes["endColumn"]),
                
            };
	        
        }
        

        public override void WriteTo(XmlWriter w)
        {
            w.WriteStartElement("DeleteChange","urn:textchange.ais");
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
    	  
            w.WriteEndElement();
        }   
        

        /// <summary>
        /// Matches a DeleteChange only when all four bounds are equal. Two deletes over
        /// different spans therefore compare unequal.
        /// </summary>
        public override bool Equals(Object obj)
        {
             // The == on int? values treats two nulls as equal and a null against any number, zero
             // included, as unequal. A ReplaceChange with the same bounds fails the type check, so
             // a delete never equals a replace.
             if (obj != null && typeof(DeleteChange).IsAssignableFrom(obj.GetType()))
                    
                return StartLine == ((DeleteChange)obj).StartLine
                    && StartColumn == ((DeleteChange)obj).StartColumn
                    && EndLine == ((DeleteChange)obj).EndLine
                    && EndColumn == ((DeleteChange)obj).EndColumn;
            else
                return false;
        }                                                                         
        
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
