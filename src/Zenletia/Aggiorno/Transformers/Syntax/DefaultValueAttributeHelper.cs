/*
 * Supplies the value to write for an attribute that appears without one, taken from a fixed table
 * where every entry except border repeats the attribute name, and border maps to 1.
 */
using System;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
    public class DefaultValueAttributeHelper
    {

        public Dictionary<string, string> attributeDefaultValues;

        public DefaultValueAttributeHelper()
        {
            attributeDefaultValues = new Dictionary<string, string>();
            attributeDefaultValues.Add("nowrap", "nowrap");
            attributeDefaultValues.Add("border", "1");
            attributeDefaultValues.Add("checked", "checked");
            attributeDefaultValues.Add("noshade", "noshade");
            attributeDefaultValues.Add("nohref", "nohref");
            attributeDefaultValues.Add("disabled", "disabled");
            attributeDefaultValues.Add("selected", "selected");
            attributeDefaultValues.Add("readonly", "readonly");
        }

        public String GetDefaultValue(String key)
        {
            // Lowercasing matches the lowercase keys, so NOWRAP yields nowrap. An unknown name
            // yields an empty string rather than an error.
            key = key.ToLower();
            if (HasDefaultValue(key))
            {
                return attributeDefaultValues[key];
            }
            return String.Empty;
        }

        public bool HasDefaultValue(String key)
        {
            // This lookup does not lowercase, so when it is called directly it only finds
            // lowercase names.
            return attributeDefaultValues.ContainsKey(key);
        }
    }
}
