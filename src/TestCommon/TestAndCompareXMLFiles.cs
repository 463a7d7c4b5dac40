/*
 * Compares transformed output with expected output through XmlComparer instead of plain text.
 */
using System.IO;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace TestCommon
{
	public abstract class TestAndCompareXMLFiles : TestAndCompareFiles
	{
	    public override bool CompareStreams(Stream output, Stream expected)
        {
            return XmlComparer.CompareStreams(output, expected);
        }
    }
}
