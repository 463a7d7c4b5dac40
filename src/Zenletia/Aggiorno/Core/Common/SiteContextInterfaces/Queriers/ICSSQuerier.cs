/*
 * Declares CSS queries: fresh symbol names, declarations applying to an element, and equivalent
 * classes for declarations given as XML.
 */
using Zenletia.Aggiorno.CSS;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers
{
    public interface ICSSQuerier
    {
        string GetNextSymbolName(string nameRoot);
        List<Declaration> GetDirectlyApplicableStyleAttributes(IASPElement element);
        string GetEquivalentClass(string styleDeclarationsXml);
        /// <summary>
        /// Also reports which CSS resource holds the class.
        /// </summary>
        EquivalentClassQueryResult GetEquivalentClassWithResource(string styleDeclarationsXml);
    }
}
