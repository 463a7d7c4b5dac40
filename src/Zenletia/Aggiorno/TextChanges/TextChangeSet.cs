/*
 * Groups the text changes for one file together with a file path, an output file name and optional
 * decorations, and moves the whole group to and from a TextChangeSet element in
 * urn:textchange.ais. WriteTo writes the two names as attributes, then the decorations, then a
 * changes wrapper element holding each change, and ReadFrom expects the children in that order.
 * Equals compares the names and the change lists.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Zenletia.Aggiorno.TextChanges
{
    public class TextChangeSet: AbstractSyntaxNode
    {
        protected Zenletia.Aggiorno.XHtml.Decs decorations;
        protected string _filePath;
        protected string _outputFileName;
        protected List<AbstractTextChange> changes;
        
        
        /// <summary>
        /// Starts with an empty list so changes can be added without setting Changes first.
        /// </summary>
        public TextChangeSet()
            : base()
        {
            
            changes = new List<AbstractTextChange>();
        }
        
        public TextChangeSet(string _filePath, string _outputFileName,
            IList<AbstractTextChange> changes)
            : base()
        {
            this._filePath = _filePath;
            this._outputFileName = _outputFileName;
            // Copies the given list, so later edits to the caller's list do not reach this set; a
            // null list makes the List constructor throw ArgumentNullException.
            this.changes = new List<AbstractTextChange>(changes);
        }

        public Zenletia.Aggiorno.XHtml.Decs Decorations
        {
            get { return this.decorations; }
            set { this.decorations = value; }
        }
        
        public virtual string FilePath
        {
            get { return _filePath; }
            set { this._filePath = value;}
        }
        
        public virtual string OutputFileName
        {
            get { return _outputFileName; }
            set { this._outputFileName = value;}
        }
        
        public virtual IList<AbstractTextChange> Changes
        {
            get { return changes; }
            // The value is cast to List<AbstractTextChange>, so any other IList implementation,
            // such as an array, throws InvalidCastException; a null value passes the cast and
            // leaves the list null.
            set { changes = (List< AbstractTextChange > ) value; }
        }
        
        public static new AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            TextChangeSet result = new TextChangeSet();
            int next = 0;
            result.FilePath = MyUtils.GetAttributeValue(element.Attributes["filePath"]);
            result.OutputFileName = MyUtils.GetAttributeValue(element.Attributes["outputFileName"]);
            
            // A decs child is only recognized at index 0 and is read directly through
            // Decs.ReadFrom.
            if (element.ChildNodes[next].LocalName == "decs")
            {
                result.Decorations = (Zenletia.Aggiorno.XHtml.Decs)Zenletia.Aggiorno.XHtml.Decs.ReadFrom((XmlElement)element.ChildNodes[next]);
                next++;
            }
                
			// The next child is taken as the wrapper whatever its name, and the changes are read
			// from its own children, so the children must be decs followed by the wrapper, or the
			// wrapper alone.
			result.Changes = MyUtils.ReadManyFromChilds<AbstractTextChange>((XmlElement)element.ChildNodes[next]);
			next++;
            
    		return result;
	        
        }
        

        public override void WriteTo(XmlWriter w)
        {
            w.WriteStartElement("TextChangeSet","urn:textchange.ais");
            if (_filePath != null)
            {
                w.WriteAttributeString("filePath", _filePath.ToString());
            }
    	  
            if (_outputFileName != null)
            {
                w.WriteAttributeString("outputFileName", _outputFileName.ToString());
            }
            
            if (this.decorations != null)
            {
                this.decorations.WriteTo(w);
            }
                
            // The changes wrapper is written even when the list is empty, which keeps the wrapper
            // at the position ReadFrom expects.
            w.WriteStartElement("changes","urn:textchange.ais");
            MyUtils.WriteAllTo(changes, w);
            w.WriteEndElement();
            
            w.WriteEndElement();
        }   
        

        /// <summary>
        /// Decorations are not compared, so two sets that differ only in decorations are equal.
        /// A null obj is unequal.
        /// </summary>
        public override bool Equals(Object obj)
        {
             if (obj != null && typeof(TextChangeSet).IsAssignableFrom(obj.GetType())
                && MyUtils.CheckEqualObjects(_filePath, ((TextChangeSet) obj)._filePath)
                && MyUtils.CheckEqualObjects(_outputFileName, ((TextChangeSet) obj)._outputFileName)
                
                && MyUtils.ElementsEquals<AbstractTextChange>(changes, ((TextChangeSet) obj).changes))
                    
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
