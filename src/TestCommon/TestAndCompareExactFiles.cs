/*
 * Compares transformed output with expected output as whole text, ignoring leading and trailing
 * whitespace.
 */
using System.IO;

namespace TestCommon
{
    public abstract class TestAndCompareExactFiles : TestAndCompareFiles
    {
        public override bool CompareStreams(Stream output, Stream expected)
        {
            return ComparisonUtilities.CompareStreams(output, expected);
        }
    }
}
