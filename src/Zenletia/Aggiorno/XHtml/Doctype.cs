/*
 * Represents a doctype node of a syntax tree that is stored as XML, holding one string value plus
 * inherited unknown-attribute and declaration children. ReadFrom builds an instance from an
 * XmlElement, and WriteTo writes the same shape back in the "urn:xhtml.ais" namespace.
 */
namespace Zenletia.Aggiorno.XHtml
{
    using Zenletia.Aggiorno.XHtml;

    public class Doctype : BaseHtmlElement
    {
#region Attributes 
         	 
        protected string _value; 	 

        public Doctype()
        {
        }

        public Doctype(string _value)
        {
            this._value = _value;
        }

        public virtual string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

#endregion Attributes 

        public static AbstractSyntaxNode ReadFrom(System.Xml.XmlElement element)
        {
            Doctype result = new Doctype();
            int index = 0;
             	 
            result.Value = MyUtils.GetAttributeValue(element.Attributes["value"]); 	 
            // Children are matched by position: index advances only when a child is consumed, so
            // "decs" is read only if it is the first child or directly follows
            // "unknownAttributes", and any other order leaves later children unread.
            if (index < element.ChildNodes.Count 
                && element.ChildNodes[index].LocalName == "unknownAttributes" )
            {
                result.UnknownAttributes = (UnknownAttributes)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
                index++;
            }
            if (index < element.ChildNodes.Count 
                && element.ChildNodes[index].LocalName == "decs" )
            {
                result.Decs = (Decs)MyUtils.ReadSingleFrom(element.ChildNodes[index]);
                index++;
            }

            return result;
        }

        public override void WriteTo(System.Xml.XmlWriter w)
        {
            w.WriteStartElement("doctype", "urn:xhtml.ais");
             	 
            // The attribute is skipped for a null value, so a null value is written as an absent
            // attribute.
            if (_value != null)
            {
                w.WriteAttributeString("value", _value.ToString()); 	 
            }
            
            if (this.UnknownAttributes != null)
            {
                this.UnknownAttributes.WriteTo(w);
            }
            if (this.Decs != null)
            {
                this.Decs.WriteTo(w);
            }
            w.WriteEndElement();
        }

        public override bool Equals(object obj)
        {
            // Instances of Doctype subclasses also match, and UnknownAttributes and Decs are
            // ignored, so only the value decides equality.
            return obj != null
                && typeof(Doctype).IsAssignableFrom(obj.GetType())
                && MyUtils.CheckEqualObjects(this._value, ((Doctype)obj)._value);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
