/*
 * Checks how tolerant an HtmlDocument's structure is. The check takes a callback that receives a
 * list of scopes, shuffled tags can be reported as an XmlDocument, and the shuffled scopes found
 * are held in a settable collector.
 */
using System;
using System.Xml;
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance.Scopes;
using System.Collections.Generic;

namespace ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance
{
	public interface IStructureToleranceChecker
	{
		void CheckStructureTolerance( HtmlDocument doc, Action<List<Scope>> createException );

		XmlDocument ReportShuffledTags( HtmlDocument doc );

		bool HasShuffledTags { get; }

		ScopeCollector ScopedShuffled { get; set; }
	}
}
