/*
 * Wraps one shared XmlDiff instance with default options to compare XML nodes or streams for
 * equality.
 */
using System.IO;
using System.Xml;
using Microsoft.XmlDiffPatch;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
	/// <summary>
	/// Simple helper to make the comparison between pages easier.
	/// </summary>
	public static class XmlComparer
	{
		private static readonly XmlDiff xmlCompare = new XmlDiff();

        public static bool CompareXmlNodes(XmlNode output, XmlNode expected)
        {
            return xmlCompare.Compare(output, expected);
        }
		public static bool CompareStreams(Stream output, Stream expected)
		{
			// Flushing and rewinding let output be read right after it was written; expected is
			// read from its current position.
			output.Flush();
			output.Position = 0;
			return xmlCompare.Compare(new XmlTextReader(expected), new XmlTextReader(output));
		}
	}
}
