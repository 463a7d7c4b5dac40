/*
 * A start tag that always reports IllegallyClosed as true and dispatches itself to a visitor.
 */
using System;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
using AttributeMap=
    ASPNETParser.HtmlDom.HtmlStructure.Attributes.AttributeList;
using ASPNETParser.HtmlDom.HtmlStructure.NameInfoForTag;
using ASPNETParser.HtmlDom.HtmlStructure.UserDefined;
using ASPNETParser.AttributeParser;
namespace ASPNETParser.HtmlDom.HtmlStructure
{
    public class TagIllegalInlined : Tag
    {
        public TagIllegalInlined(String t, String NameSpace, AttributeMap a)
            : base(t, NameSpace, a)
        {
        }
        public override bool IllegallyClosed
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Because `this` is statically a TagIllegalInlined, the call binds to the most specific
        /// Visit overload HtmlVisitor offers for this type, or to the nearest base type's overload.
        /// </summary>
        public override void Accept(HtmlVisitor v)
        {
            v.Visit(this);
        }
    }
}
