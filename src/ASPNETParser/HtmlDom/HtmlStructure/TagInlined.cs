/*
 * Models a self-closing tag in the parsed DOM and decides whether it may stay self-closing.
 * GetLegalTag keeps non-block tags as they are. A block tag stays only when it carries a runat
 * attribute whose normalised value is server. Any other block tag is replaced by a
 * TagIllegalInlined copy.
 */
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

namespace ASPNETParser.HtmlDom.HtmlStructure
{
    public class TagInlined : Tag
    {
        public TagInlined(string t, string NameSpace) : base(t, NameSpace)
        {
        }

        public override bool Empty
        {
            get
            {
                return (true);
            }
        }

        public TagInlined(string t, string NameSpace, AttributeList a) : base(t, NameSpace, a)
        {
        }

        public override void Accept(HtmlVisitor v)
        {
            v.Visit(this);
        }

        public override string ToString()
        {
            // Turns the base rendering into self-closing form, so "<br>" becomes "<br/>".
            return base.ToString().Replace(@">", @"/>");
        }

        public override Tag GetLegalTag()
        {
            if (!IsBlockTag())
            {
                return this;
            }

            if (IsLegalInlinedTag())
            {
                return this;
            }
            else
            {
                // The copy keeps the tag name, namespace, attributes and OriginalTagName.
                return new TagIllegalInlined(this.TagName, this.NameSpace, this.Attributes)
                {
                    OriginalTagName = this.OriginalTagName
                };
            }
        }

        private bool IsLegalInlinedTag()
        {
            // Matches the runat name in any letter case.
            if (this.Attributes.Find(attribute => {
                var runatValue = this.GetAttributeValueRunat(attribute.Value);
                return (attribute.Name.ToLower().Equals("runat") && runatValue != null && runatValue.Equals("server"));
            }) != null)
            {
                return (true);
            }
            return (false);
        }

        private string GetAttributeValueRunat(string attributeValue)
        {
            if (attributeValue != null)
            {
                // Null passes through unchanged. Removing quotes, lowercasing and trimming turns
                // "'Server '" into "server".
                attributeValue = attributeValue.Replace("\"", string.Empty);
                attributeValue = attributeValue.Replace("'", string.Empty);
                attributeValue = attributeValue.ToLower();
                attributeValue = attributeValue.Trim();
            }

            return attributeValue;
        }
    }
}
