/*
 * Describes a text change that covers a span, from a start line and column to an end line and
 * column, each nullable. It is the shared base of the delete and replace changes: they inherit the
 * four fields and properties and write them with the same attribute names and order used by
 * WriteTo here. ReplaceChange builds on the bound comparison in Equals.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.TextChanges
{
    public class AbstractRangeChange : AbstractTextChange
    {
        protected int? _startLine;
        protected int? _startColumn;
        protected int? _endLine;
        protected int? _endColumn;
        

        public AbstractRangeChange()
            : base()
        {
            
        }

		/// <summary>
		/// Bounds are stored exactly as given; nothing compares the start with the end, so an end
		/// before the start is kept as is.
		/// </summary>
		public AbstractRangeChange(int? _startLine, int? _startColumn, int? _endLine, int? _endColumn)
            : base()
        {
			this._startLine = _startLine;
			this._startColumn = _startColumn;
			this._endLine = _endLine;
			this._endColumn = _endColumn;
        }
        
        
        
        public virtual int? StartLine
        {
            get { return _startLine; }
            set { this._startLine = value;}
        }
        
        public virtual int? StartColumn
        {
            get { return _startColumn; }
            set { this._startColumn = value;}
        }
        
        public virtual int? EndLine
        {
            get { return _endLine; }
            set { this._endLine = value;}
        }
        
        public virtual int? EndColumn
        {
            get { return _endColumn; }
            set { this._endColumn = value;}
        }
        
        public override void WriteTo(XmlWriter w)
        {
            w.WriteStartElement("AbstractRangeChange","urn:textchange.ais");
            // Attributes come out in the order startLine, startColumn, endLine, endColumn, each
            // skipped when null; a range with only startLine 3 and endLine 4 set writes
            // startLine="3" endLine="4" and nothing else.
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
        /// Compares all four bounds. ReplaceChange calls it and compares content as well;
        /// DeleteChange compares the bounds itself.
        /// </summary>
        public override bool Equals(Object obj)
        {
             // All four bounds must match: a span from 1,0 to 2,5 differs from 1,0 to 2,6 at the
             // end column alone, so the two compare unequal.
             if (obj != null && typeof(AbstractRangeChange).IsAssignableFrom(obj.GetType())
                && MyUtils.CheckEqualObjects(_startLine, ((AbstractRangeChange) obj)._startLine)
                && MyUtils.CheckEqualObjects(_startColumn, ((AbstractRangeChange) obj)._startColumn)
                && MyUtils.CheckEqualObjects(_endLine, ((AbstractRangeChange) obj)._endLine)
                && MyUtils.CheckEqualObjects(_endColumn, ((AbstractRangeChange) obj)._endColumn))
                    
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
