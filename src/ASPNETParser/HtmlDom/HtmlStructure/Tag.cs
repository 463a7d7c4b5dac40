/*
 * Represents one HTML start tag: its name, namespace, attribute list and a flag for a missing end
 * tag. The name is stored twice. TagName may be reassigned, but Childless, CreatesScope, StyleTag,
 * IsBlockTag and DOCTYPE all test OriginalTagName, so renaming does not change how the tag is
 * classified. Clone builds a new Tag through CloneSimple, then restores the original name and
 * takes SafeInstance results of the start and final locations.
 */
using ASPNETParser.AttributeParser;

using ParserCommon;
using System;

namespace ASPNETParser.HtmlDom.HtmlStructure
{
   public class Tag : HtmlElement
   {
        private string nameSpace;
        private string tagName;
        private string originalTagName;
        private HtmlStructure.Attributes.AttributeList attributeList;
        private bool unclosed = false;

        public bool Unclosed
        {
            get { return unclosed; }
            set { unclosed = value; }
        }        

        public Tag(string t, string NewNameSpace, HtmlStructure.Attributes.AttributeList a)
        {
            SetName(t, NewNameSpace);
            attributeList = a;
        }

        public Tag(string t, string NewNameSpace)
            : this(t, NewNameSpace, new HtmlStructure.Attributes.AttributeList())
        { /*OK*/ }

        /// <summary>
        /// Sets both the current and the original name, so a later TagName change leaves
        /// OriginalTagName at this value.
        /// </summary>
        protected internal void SetName(string t, string NewNameSpace)
        {
            tagName = t;
            originalTagName = t;
            nameSpace = NewNameSpace;
        }

        public string TagName
        {
            get { return tagName; }
            set { tagName = value; }
        }

        public override string OriginalTagName
        {
            get { return originalTagName; }
            set { originalTagName = value; }
        }

        public HtmlStructure.Attributes.AttributeList Attributes
        {
            get { return attributeList; }
            set { attributeList = value; }
        }

        public override void Accept(HtmlVisitor v)
        {
            v.Visit(this);
        }

        public bool HasAttribute(string name)
        {
            return attributeList.Contains(name);
        }

        /// <summary>
        /// Counts one separator plus the length for each attribute, then adds the tag name, two for
        /// the brackets and one more when Empty. For the name br with one attribute of length 5 and
        /// Empty set, the result is (1+5)+2+2+1 = 11.
        /// </summary>
        public int Length()
        {
            int length = 0;
            foreach (HtmlStructure.Attributes.IAttribute a in attributeList)
            {
                length = length + 1 + a.Length;
            }
            return length + tagName.Length + 2 + ((Empty) ? 1 : 0);
        }

        public override string ToString()
        {
            System.Text.StringBuilder returnValue = new System.Text.StringBuilder();
            returnValue.Append("<");
            returnValue.Append(tagName);
            foreach (HtmlStructure.Attributes.IAttribute attr in attributeList)
            {
                returnValue.Append(" ");
                returnValue.Append(attr.ToString());
            }
            returnValue.Append(">");
            return returnValue.ToString();
        }

        public override String Name
        {
            get { return TagName; }
        }

        /// <summary>
        /// The clone gets the current TagName as both of its names and shares this tag's attribute
        /// list object rather than a copy, so changing attributes on one affects the other.
        /// </summary>
        public virtual HtmlStructure.Tag CloneSimple()
        {
            return new Tag(tagName, NameSpace, attributeList);
        }

        public override HtmlElement Clone()
        {
            Tag clone = CloneSimple();
            clone.OriginalTagName = originalTagName;
            clone.StartLocation = StartLocation.SafeInstance();
            clone.FinalLocation = FinalLocation.SafeInstance();
            return clone;
        }

        public override HtmlStructure.Tag GetTag
        {
            get { return this; }
        }

        /// <summary>
        /// Unlike ToString, leaves out the attributes.
        /// </summary>
        public override string ReportFlatten()
        {
            System.Text.StringBuilder returnValue = new System.Text.StringBuilder();
            returnValue.Append("<");
            returnValue.Append(tagName);
            returnValue.Append(">");
            return returnValue.ToString();
        }

        /// <summary>
        /// Upper-cases OriginalTagName but not the list entries, so only upper-case entries can
        /// match.
        /// </summary>
        private bool FindName(string[] TagList)
        {
            foreach (string tag in TagList)
            {
                if (OriginalTagName.ToUpper().Equals(tag))
                {
                    return true;
                }
            }
            return false;
        }

        public override bool Childless()
        {
            return FindName(Globals.CHILDLESS_TAGS);
        }

        public override bool CreatesScope()
        {
            return FindName(Globals.SCOPE_TAGS);
        }

        /// <summary>
        /// All three must hold: the lower-cased name is a key of AttributeValidator.TagAttributes,
        /// the namespace is urn:xhtml.ais, and the containment info does not report the tag as
        /// self-closing.
        /// </summary>
        public override bool IsBlockTag()
        {
            return
                AttributeValidator.TagAttributes.ContainsKey(OriginalTagName.ToLower())
                &&
                NameSpace == "urn:xhtml.ais"
                && !Globals.TAG_CONTAINMENT_INFO.IsSelfClosingTag(OriginalTagName.ToLower());
        }

        /// <summary>
        /// True for doctype in any letter case, but only in the urn:xhtml.ais namespace.
        /// </summary>
        public bool DOCTYPE
        {
            get
            {
                return (OriginalTagName.ToLower().Equals("doctype")
                    && NameSpace == "urn:xhtml.ais");
            }
        }

        public override string NameSpace
        {
            get { return nameSpace; }
        }

        public virtual HtmlStructure.Tag GetLegalTag()
        {
            return this;
        }

        /**
         * Tells us if no matching end tag has been seen.
         **/ 
        public override bool IllegallyClosed
        {
            get { return unclosed; }
        }

        public override bool StyleTag
        {
            get
            {
                return FindName(Globals.STYLE_TAGS);
            }
        }
   }
}
