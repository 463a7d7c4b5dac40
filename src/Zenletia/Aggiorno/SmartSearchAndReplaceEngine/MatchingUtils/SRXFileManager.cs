/*
 * Saves and loads a search pattern and replacement template as XML, with a SearchReplaceUse root
 * whose Source and Target elements hold the texts as CDATA. Load returns the pair as (pattern,
 * replacement).
 */
using System.IO;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
	public static class SRXFileManager
	{
		public static void Save (string outputFileName, string patternText, string replacementTemplateText)
		{
			using (StreamWriter streamWriter = new StreamWriter (outputFileName)) {
				using (XmlWriter xmlWriter = XmlWriter.Create (streamWriter)) {
					xmlWriter.WriteStartElement ("SearchReplaceUse");
					
					xmlWriter.WriteStartElement ("Source");
					// CDATA keeps markup unescaped; XmlWriter throws if the text contains "]]>".
					xmlWriter.WriteCData (patternText);
					xmlWriter.WriteEndElement ();
					
					xmlWriter.WriteStartElement ("Target");
					xmlWriter.WriteCData (replacementTemplateText);
					xmlWriter.WriteEndElement ();
					
					xmlWriter.WriteEndElement ();
				}
			}
		}
		
		public static Pair<string, string> Load (string filePath)
		{
			XmlDocument document = new XmlDocument ();
			// With no resolver, external DTDs and entities in the file are not fetched.
			document.XmlResolver = null;
			document.Load (filePath);
			
			XmlNode sourceNode = document.SelectSingleNode ("/SearchReplaceUse/Source");
			// A missing Source or Target element leaves the node null and throws here; InnerText
			// yields the CDATA content.
			string patternText = sourceNode.InnerText;
			
			XmlNode targetNode = document.SelectSingleNode ("/SearchReplaceUse/Target");
			string replacementTemplateText = targetNode.InnerText;
			
			return new Pair<string, string> (patternText, replacementTemplateText);
		}
	}
}
