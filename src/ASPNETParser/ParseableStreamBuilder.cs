using System.IO;
using System.Text;

namespace ASPNETParser
{
    public static class ParseableStreamBuilder
    {
        
        /// <summary>
        /// Used when no encoding is given.
        /// </summary>
        private static readonly Encoding FallBackEncoding = Encoding.UTF8;  //default encoding
        
        /// <summary>
        /// Builds a stream that can be consumed by a parser from a given string
        /// </summary>
        /// <param name="input">String to transform into stream</param>
        /// <param name="fileEncoding">Encoding of the stream</param>
        /// <returns>A MemoryStream that can be consumed by a parser, must be closed after usage.</returns>
        public static Stream BuildStreamFromString(string input, Encoding fileEncoding)
        {
            // The whole string is encoded into memory at once. A null input or null encoding
            // throws.
            return new MemoryStream(fileEncoding.GetBytes(input));
        }

        /// <summary>
        /// Builds a stream that can be consumed by a parser from a given string. Fallback encoding is UTF8
        /// </summary>
        /// <param name="input">String to transform into stream</param>
        /// <returns>A MemoryStream that can be consumed by a parser, must be closed after usage.</returns>
        public static Stream BuildStreamFromString(string input)
        {
            return BuildStreamFromString(input, FallBackEncoding);
        }

        /// <summary>
        /// Builds a stream that can be consumed by a parser from a given string. The encoding is built from a code page 
        /// number.
        /// </summary>
        /// <param name="input">String to transform into stream</param>
        /// <param name="codePage">Code page number used to specify an encoding (i.e 1252)</param>
        /// <returns>A MemoryStream that can be consumed by a parser, must be closed after usage.</returns>
        public static Stream BuildStreamFromString(string input, int codePage)
        {
            // Encoding.GetEncoding throws for a code page number that is not supported.
            return BuildStreamFromString(input, Encoding.GetEncoding(codePage));
        }
    }
}
