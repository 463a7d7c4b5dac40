using System;
using System.IO;

namespace TestCommon
{
    public static class ComparisonUtilities
    {
        /// <summary>
        /// Compares both files ignoring leading and trailing whitespace.
        /// </summary>
        public static bool CompareExactFileContent(string outputFileName, string expectedFileName)
        {
            // Both readers are closed by CompareReaders.
            return ComparisonUtilities.CompareReaders(new StreamReader(outputFileName), new StreamReader(expectedFileName));
        }

        /// <summary>
        /// Compares both streams ignoring leading and trailing whitespace. Closes both readers
        /// </summary>
        public static bool CompareReaders(StreamReader output, StreamReader expected)
        {
            string content1 = output.ReadToEnd();
            string content2 = expected.ReadToEnd();

            // Only leading and trailing whitespace is ignored; inner whitespace and line endings
            // must match. Empty and whitespace-only contents count as equal.
            bool result = content1.Trim() == content2.Trim();

            // Closing a reader also closes its underlying stream.
            output.Close();
            expected.Close();
            return result;
        }

        public static bool CompareStreams(Stream output, Stream expected)
        {
            // Rewinds both streams first, so a stream still positioned at the end after writing
            // reads as if from the start.
            output.Position = 0;
            expected.Position = 0;
            return ComparisonUtilities.CompareReaders(new StreamReader(output), new StreamReader(expected));
        }
    }
}
