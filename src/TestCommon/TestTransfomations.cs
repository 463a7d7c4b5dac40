/*
 * Runs one transformation test. It opens the input and expected files from the Source and Expected
 * folders that the base class prepares, then creates an output file in the Output folder. The
 * subclass's Transform writes into that file, and its CompareStreams result is asserted with the
 * caller's message. Subclasses pick the comparison and may rename outputs.
 */
using System.IO;

using Microsoft.VisualStudio.TestTools.UnitTesting;

using Zenletia.Aggiorno.Tests;

namespace TestCommon
{
    public abstract class TestTransfomations : InputAndExpectedOutputTest, ITestTransformation
    {
        public abstract void Transform(Stream input, string inputID, Stream output);
        public abstract bool CompareStreams(Stream output, Stream expected);

        public virtual string GetOutputFileName(string inputID)
        {
            // Path.GetTempFileName creates an empty file in the system temp folder. Only its bare
            // name is kept, so output names are unique.
            FileInfo tempFile = new FileInfo(Path.GetTempFileName());
            return tempFile.Name;
        }

        public void RunTest(Stream input, string inputID, Stream expected, string message)
        {
            string outputId = Path.Combine(this.OutputDirectory.FullName, this.GetOutputFileName(inputID));
            FileStream outputStream = File.Create(outputId);
            this.Transform(input, inputID, outputStream);
            // The exact-text comparison rewinds both streams to position 0 before reading, so the
            // output stream is compared from its start.
            Assert.IsTrue(this.CompareStreams(outputStream, expected), message);
        }


        public void RunTest(string inputShortFileName, string expectedShortFileName, string message)
        {
            // Short names resolve inside the per-class Source and Expected folders filled from
            // embedded resources.
            FileStream input = File.OpenRead(Path.Combine(this.SourceDirectory.FullName, inputShortFileName));
            FileStream expected = File.OpenRead(Path.Combine(this.ExpectedDirectory.FullName, expectedShortFileName));

            this.RunTest(input, inputShortFileName, expected, message);
        }
    }
}
