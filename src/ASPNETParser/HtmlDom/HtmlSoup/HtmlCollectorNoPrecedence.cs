/*
 * Collector variant with precedence checking switched off. Pushed elements are not inspected, and
 * CheckPrecedence accepts any pair of names.
 */
using System;

namespace ASPNETParser.HtmlDom.HtmlSoup
{
    public class HtmlCollectorNoPrecedence : HtmlCollector
    {
        public override void CheckPushedElementsPrecedence(ASPNETParser.HtmlDom.HtmlStructure.TagBlock block)
        {
        }

        public override bool CheckPrecedence(String first, String second)
        {
            return true;
        }

        public override HtmlCollector GetNewInstance()
        {
            return new HtmlCollectorNoPrecedence();
        }
    }
}
