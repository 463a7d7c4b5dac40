/*
 * Root of the text-change node types: it holds no data, writes an empty AbstractTextChange element
 * in urn:textchange.ais, and matches any change in Equals. TextChangeSet keeps its list typed by
 * this class, and the point and range change types derive from it to add positions.
 */
using System;
using System.Xml;

namespace Zenletia.Aggiorno.TextChanges
{
    public class AbstractTextChange : AbstractSyntaxNode
    {

        public AbstractTextChange()
            : base()
        {
            
        }
        
        public override void WriteTo(XmlWriter w)
        {
            w.WriteStartElement("AbstractTextChange","urn:textchange.ais");
            w.WriteEndElement();
        }   
        

        /// <summary>
        /// Any AbstractTextChange or subclass counts as equal to this one; a null obj does
        /// not.
        /// </summary>
        public override bool Equals(Object obj)
        {
             if (obj != null && typeof(AbstractTextChange).IsAssignableFrom(obj.GetType()))
                    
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
