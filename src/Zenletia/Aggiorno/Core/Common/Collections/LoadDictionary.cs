/*
 * Parses a text stream of lines like "key:v1,v2" into a dictionary that maps each key to the set
 * of its comma-separated values. LoadFromStream reads line by line and hands each line to
 * ProcessLine, which splits it at colons and builds the value set through GetAttributes.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zenletia.Aggiorno.Core.Common.Collections
{
	public static class LoadDictionary
	{
		public static IDictionary<string, ISet<string>> LoadFromStream(Stream input)
		{
			IDictionary<string, ISet<string>> result = new Dictionary<string, ISet<string>>();
			StreamReader sr = new StreamReader(input);
			string currentLine;
			while ((currentLine = sr.ReadLine()) != null)
			{
				ProcessLine(currentLine, result);
			}
			// Closing the reader also closes the caller's stream, so the stream cannot be reused
			// after this call.
			sr.Close();
			return result;
		}


		private static void ProcessLine(string line, IDictionary<string, ISet<string>> result)
		{
			// Only the first two colon-separated parts are used, so "a:x,y:z" maps "a" to {x, y}.
			// A line with no colon, including an empty line, throws IndexOutOfRangeException at
			// parts[1]. A repeated key replaces the earlier set.
			string[] parts = line.Split(':');
			result[parts[0]] = GetAttributes(parts[1]);
		}

		private static ISet<string> GetAttributes(string rawValues)
		{
			ISet<string> result = new HashSet<string>();
			// Values are not trimmed, so "a:x, y" stores "x" and " y".
			result.AddRange(rawValues.Split(','));
			return result;
		}

	}
}
