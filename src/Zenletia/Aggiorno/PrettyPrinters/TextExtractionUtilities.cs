/*
 * Extracts a fragment of text by building a change set of up to two deletions, one for everything
 * before the fragment and one for everything after it. That set runs through TextChangesApplier
 * into a string writer. Positions are line and column, and the leading deletion starting at 1:1
 * shows both count from 1. The string overloads also drop one trailing carriage return.
 */
namespace Zenletia.Aggiorno.PrettyPrinters
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Zenletia.Aggiorno.TextChanges;

	public static class TextExtractionUtilities
    {
        public static TextChangeSet CreateChangeSetForFragmentExtraction(int startColumn, int startLine, int endColumn, int endLine, string originalFileName)
        {
            if(startColumn < 0)
                throw  new ArgumentException("Invalid start column", "startColumn");
            if(startLine < 0)
                throw  new ArgumentException("Invalid start line", "startLine");
            var beginningPart = new DeleteChange();

            beginningPart.StartColumn = 1;
            beginningPart.StartLine = 1;
            // At start column 1, the leading deletion covers whole lines up to the previous line;
            // otherwise it ends one column before the start. Example: start 3:5 deletes 1:1 to
            // 3:4, while start 3:1 deletes 1:1 to 2:int.MaxValue.
            beginningPart.EndColumn = startColumn != 1 ? startColumn -1  : int.MaxValue;
            beginningPart.EndLine = startColumn != 1 ? startLine : startLine -1 ;

            var endPart = new DeleteChange();
            // The trailing deletion starts one column past endColumn, except when endColumn is
            // int.MaxValue, where adding one would overflow. It runs to int.MaxValue in both line
            // and column.
            endPart.StartColumn = endColumn == int.MaxValue ? endColumn : endColumn +1;
            endPart.StartLine = endLine;
            endPart.EndColumn = int.MaxValue;
            endPart.EndLine = int.MaxValue;
            
            var changes = new List<AbstractTextChange>();
            // A fragment starting at 1:1 has nothing before it, so it gets only the trailing
            // deletion.
            if(startColumn != 1 || startLine != 1)
                changes.Add(beginningPart);
            changes.Add(endPart);

            return new TextChangeSet(originalFileName, originalFileName, changes);
        }

        public static string ExtractStringFromString(long startColumn, long startLine, long endColumn, long endLine, string originalFileName, string content)
        {
            // Narrows each long to int and delegates to the int overload.
            return ExtractStringFromString((int)startColumn, (int)startLine, (int)endColumn, (int)endLine, originalFileName, content);
        }

        public static string ExtractStringFromString(int startColumn, int startLine, int endColumn, int endLine, string originalFileName, string content)
        {
            var changeSet = CreateChangeSetForFragmentExtraction(startColumn,startLine,endColumn,endLine,originalFileName);
            // The reader is owned and disposed here, after the changes are applied.
            using (var stream = new StringReader(content))
            {
                return ApplyChangesToReader(changeSet, stream);
            }
        }

        private static string ApplyChangesToReader(TextChangeSet changeSet, TextReader inputFileStream)
        {
            string result;
            using (var outputStreamWriter = new StringWriter())
            {
                var textChangesApplier = new TextChangesApplier(changeSet, inputFileStream, outputStreamWriter);
                textChangesApplier.ApplyChanges();
                outputStreamWriter.Close();
                result = outputStreamWriter.ToString();

                // Removes a single trailing carriage return, except when the result is only one
                // character long.
                if (result.Length > 1 && result[result.Length - 1] == '\r')
                {
                    result = result.Remove(result.Length - 1);
                }
            }
            return result;
        }


        /// <summary>
        /// Unlike the string overloads, this keeps any trailing carriage return and leaves the
        /// caller's reader undisposed.
        /// </summary>
        public static string ExtractFragment(TextChangeSet changeSet, TextReader inputFileStream)
        {
            string result;
            using (var outputStreamWriter = new StringWriter())
            {
                var textChangesApplier = new TextChangesApplier(changeSet, inputFileStream, outputStreamWriter);
                textChangesApplier.ApplyChanges();
                outputStreamWriter.Close();
                result = outputStreamWriter.ToString();
            }
            return result;
        }
    }
}
