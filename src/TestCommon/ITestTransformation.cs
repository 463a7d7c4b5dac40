/*
 * Declares the members a file-based transformation test provides: transform, compare, name output,
 * run.
 */
using System.IO;

namespace TestCommon
{
	public interface ITestTransformation
	{
		void Transform(Stream input, string inputID, Stream output);
		bool CompareStreams(Stream output, Stream expected);
		string GetOutputFileName(string inputID);
		void RunTest(Stream input, string inputID, Stream expected, string message);
	}
}
