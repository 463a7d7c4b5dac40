/*
 * Holds a tag's namespace, original name and current name, and acts as a factory for the three tag
 * shapes. NameInfoForTag builds the known user-defined start, inlined and end tags;
 * NameInfoTagUnKnown overrides all three to build the unknown variants. Choosing the subclass once
 * therefore keeps all three products consistent. Each factory names the tag by CurrentTagName and
 * then stamps OriginalTagName on it. Start and inlined tags receive the namespace and attributes,
 * while end tags get the name only.
 */
using System;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.UserDefined;

namespace ASPNETParser.HtmlDom.HtmlStructure.NameInfoForTag
{
    public class NameInfoForTag
    {
        private string nameSpace;
        public string NameSpace
        {
            get { return nameSpace; }
            set { nameSpace = value; }
        }
        private string originalTagName;
        public string OriginalTagName
        {
            get { return originalTagName; }
            set { originalTagName = value; }
        }
        private string currentTagName;
        public string CurrentTagName
        {
            get { return currentTagName; }
            set { currentTagName = value; }
        }

        /// <summary>
        /// Values are stored as given, with no checks, so null names pass straight through to the
        /// tags built later.
        /// </summary>
        public NameInfoForTag(String NewNameSpace, String NewOriginalTagName, String NewCurrentTagName)
        {
            this.NameSpace = NewNameSpace;
            this.OriginalTagName = NewOriginalTagName;
            this.CurrentTagName = NewCurrentTagName;
        }

        /// <summary>
        /// These factories are virtual so NameInfoTagUnKnown can swap in the unknown tag types
        /// without callers changing.
        /// </summary>
        public virtual Tag NewTag(AttributeList attributes)
        {
            Tag t = new TagKnownUserDefined(this.CurrentTagName, this.NameSpace, attributes);
            // The constructor takes only the current name, so the original name must be set
            // afterwards, or the tag would lack it.
            t.OriginalTagName = this.OriginalTagName;
            return t;
        }
        public virtual TagInlined NewTagInlined(AttributeList attributes)
        {
            TagInlined t = new TagInlinedKnownUserDefined(this.CurrentTagName, this.NameSpace, attributes);
            t.OriginalTagName = this.OriginalTagName;
            return t;
        }
        public virtual EndTag NewEndTag()
        {
            // The end tag constructor takes only the name, so the namespace held here is not given
            // to end tags.
            EndTag t = new EndTagKnownUserDefined(this.CurrentTagName);
            t.OriginalTagName = this.OriginalTagName;
            return t;
        }
    }
}

namespace ASPNETParser.HtmlDom.HtmlStructure.NameInfoForTag
{
    /// <summary>
    /// Same factory shape as the base class, but each product is the unknown user-defined
    /// counterpart.
    /// </summary>
    public class NameInfoTagUnKnown : NameInfoForTag
    {
        public NameInfoTagUnKnown(String newNameSpace, String newOriginalTagName, String newCurrentTagName)
            :
            base(newNameSpace, newOriginalTagName, newCurrentTagName)
        {
        }

        public override Tag NewTag(AttributeList attributes)
        {
            Tag t = new TagUnKnownUserDefined(this.CurrentTagName, this.NameSpace, attributes);
            t.OriginalTagName = this.OriginalTagName;
            return t;
        }
        public override TagInlined NewTagInlined(AttributeList attributes)
        {
            TagInlined t = new TagInlinedUnKnownUserDefined(this.CurrentTagName, this.NameSpace, attributes);
            t.OriginalTagName = this.OriginalTagName;
            return t;
        }
        public override EndTag NewEndTag()
        {
            EndTag t = new EndTagUnKnownUserDefined(this.CurrentTagName);
            t.OriginalTagName = this.OriginalTagName;
            return t;
        }
    }
}
