/*
 * Builds an XmlNamespaceManager over the caller's name table with the prefixes aspns, xht, sp,
 * deco and textchange bound, so XPath queries can use them.
 */
using System.Xml;

namespace Zenletia.Aggiorno.Core.Common.Schemas
{
	public static class NSManagerFactory
	{
		public static XmlNamespaceManager CreateAggiornoSchemasNSManager(XmlNameTable nameTable)
		{
			XmlNamespaceManager ns = new XmlNamespaceManager(nameTable);
			ns.AddNamespace("aspns", "urn:asp.ais");
			ns.AddNamespace("xht", "urn:xhtml.ais");
			ns.AddNamespace("sp", "urn:special.ais");
			ns.AddNamespace("deco", "urn:deco.ais");
			ns.AddNamespace("textchange", "urn:textchange.ais");	
			return ns;
		}
	}
}
