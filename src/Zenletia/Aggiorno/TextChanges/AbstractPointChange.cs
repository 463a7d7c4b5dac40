/*
 * Describes a text change anchored at a single position, given by a line and a column that are
 * each nullable. WriteTo writes an AbstractPointChange element in urn:textchange.ais whose
 * attributes appear only for coordinates that have a value. Equals compares both coordinates, so
 * subtypes inherit position-based matching.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.TextChanges
{
    public class AbstractPointChange : AbstractTextChange
    {
        /// <summary>
        /// Null means the coordinate is not set; it is then left out of the XML rather than written
        /// as zero.
        /// </summary>
        protected int? _line;
        protected int? _column;
        

        public AbstractPointChange()
            : base()
        {
            
        }

		/// <summary>
		/// Coordinates are stored exactly as given, nulls included.
		/// </summary>
		public AbstractPointChange(int? _line, int? _column)
            : base()
        {
			this._line = _line;
			this._column = _column;
        }
        
        
        
        public virtual int? Line
        {
            get { return _line; }
            set { this._line = value;}
        }
        
        public virtual int? Column
        {
            get { return _column; }
            set { this._column = value;}
        }
        
        public override void WriteTo(XmlWriter w)
        {
            w.WriteStartElement("AbstractPointChange","urn:textchange.ais");
            if (_line.HasValue)
            {
                // ToString on a set int? gives the plain number, so a line of 12 becomes
                // line="12".
                w.WriteAttributeString("line", _line.ToString());
            }
            if (_column.HasValue)
            {
                w.WriteAttributeString("column", _column.ToString());
            }
    	   
            w.WriteEndElement();
        }   
        

        /// <summary>
        /// Position-only equality. InsertChange overrides it and compares content as well.
        /// </summary>
        public override bool Equals(Object obj)
        {
             if (obj != null && typeof(AbstractPointChange).IsAssignableFrom(obj.GetType())
                && MyUtils.CheckEqualObjects(_line, ((AbstractPointChange) obj)._line)
                && MyUtils.CheckEqualObjects(_column, ((AbstractPointChange) obj)._column))
                    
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
