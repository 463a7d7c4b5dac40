/*
 * Reads the XML tree named by elementName from the workflow storage and runs it through
 * AstToAstWithOriginalTextFragmentConverter, which attaches original text fragments to its nodes.
 * The converted document is then serialized and stored as a new item under an intermediate
 * text-results path.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;

using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;

namespace Zenletia.Aggiorno.Adapters
{
	/// <summary>
	/// This adapter will take and AST as input and add to each node the respective original
	/// text fragment.
	/// </summary>
	[Serializable]
	public class AstToAstWithOriginalFileFragmentsAdapter : WorkflowAction
	{
		private static XmlDocument PerformTransformation(XmlDocument doc)
		{
			return Zenletia.Aggiorno.PrettyPrinters.AstToAstWithOriginalTextFragment.AstToAstWithOriginalTextFragmentConverter.ConvertAstToAstWithOriginalTextFragments(doc);
		}
	
		public override void Execute ( ExecutionState executionState, string elementName )
		{
			XmlDocument doc = ReadInputDocument(executionState.Storage, elementName );
			XmlDocument processedDoc = PerformTransformation ( doc );
			StringWriter sw = new StringWriter ();
			// Disposing the XmlWriter flushes it into the StringWriter, so sw is read only after
			// this using block ends.
			using (XmlWriter writer = XmlWriter.Create(sw))
			{
				processedDoc.WriteTo ( writer );
			}
			// The result is stored under "/intermediate/textresults/" with the item name taken
			// from elementName, and the input item is left where it was.
			MemoryStorageUtils.CreateContentItemWithPath ( "/intermediate/textresults/" + MemoryStorageUtils.ItemName ( elementName ), sw.ToString (), executionState.Storage );
		}
	}
}
