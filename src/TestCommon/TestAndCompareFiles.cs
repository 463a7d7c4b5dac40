/*
 * Names each output file after its input, so output files can be matched to their inputs.
 */
using System.IO;

namespace TestCommon
{
	public abstract class TestAndCompareFiles : TestTransfomations
	{
        public override string GetOutputFileName(string inputID)
        {
            string fileName = Path.GetFileNameWithoutExtension(inputID);
            // Keeps the input's base name with the temp-file extension, e.g. "page.aspx" becomes
            // "page.tmp".
            return fileName + Path.GetExtension(Path.GetTempFileName());
        }	
    }
}
