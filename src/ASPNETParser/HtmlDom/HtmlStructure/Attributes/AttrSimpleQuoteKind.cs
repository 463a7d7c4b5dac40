/*
 * Quote-kind marker whose QuoteKind always returns the shared SIMPLE_KIND string, so callers can
 * compare against that constant.
 */
using System;

namespace ASPNETParser.HtmlDom.HtmlStructure.Attributes
{
    public class AttrSimpleQuoteKind : IAttributeQuoteKind
    {
        public static readonly String SIMPLE_KIND = "simple";

        public String QuoteKind
        {
            get
            {
                return SIMPLE_KIND;
            }
        }
    }
}
