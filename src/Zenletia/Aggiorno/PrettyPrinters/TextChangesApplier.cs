/*
 * Streams the original text to the output while applying an ordered set of insert, replace and
 * delete changes. Characters are copied up to each change's position, a range is consumed without
 * being written, then any new content is written, and whatever input is left is copied at the end.
 * Line and column counters advance on each read, and a one-character pushback lets the walk step
 * back after reading too far. Positions already passed are not revisited, so changes must arrive
 * in text order.
 */
using Zenletia.Aggiorno.TextChanges;
using System.IO;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public class TextChangesApplier : BaseTextUpdate
    {
        /// <summary>
        /// Lines are 1-based; currentColumn is the column of the last character read, 0 before any
        /// read, and lastLine and lastColumn keep the position before that read for UnRead.
        /// </summary>
        private int currentLine = 1;
        private int lastLine = 1;

        private int currentColumn = 0;
        private int lastColumn = 1;

        /// <summary>
        /// One pushed-back character, or -1 for none.
        /// </summary>
        private int unreadChar = -1;

        /// <summary>
        /// Set once the input returns -1; after that, the skip loops stop reading and changes only
        /// write their content.
        /// </summary>
        private bool done;

        protected TextWriter outputText;

        /// <summary>
        /// A newline raises the line count when the next character is read, not when the newline
        /// itself is read.
        /// </summary>
        private bool lastCharIsNewLine;

        /// <summary>
        /// Equals int.MaxValue, which is outside the char range, so it cannot clash with a real
        /// character from the input.
        /// </summary>
        private const int LFCRCHAR = 2147483647;
        private const char LineFeed = '\n';

        public TextChangesApplier(TextChangeSet changes, TextReader input, TextWriter output)
        {
            this.changeSet = changes;
            this.originalText = input;
            this.outputText = output;
        }

        public void ApplyChanges()
        {
            var inputFilter = new TextReaderFilter(originalText);
            var outputFilter = new TextWriterFilter(outputText);

            // Each callback forwards its change to ApplyChange, whose overload is chosen by the
            // callback's parameter type; the null results are discarded by Iterate.
            var map = new TextChangeSetMap<object>(changeSet,
                                    change =>
                                    {
                                        ApplyChange(change, inputFilter, outputFilter);
                                        return null;
                                    },
                                    change =>
                                    {
                                        ApplyChange(change, inputFilter, outputFilter);
                                        return null;
                                    },
                                    change =>
                                    {
                                        ApplyChange(change, inputFilter, outputFilter);
                                        return null;
                                    });

            map.Iterate();

            WriteRemainingContent(inputFilter, outputFilter);
        }

        private void WriteRemainingContent(TextReaderFilter input, TextWriterFilter output)
        {
            // A character pushed back by the last skip has not been written yet.
            if (unreadChar != -1)
            {
                output.Write(unreadChar);
            }

            int c;

            while ((c = input.Read()) != -1)
            {
                output.Write(c);
            }
        }

        /// <summary>
        /// Copying stops at the start position, and the end skip writes nothing, so the whole span
        /// from the start through the end column is removed.
        /// </summary>
        private void ApplyChange(AbstractRangeChange deleteChange, TextReaderFilter input, TextWriterFilter output)
        {
            SkipToPosition(deleteChange, input, output);
            IgnoreRange(deleteChange, input);
        }

        private void ApplyChange(ReplaceChange replaceChange, TextReaderFilter input, TextWriterFilter output)
        {
            SkipToPosition(replaceChange, input, output);
            IgnoreRange(replaceChange, input);
            output.Write(replaceChange.Content);
        }

        private void ApplyChange(InsertChange insertChange, TextReaderFilter input, TextWriterFilter output)
        {
            SkipToPosition(insertChange, input, output);
            output.Write(insertChange.Content);
        }

        private void SkipToPosition(AbstractRangeChange rangeChange, TextReaderFilter reader, TextWriterFilter output)
        {
            SkipToPosition(rangeChange.StartLine.Value, rangeChange.StartColumn.Value, reader, output);
        }        
        
        private void SkipToPosition(AbstractPointChange insertChange, TextReaderFilter reader, TextWriterFilter output)
        {
            SkipToInsertPosition(insertChange.Line.Value, insertChange.Column.Value, reader, output);
        }

        private void IgnoreRange(AbstractRangeChange rangeChange, TextReaderFilter input)
        {
            SkipToPosition(rangeChange.EndLine.Value, rangeChange.EndColumn.Value, input, null);
        }

        /// <summary>
        /// An insert position points before the character at col: an insert at (1, 3) copies
        /// columns 1 and 2 and leaves column 3 for after the content, and col 1 puts the content
        /// before the line's first character.
        /// </summary>
        private void SkipToInsertPosition(int line, int col, TextReaderFilter reader, TextWriterFilter output)
        {
            //Already in the proper position or past?
            if (!done)
            {
                if (currentLine > line || (currentLine == line && currentColumn >= col - 1))
                {
                    return;
                }
            }

            int prevChar = -1;

            // Copies whole lines up to the target; the character that moves the count onto the
            // target line is read but not written.
            while (currentLine < line && !done)
            {
                prevChar = ReadChar(reader);
                if (currentLine < line && !done)
                {
                    WriteChar(output, prevChar);
                }
            }

            // That first character of the target line is pushed back, so the column walk starts
            // from it.
            if (!done && prevChar != -1)
                UnRead(prevChar);


            SkipToInsertColumnPosition(line, col, reader, output);
        }

        private void SkipToInsertColumnPosition(int line, int col, TextReaderFilter reader, TextWriterFilter output)
        {
            if (!done)
            {
                int c = ReadChar(reader);

                while (currentLine == line && currentColumn < col - 1 && !done)
                {
                    WriteChar(output, c);
                    c = ReadChar(reader);
                }

                // Column col - 1 was just read and belongs before the insert, so it is written;
                // otherwise, as with col 1 or a line that ended early, the character is pushed
                // back.
                if (currentLine == line && currentColumn == col - 1 && col > 1 && !done)
                {
                    WriteChar(output, c);
                }
                else if (!done)
                {
                    UnRead(c);
                }
            }
        }

        /// <summary>
        /// Unlike the insert walk, this consumes the character at col without writing it. For a
        /// range start it drops that first character, and for the range end, with a null writer, it
        /// drops everything through the end column. A delete of (3, 5)-(3, 8) copies columns 1 to 4
        /// and removes columns 5 to 8.
        /// </summary>
        private void SkipToPosition(int line, int col, TextReaderFilter reader, TextWriterFilter output)
        {
            //Already in the proper position or past?
            if (!done)
                if (currentLine > line || (currentLine == line && currentColumn >= col))
                {
                    return;
                }

            int prevChar = -1;

            while (currentLine < line && !done)
            {
                prevChar = ReadChar(reader);

                if (currentLine < line && !done)
                {
                    WriteChar(output, prevChar);
                }
            }

            if (!done && prevChar != -1)
                UnRead(prevChar);

            if (!done)
            {
                int c = ReadChar(reader);

                while (currentLine == line && currentColumn < col && !done)
                {
                    WriteChar(output, c);
                    c = ReadChar(reader);
                }

                // The line ended before col was reached, so the character from the next line is
                // pushed back to be copied later.
                if (currentLine != line)
                {
                    UnRead(c);
                }
            }


        }

        private static void WriteChar(TextWriterFilter output, int c)
        {
            // A null writer discards output, which is how IgnoreRange skips a span.
            if (output != null)
                output.Write(c);
        }

        private int ReadChar(TextReaderFilter reader)
        {
            return unreadChar != -1 ? ReadUnreadChar() : ReadCharFromStream(reader);
        }

        private int ReadUnreadChar()
        {
            int result = unreadChar;
            unreadChar = -1;
            UpdateLineColumnInfo(result);
            return result;
        }

        class TextReaderFilter
        {
            private readonly TextReader reader;
            /// <summary>
            /// Holds characters peeked while pairing \r with \n; each Read pushes back at most one.
            /// </summary>
            private readonly int[] cache = new int[2];
            private int position = -1;

            public TextReaderFilter(TextReader reader)
            {
                this.reader = reader;
            }

            private int ReadFromReader()
            {
                int result;

                if (position > -1)
                    result = cache[position--];
                else
                    result = reader.Read();
                return result;
            }

            private void UnRead(int c)
            {
                cache[++position] = c;
            }

            public int Read()
            {
                int c = ReadFromReader();

                // Both \r\n and a lone \r become LFCRCHAR, so each counts as one line break and is
                // written back as \r\n.
                if (c != -1 && c == '\r')
                {
                    int next = ReadFromReader();
                    if (next != '\n')
                    {
                        UnRead(next);
                    }
                    c = LFCRCHAR; // transform in something rare enough
                }

                return c;
            }
        }

        class TextWriterFilter
        {
            private readonly TextWriter writer;

            public TextWriterFilter(TextWriter writer)
            {
                this.writer = writer;
            }

            public void Write(int theChar)
            {
                if (theChar != LFCRCHAR)
                {
                    writer.Write((char)theChar);
                    return;
                }

                writer.Write("\r\n");
            }

            public void Write(string content)
            {
                writer.Write(content);
            }
        }

        private int ReadCharFromStream(TextReaderFilter reader)
        {
            int theChar = reader.Read();
            unreadChar = -1;

            if (theChar != -1)
            {
                UpdateLineColumnInfo(theChar);
            }
            else
            {
                done = true;
            }

            return theChar;
        }

        private void UpdateLineColumnInfo(int theChar)
        {
            // First character after a line break: move to the next line at column 1, saving the
            // old position.
            if (lastCharIsNewLine)
            {
                lastLine = currentLine++;

                lastColumn = currentColumn;
                currentColumn = 1;
            }
            else
            {
                lastColumn = currentColumn++;
            }

            lastCharIsNewLine = theChar == LineFeed || theChar == LFCRCHAR;
        }

        private void UnRead(int theChar)
        {
            // Only one read can be undone. If the line has advanced since lastLine, the newline
            // flag is set again so that the replayed character moves to the next line once more.
            if (lastLine < currentLine)
                lastCharIsNewLine = true;

            currentLine = lastLine;
            currentColumn = lastColumn;
            unreadChar = theChar;
        }
    }
}
