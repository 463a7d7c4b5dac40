using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
using ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance.Scopes;
using System.Collections.Generic;
using System;
using ParserCommon;

namespace ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance
{
    /// <summary>
    /// Variante del detector de etiquetas solapadas que no
    /// realiza el chequeo de tolerancia de estructura.
    /// </summary>
    public class ShuffledTagTolerantMatcher : HtmlShuffledTagMatcher
    {
        /// <summary>
        /// Never collects pairs nor calls createException, so documents with overlapping tags pass
        /// unreported.
        /// </summary>
        public override void CheckStructureTolerance(HtmlDocument doc, Action<List<Scope>> createException)
        {
            // NO HAY CHEQUEO DE TOLERANCIA PARA DISENO
            return;
        }
    }
}
