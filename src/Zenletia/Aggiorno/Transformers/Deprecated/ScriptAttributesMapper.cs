using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.Transformers.Deprecated
{
    /// <summary>
    /// This mapper takes the "language" attribute of the script html tag
    /// and makes it "type" with the corresponding mapping of the known
    /// script languages.
    /// </summary>
    public class ScriptAttributesMapper : IAttributeMapper
    {
        //Last name queried to the map, ussed as cache for all the Map methods calls
        private string lastNameQueried;
        //Last value queried to the map, ussed as cache for all the Map methods calls
        private string lastValueQueried;
        //Last map computed
        private Pair<string, string> lastMap;
        //Known script languages and their type values
        private Dictionary<string, string> validScriptTypeValues;

        public ScriptAttributesMapper()
        {
            //Populate the Dictionary for known value mappings
            this.validScriptTypeValues = new Dictionary<string, string>();
            this.validScriptTypeValues["ecmascript"] = "text/ecmascript";
            this.validScriptTypeValues["javascript"] = "text/javascript";
            this.validScriptTypeValues["vbscript"] = "text/vbscript";
            this.validScriptTypeValues["jscript"] = "text/jscript";
        }

        /// <summary>
        /// Removes the text prefix if exits, with the backslash
        /// from the value of the language attribute of the script tag
        /// </summary>
        /// <param name="value">The actual value of the attribute</param>
        /// <returns>The value without prefix</returns>
        private string RemoveTextPrefix(string value)
        {
            // Only the exact lowercase prefix with a backslash is stripped; a forward slash value
            // such as text/javascript keeps its prefix, misses the dictionary and gets no mapping.
            const string prefix = @"text\";
            if (value.StartsWith(prefix))
            {
                return value.Substring(prefix.Length);
            }
            return value;
        }

        private bool HasTextPrefix(string value)
        {
            const string prefix = @"text\";
            return value.StartsWith(prefix);
        }

        /// <summary>
        /// Gets the info about if the attribute that is passed has map or not in this mapper
        /// </summary>
        /// <param name="value">The attribute value</param>
        /// <returns>If the attribute has a map or not</returns>
        public bool HasMap(string name, string value)
        {
            // Every call refreshes the cache shared with Map, including calls that fail, so the
            // cache always describes the most recent query.
            this.lastNameQueried = name;
            this.lastValueQueried = value;

            // The lookup ignores case: JavaScript and text\JavaScript both map to text/javascript.
            var actualValue = this.RemoveTextPrefix(value).ToLower();

            if (!this.validScriptTypeValues.ContainsKey(actualValue))
            {
                this.lastMap = null;
            }
            else
            {
                this.lastMap = new Pair<string, string>("type", this.validScriptTypeValues[actualValue]);
            }
            // The attribute name must be language, compared case-insensitively; lastMap may still
            // be set for another name while this returns false.
            return string.Compare(name, "language", true) == 0 && this.lastMap != null;
        }
        
        /// <summary>
        /// Obtains the new key-value pair mapped of the passed attribute.
        /// </summary>
        /// <param name="value">Attribute value</param>
        /// <returns>Tuple with new key and the new value or null.</returns>
        public Pair<string, string> Map(string name, string value)
        {
            // Returns the cached result for a repeat of the last query, so after HasMap has been
            // called with a name other than language, Map with that same name returns a pair even
            // though HasMap returned false.
            if (name == this.lastNameQueried && value == this.lastValueQueried)
            {
                return this.lastMap;
            }
            if (this.HasMap(name, value)) {
                return this.lastMap;
            }
            return null;
        }

        /// <summary>
        /// Sees if the names is different but the value is still valid for a transformation
        /// </summary>
        /// <param name="name">Name of the attribute</param>
        /// <param name="value">Value of the attribute</param>
        /// <returns>If the value of an unchanged name is valid for mapping</returns>
        public bool ValidValue(string name, string value)
        {
            // Accepts only values carrying the text\ prefix, and the name must still be language
            // for this to return true.
            return this.HasTextPrefix(value) && this.HasMap(name, value);
        }

        /// <summary>
        /// List of names that have meaning in this mapper
        /// </summary>
        public IList<string> SourceAttributeNames
        {
            get
            {
                return new List<string> {"language"};
            }
        }
    }
}
