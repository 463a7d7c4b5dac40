/*
 * Converts the public properties of a derived options class into string dictionaries and loads
 * them back, using reflection and attributes. Properties marked AggiornoNonOptionProperty are
 * skipped in both directions. The rest are keyed by their AggiornoArgumentName or, lacking one, by
 * their property name. CreateDummyParameters and MapDummyToDefault number placeholder keys in the
 * same property order, so one maps names to placeholders and the other maps placeholders to
 * current values. LoadFromDictionary parses strings back into bool, string, Color or enum values
 * and sets them.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using System.Reflection;
using System.ComponentModel;
using System.Drawing.Design;
using Zenletia.Aggiorno.Core.Common.Utils;
using System.Drawing;
using System.Collections;
using System.Runtime.InteropServices;


namespace Zenletia.Aggiorno.Core.Common.Transformation
{
    [ComVisible(true)]
    public abstract class BaseTransformationArgs : ITransformationArgs
    {
        private enum DictionaryOptions
        {
            DefaultValues ,
            DummyValues,
            MapDummyToDefault,
            MapDefaultToDummy
        }

        #region ITransformationOptions Members

        /// <summary>
        /// This function creates a dictionary with all the options, and merges the default values obtained by reflection
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDictionary(DictionaryOptions dictionaryOptions)
        {
            // Keys are argument names except in the placeholder-to-value mapping. If two
            // properties share a name, the later one's entry is kept.
            Dictionary<string, string> configDictionary = new Dictionary<string, string>();

            int i = 0;
            foreach (var p in this.GetType().GetProperties(
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy))
            {
                // This scan includes inherited public properties, so a derived class exports its
                // base class's options too.
                var attributeResult = AttributeUtilities.LocateAttributeOfType(typeof(AggiornoNonOptionPropertyAttribute), p.GetCustomAttributes(false));
                if (!attributeResult.Found)
                {
                    string name = GetPropertyName(p);
                    string value = GetPropertyStringValue(p);

                    // The counter grows only for option properties, so placeholders run 0, 1, 2 in
                    // enumeration order. For example, if showExplain comes first, the dummy
                    // dictionary maps showExplain to @@AIS_Dummy_0_@@ and the mapping dictionary
                    // maps @@AIS_Dummy_0_@@ to True. The pairing holds only while GetProperties
                    // returns the same order on each call.
                    string dummyKey = string.Format("@@AIS_Dummy_{0}_@@", i++);

                    switch (dictionaryOptions)
                    {
                        case DictionaryOptions.DefaultValues: configDictionary[name] = value;
                            break;
                        case DictionaryOptions.DummyValues: configDictionary[name] = dummyKey;
                            break;
                        case DictionaryOptions.MapDummyToDefault: configDictionary[dummyKey] = value;
                            break;
                    }

                }
            }

            return configDictionary;
        }

        /// <summary>
        /// Maps each argument name to the property's current value as text.
        /// </summary>
        public Dictionary<string, string> CreateDefaultParameters()
        {
            return CreateDictionary(DictionaryOptions.DefaultValues);
        }

        public Dictionary<string, string> CreateDummyParameters()
        {
            return CreateDictionary(DictionaryOptions.DummyValues);
        }

        public Dictionary<string, string> MapDummyToDefault()
        {
            return CreateDictionary(DictionaryOptions.MapDummyToDefault);
        }



        #endregion

        #region Private functions

        private string GetPropertyStringValue(PropertyInfo p)
        {
            if (p.PropertyType == typeof(Color))
            {
                Color value = (Color)p.GetValue(this, new object[0]);
                // Colors become (R,G,B) with alpha dropped; for example, pure red gives (255,0,0).
                // LoadFromDictionary reads this back with alpha 255.
                return String.Format("({0},{1},{2})", value.R, value.G, value.B);
            }
            else
            {
                object value = p.GetValue(this, new object[0]);

                // A null value becomes an empty string. Other values use ToString, so a bool gives
                // True or False.
                return value != null ? value.ToString() : string.Empty;
            }
        }

        private string GetPropertyName(PropertyInfo p)
        {
            // An AggiornoArgumentName attribute overrides the CLR property name as the dictionary
            // key.
            var nameAttribute = AttributeUtilities.LocateAttributeOfType(typeof(AggiornoArgumentNameAttribute), p.GetCustomAttributes(false));

            if (nameAttribute.Found)
            {
                return ((AggiornoArgumentNameAttribute)nameAttribute.Element).Name;
            }
            else
            {
                return p.Name;
            }
        }


        [Browsable(false), AggiornoNonOptionProperty]
        public bool HasSingleRequiredArgument
        {
            get
            {
                PropertyInfo property = LocateRequireArgumentProperty();

                return property != null;
            }
        }

        /// <summary>
        /// The non-option marking keeps the dictionary scans from reading this getter, which throws
        /// InvalidOperationException when no property carries AggiornoRequiredArgument.
        /// </summary>
        [Browsable(false), AggiornoNonOptionProperty]
        public PropertyInfo SingleRequiredArgument
        {
            get
            {
                PropertyInfo property = LocateRequireArgumentProperty();

                if (property == null)
                {
                    throw new InvalidOperationException("Required argument doesn't exist");
                }

                return property;
            }
        }

        private PropertyInfo LocateRequireArgumentProperty()
        {
            // Array.Find returns the first property with the attribute, or null. When several
            // qualify, as ShowExplain and Categories do in CommonOptions, only the first in
            // reflection order is returned.
            return Array.Find<PropertyInfo>(
               this.GetType().GetProperties(),
               delegate(PropertyInfo p)
               {

                   return AttributeUtilities.LocateAttributeOfType(typeof(AggiornoRequiredArgumentAttribute), p.GetCustomAttributes(false)).Found;
               }
           );
        }

        #endregion

        #region ITransformationArgs Members

        public void LoadFromDictionary(Dictionary<string, string> propertiesDictionary)
        {
            // The dictionary is copied into a Hashtable, so both overloads share one loading path.
            this.LoadFromDictionary(new Hashtable(propertiesDictionary));
        }

        public void LoadFromDictionary(Hashtable propertiesDictionary)
        {
            // DeclaredOnly limits loading to properties declared on the runtime type itself.
            // Inherited option properties keep their current values.
            foreach (var p in this.GetType().GetProperties(
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly ))
            {
                if (AttributeUtilities.LocateAttributeOfType(typeof(AggiornoNonOptionPropertyAttribute), p.GetCustomAttributes(false)).Found)
                {
                    continue;
                }

                string name = GetPropertyName(p);

                // Every declared option property must have an entry, or loading stops with an
                // exception partway, leaving earlier properties already set.
                if (propertiesDictionary.ContainsKey(name))
                {
                    object value = null;
                    // Only Boolean, String, Color and enum types load; the switch is on the short
                    // type name. bool.Parse and Enum.Parse throw on text they cannot read, and enum
                    // names are case-sensitive here.
                    switch (p.PropertyType.Name)
                    {
                        case "Boolean": value = bool.Parse((string)propertiesDictionary[name]);
                            break;
                        case "Color":
                            // Text such as (255,0,0) is trimmed of parentheses and split on
                            // commas. Fewer than three parts throw IndexOutOfRangeException, and
                            // int.Parse throws on non-numeric parts.
                            string[] rgb = ((string)propertiesDictionary[name]).Trim('(', ')').Split(',');
                            value = Color.FromArgb(int.Parse(rgb[0]), int.Parse(rgb[1]), int.Parse(rgb[2]));
                            break;
                        case "String": value = propertiesDictionary[name];
                            break;
                        default:
                            // Enum text goes through Enum.Parse, which accepts the member names
                            // that the export's ToString wrote.
                            if (typeof(Enum).IsAssignableFrom(p.PropertyType))
                            {
                                value = Enum.Parse(p.PropertyType, (string)propertiesDictionary[name]);
                            }
                            else
                            {
                                throw new InvalidOperationException("Property type not supported for loading");
                            }
                            break;
                    }

                    // Properties are set one at a time as the loop goes, with an empty index array
                    // for a non-indexed property.
                    p.SetValue(this, value, new object[0]);
                }
                else
                {
                    throw new InvalidOperationException(
                        string.Format("Property {0} doesn't exist in input data", name)
                        );
                }
            }
        }

        #endregion
    }
}
