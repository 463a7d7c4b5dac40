/*
 * Escapes characters into HTML-style character references, using a table read from an embedded
 * resource of "code name" lines. ContainsSpecialCharacterAt is the single test every public method
 * uses. A character counts when the table has it, except that an ampersand already opening a named
 * or numeric reference is left alone, so text that is already escaped is not escaped twice.
 * ReplaceSpecialCharacters writes the table's named reference, ReplaceSpecialCharacterWithNumbers
 * writes a decimal one, and ContainsSpecialCharacter only reports whether either would change
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;


namespace Zenletia.Aggiorno.Core.Common.Utils
{
    public class EntityIdentificationHelper
    {


        /// <summary>
        /// Maps a UTF-16 code unit, stored as an int, to its reference text; char indexes convert
        /// to int implicitly in lookups.
        /// </summary>
        private Dictionary<int, string> entities;

        public EntityIdentificationHelper()
        {
            // A missing resource gives a null stream, and the StreamReader constructor then throws
            // ArgumentNullException.
            Stream fileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Zenletia.Aggiorno.Core.Common.Utils.entities.txt");

            entities = new Dictionary<int,string>();

            StreamReader reader = new StreamReader(fileStream);
            
	         string nextLine;
            while((nextLine = reader.ReadLine()) != null){

                // Each line must be "<decimal code> <name>", split on single spaces. A line
                // without a space throws IndexOutOfRangeException, a non-numeric code throws
                // FormatException, and a repeated code keeps the last name.
                string[] line = nextLine.Split(' ');

                int key = int.Parse(line[0]);

                entities[key] = line[1];

            }


            fileStream.Close();
           
        }


        public bool ContainsSpecialCharacter(string inputString)
        {
            // Empty input returns false; the scan stops at the first hit.
            bool result = false; 
            for (int i = 0; i < inputString.Length; i++) 
            {
                 if (ContainsSpecialCharacterAt(inputString, i))
                {
                     result = true;
                     break;
                 }
                    
            }

            return result;

        }

        public string ReplaceSpecialCharacters(string inputString)
        {

            StringBuilder output = new StringBuilder(inputString.Length);

            for (int i = 0; i < inputString.Length; i++)
            {

                if (ContainsSpecialCharacterAt(inputString, i))
                {

                    // "a<b" becomes "a" + entities['<'] + "b" when '<' is in the table; "&amp;" is
                    // copied unchanged because its ampersand already opens a reference.
                    output.Append(entities[inputString[i]]);
                }
                else
                {
                    output.Append(inputString[i]);
                }

            }

            return output.ToString();
        }


        private bool ContainsSpecialCharacterAt(string inputString, int i)
        {
            // For '&', the text after the ampersand is checked for a known name and the text at it
            // for a numeric form. So "&copy;" or "&#169" is left alone, while a bare "& " is
            // escaped when '&' is in the table.
            return entities.ContainsKey(inputString[i]) &&
                (inputString[i] != '&'
                || (!SubstringStartsWithEntityName(inputString, i + 1)
                    && !SubstringSTartsWithNumericEntity(inputString, i)));
        }

        /// <summary>
        /// Only a lowercase 'x' marks the hex form, so "&amp;#X41;" is not recognized and its
        /// ampersand is escaped.
        /// </summary>
        private  bool SubstringSTartsWithNumericEntity(string inputString, int i)
        {
            // Accepts "&#" plus a digit, with no check for a semicolon, or "&#x" plus at least one
            // hex digit and then ';'. "&#x41;" passes; "&#x;" fails.
            return inputString.Length > i + 2
				&& inputString[i + 1] == '#'
                && (Char.IsDigit(inputString[i + 2])
                || (inputString[i + 2] == 'x' 
				&& inputString.Length > i + 3
					&& HexDigitsEndingWithSemicolon(inputString, i + 3)));
        }

		/// <summary>
		/// Scans forward over hex digits from initialPosition and returns true only when at least
		/// one digit is followed directly by ';'. For "1F;" the loop stops at ';' after two digits
		/// and gives true; for "zz;" it stops at once and gives false.
		/// </summary>
		private static bool HexDigitsEndingWithSemicolon(string inputString, int initialPosition)
		{
			bool retVal = false;
			int length = inputString.Length;
			int i = initialPosition;
			for (; i < length && Uri.IsHexDigit(inputString[i]); i++)
			{ }
			if (i < length && i > initialPosition && inputString[i] == ';')
				retVal = true;
			return retVal;
		}

		/// <summary>
		/// Unlike ReplaceSpecialCharacters, the output here uses only which codes the table holds,
		/// not the names stored for them.
		/// </summary>
		public string ReplaceSpecialCharacterWithNumbers(string inputString)
		{
			StringBuilder output = new StringBuilder(inputString.Length);
			for (int i = 0; i < inputString.Length; i++)
			{
				if (ContainsSpecialCharacterAt(inputString, i))
				{
					// Writes the decimal UTF-16 code unit, so '<' becomes "&#60;" when it is in
					// the map.
					output.Append(string.Format("&#{0};", (int)inputString[i]));
				}
				else
					output.Append(inputString[i]);
			}
			return output.ToString();
		}

		private bool SubstringStartsWithEntityName(string data, int startIndex)
		{
			bool retVal = false;
			// Two '#' right after the ampersand count as the start of a reference without
			// consulting the table.
			if (data.Length > startIndex && data[startIndex] == '#' &&
				data.Length > startIndex + 1 && data[startIndex + 1] == '#')
			{
				retVal = true;
			}
			else
			{
				foreach (string entityName in entities.Values)
				{	// entityName includes the leading ampersand and the trailing semicolon.
					// The match keeps case and the name must end there, followed by ";" or by a
					// character that cannot continue a name, so "&amp" counts as starting "&amp;"
					// while "&AMP" or "&ampx" does not.
					int nameEnd = startIndex + entityName.Length - 2;
					if (String.Compare(data, startIndex, entityName, 1,
						entityName.Length - 2, false) == 0
						&& (data.Length == nameEnd || !Char.IsLetterOrDigit(data[nameEnd])))
					{
						retVal = true;
						break;
					}
				}
			}
			return retVal;
		}

    }
}
