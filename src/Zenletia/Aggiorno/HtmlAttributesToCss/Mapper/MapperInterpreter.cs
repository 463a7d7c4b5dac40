/*
 * Converts one HTML attribute's value on a given tag into CSS by running an ordered list of maps
 * built from a mappings XML element. The constructor reads the htmlAttribute name and creates one
 * MapInterpreter per child element through MapFactory. CanMap evaluates the maps, stores the
 * deciding result with its tag and value, and gathers their warnings. MapToCss reuses that stored
 * result, so calling CanMap and then MapToCss with the same arguments evaluates the maps once. The
 * cache and warnings are instance state replaced by each new evaluation.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper
{
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Holds all maps for one HTML attribute and tries them in file order until one succeeds;
    /// caches only the last tag and value pair.
    /// </summary>
    internal class MapperInterpreter
    {
        /// <summary>
        /// Order follows the child elements, which decides which map gets the first chance to
        /// succeed.
        /// </summary>
        private readonly List<MapInterpreter> maps;

        public MapperInterpreter(XmlNode mappings, IDictionary<string, ICssAttributeValueFormatter> formatters, IDictionary<string, IAttributeMapConstraint> constraints)
        {
            this.maps = InitializeMaps(mappings, formatters, constraints);
            // A missing htmlAttribute attribute makes the indexer yield null and throws here.
            this.htmlAttribute = mappings.Attributes["htmlAttribute"].Value;
        }

        private static List<MapInterpreter> InitializeMaps(XmlNode mappings, IDictionary<string, ICssAttributeValueFormatter> formatters, IDictionary<string, IAttributeMapConstraint> constraints)
        {
            List<MapInterpreter> result = new List<MapInterpreter>();
            // Takes every child element regardless of its name; MapFactory decides what each one
            // becomes.
            foreach (XmlNode node in mappings.SelectNodes("*"))
            {
                result.Add(MapFactory.CreateMap(node, formatters, constraints));
            }
            return result;
        }

        public string HtmlAttribute
        {
            get { return htmlAttribute; }
        }

        public MapResult MapToCss(string tagName, string attributeValue)
        {
            // Caching means a repeated call with the same tag and value skips evaluation, and
            // state is not thread-safe.
            if (!IsResultCached(tagName, attributeValue))
            {
                CanMap(tagName, attributeValue);
            }

            // The stored result is returned even when it failed, so callers check Succeeded
            // themselves.
            return cachedResult.LastResult;
            
        }

        public bool CanMap(string tagName, string attributeValue)
        {
            bool result = false;
            // A cache hit returns the stored flag without touching warnings, which still hold that
            // earlier evaluation's set.
            if (IsResultCached(tagName, attributeValue))
            {
                result = cachedResult.LastResult.Succeeded;
            }
            else
            {
                int i = 0;
                // Warnings collect from every map tried, including failed ones before the success.
                warnings.Clear();
                while (!result && i < maps.Count)
                {
                    MapResult tmpResult = maps[i].Map(tagName, attributeValue);
                    ++i;
                    result = tmpResult.Succeeded;
                    // Overwritten each pass, so the cache holds the first successful result, or
                    // the last failure if none succeeded.
                    cachedResult = new CachedResult(tagName, attributeValue, tmpResult);
                    if (tmpResult.HasWarnings)
                    {
                        foreach (KeyValuePair<string, string[]> kv in tmpResult.Warnings)
                        {
                            // Indexer assignment lets a later map's warning replace an earlier one
                            // with the same key.
                            warnings[kv.Key] = kv.Value;
                        }
                    }
                }
            }

            return result;
        }

        private bool IsResultCached(string tagName, string attributeValue)
        {
            return cachedResult != null && cachedResult.IsLastResult(tagName, attributeValue);
        }

        public bool HasWarnings
        {
            get
            {
                // Both conditions must hold: no evaluation means no warnings, even though the
                // dictionary exists.
                return cachedResult!= null && warnings.Count > 0;
            }
        }

        public IDictionary<string, string[]> Warnings
        {
            get
            {
                // The live field is handed out, so a later evaluation with different arguments
                // clears what the caller holds.
                if (!HasWarnings)
                {
                    return null;
                }
                // Returns the accumulated set checked above.
                return warnings;
            }
        }

        private readonly IDictionary<string, string[]> warnings = new Dictionary<string, string[]>();
        private CachedResult cachedResult;
        private readonly string htmlAttribute;

        /// <summary>
        /// Remembers only the most recent tag and value; any other pair triggers a fresh evaluation
        /// that replaces it.
        /// </summary>
        private class CachedResult
        {
            private readonly string tagName;
            private readonly string attributeValue;

            public CachedResult(string tagName, string attributeValue, MapResult result)
            {
                this.tagName = tagName;
                this.attributeValue = attributeValue;
                this.lastResult = result;
            }

            public MapResult LastResult
            {
                get { return lastResult; }
            }

            public bool IsLastResult(string tag, string value)
            {
                // Uses ordinal, case-sensitive string equality, so tags differing only in case
                // miss the cache; two null values match.
                return tagName == tag && attributeValue == value;
            }

            private readonly MapResult lastResult = NullMapResult.Null;
        }

    }
}
