/*
 * Base for attribute value constraints. It keeps the tag and attribute names in plain settable
 * fields. Subclasses supply the compliance test, the failure message key and the key's format
 * parameters.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss.Constraints
{
    abstract class BaseConstraint : IAttributeMapConstraint
    {
        public abstract bool IsCompliant(string attrValue);

        public string Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public string Attribute
        {
            get { return attribute; }
            set { attribute = value; }
        }

        public abstract string MessageKeyOnFailure
        {
            get;
        }

        public abstract string[] MessageFormatParams
        {
            get;
        }

        private string tag;
        private string attribute;
    }
}
