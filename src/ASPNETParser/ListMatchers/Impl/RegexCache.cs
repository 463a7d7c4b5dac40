/*
 * Fixed-size cache of case-insensitive Regex objects keyed by pattern. It evicts in insertion
 * order through a ring of keys, and a cache hit does not refresh a pattern's slot.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ASPNETParser.ListMatchers.Impl
{
    internal class RegexCache
	{
        private readonly string[] keys;
        private readonly Dictionary<string, Regex> cache = new Dictionary<string, Regex>();
        private int currentIndex = -1;

		public RegexCache(int maxRegexCount)
		{
            keys = new string[maxRegexCount];
		}

		public Regex GetRegex(string pattern)
		{
			if (cache.ContainsKey(pattern))
				return cache[pattern];
			return AddToCache(pattern);
		}

		Regex AddToCache(string pattern)
		{
			// With a capacity of 25, the 26th new pattern reuses slot 0 and evicts the first one.
			// A capacity of zero would make this modulo throw.
			currentIndex = (currentIndex + 1) % keys.Length;
			if (keys[currentIndex] != null && cache.ContainsKey(keys[currentIndex]))
				cache.Remove(keys[currentIndex]);
			keys[currentIndex] = pattern;

			var regex = new System.Text.RegularExpressions.Regex(pattern, RegexOptions.IgnoreCase);
			cache.Add(pattern, regex);
			return regex;
		}
	}
}
