/*
 * Keeps one options object per transformation name in static dictionaries and persists those
 * objects between runs. InitializeOptions clears both dictionaries and asks each transformation
 * for its options. When a saved options file exists, it copies the stored string values onto the
 * object's writable properties through reflection. GetOptions hands the instances out by name, and
 * AddAdditionalOptions registers extra ones. Save copies every non-null property value back into
 * the persistent store for each name in persistedOptions and writes it, so InitializeOptions has
 * to run first for Save to have anything to write.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Utils;
using System.Reflection;
using System.IO;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.Graphics.Classes
{
    public static class TransformationOptionsProvider
    {
        /// <summary>
        /// Persistent stores keyed by transformation name; only LoadOptionsConfiguration adds to
        /// this map.
        /// </summary>
        private static readonly IDictionary<string, PersistentAggiorningOptions> persistedOptions = new Dictionary<string, PersistentAggiorningOptions>();

        /// <summary>
        /// Options objects keyed by transformation name; GetOptions returns these and Save reads
        /// them.
        /// </summary>
        private static readonly IDictionary<string, ITransformationOptions> instances = new Dictionary<string, ITransformationOptions>();

        public static void InitializeOptions(IList<ITransformation> transformations)
        {
            // Clearing both maps first lets a new transformation list replace the old one without
            // duplicate-key errors from Add.
            instances.Clear();
            persistedOptions.Clear();

            foreach (var transformation in transformations)
            {
                var result = LoadOptionsConfiguration(transformation);

                // A transformation whose CreateOptions returns null gets no entry, so GetOptions
                // returns null for it.
                if (result != null)
                {
                    // if there is any configuration to provide, let's create the instance
                    instances.Add(transformation.Name, result);
                }
            }
        }

        public static void AddAdditionalOptions(string transformationName, ITransformationOptions options)
        {
            // Dictionary.Add throws ArgumentException if the name is already registered, for
            // instance by InitializeOptions.
            instances.Add(transformationName, options);
        }

        public static ITransformationOptions GetOptions(string transformationName)
        {
            // An unknown name yields null rather than an exception; AggiornoTreeNode falls back to
            // CreateArguments in that case.
            ITransformationOptions result = null;
            if (instances.ContainsKey(transformationName))
                result = instances[transformationName];

            return result;
        }
        
        private static ITransformationOptions LoadOptionsConfiguration(ITransformation transformation)
        {
            // A fresh object with the transformation's own defaults; stored values are applied
            // over it below.
            ITransformationOptions options = transformation.CreateOptions();

            if (options != null)
            {
                PersistentAggiorningOptions persistentOptions = null;
                // Reuses the store already created for this name.
                if (persistedOptions.ContainsKey(transformation.Name))
                {
                    persistentOptions = persistedOptions[transformation.Name];
                }
                else
                {
                    persistentOptions = new PersistentAggiorningOptions(transformation.Name);
                    persistedOptions[transformation.Name] = persistentOptions;
                }
             
                // load the options
                if (!persistentOptions.Loaded && File.Exists(persistentOptions.OptionsFilePath))
                {
                    // Stored values are read only when the store is not yet loaded and its file
                    // exists; otherwise the options keep their defaults.
                    persistentOptions.Load();
                    // apply them
                    LoadPropertiesState(persistentOptions, ref options);
                }
            }

            return options;
        }

        private static bool HasSerializedConfiguration(ITransformation transformation)
        {
            bool result = false;
            string transformationName = transformation.Name;
            // The path is the application data folder plus "<name>.<OptionsFileSuffix>".
            string fullPath = Path.Combine(IOUtils.AggiornoApplicationDataFolder,
                                string.Format("{0}.{1}", transformationName, PersistentAggiorningOptions.OptionsFileSuffix));
            result = File.Exists(fullPath);
            return result;
        }

        private static void LoadPropertiesState(PersistentAggiorningOptions transformationOptions, ref ITransformationOptions options)
        {
            // Every public property of the options object is considered; a missing or empty stored
            // value leaves that property at its default.
            var propertyInfos = options.GetType().GetProperties();
            foreach (var propertyInfo in propertyInfos)
            {
                string val = transformationOptions.GetOptionValue(propertyInfo.Name);
                if (string.IsNullOrEmpty(val))
                    continue;
                object convertedValue = null;
                // Enums are parsed by member name, and Enum.Parse throws on a name the enum type
                // does not define.
                if (propertyInfo.PropertyType.IsEnum)
                {
                    convertedValue = Enum.Parse(propertyInfo.PropertyType, val);
                }
                else if (propertyInfo.PropertyType.IsValueType || propertyInfo.PropertyType.IsAssignableFrom(typeof(string)))
                {
                    // Value types and strings go through ConvertValue, which substitutes a
                    // fallback when conversion fails.
                    convertedValue = ConvertValue(val, propertyInfo.PropertyType);
                }
                else if (propertyInfo.PropertyType.IsArray)
                {
                    // Arrays are stored as ';'-separated text, with empty entries dropped. For
                    // example, "1;;2" for an int[] property splits into "1" and "2" and becomes
                    // {1, 2}.
                    var rawValues = val.Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries);
                    var elementType = propertyInfo.PropertyType.HasElementType ? propertyInfo.PropertyType.GetElementType() : null;
                    var convertedValues = Array.CreateInstance(elementType, rawValues.Length);
                    int index = 0;

                    foreach (var rawValue in rawValues)
                    {
                        convertedValues.SetValue(ConvertValue(rawValue, elementType), index);
                        index++;
                    }

                    convertedValue = convertedValues;
                }

                // A property type that matches no branch leaves convertedValue null, so a writable
                // property of that type is set to null.
                if (val != null && val.Length > 0)
                {
                    // Read-only properties are skipped.
                    if (propertyInfo.CanWrite)
                    {
                        propertyInfo.SetValue(options, convertedValue, null);
                    }
                }
            }
        }

        private static object ConvertValue(object value, Type targetType)
        {
            object result = null;
            try
            {
                // Convert.ChangeType on a string parses numbers and dates using the current
                // culture.
                result = System.Convert.ChangeType(value, targetType);
            }
            catch (Exception)
            {
                // On a failed conversion, a fallback is picked by target type; a type not listed
                // here gets null.
                if (targetType.IsAssignableFrom(typeof(int)))
                    result = 0;
                else if (targetType.IsAssignableFrom(typeof(string)))
                    result = string.Empty;
                else if (targetType.IsAssignableFrom(typeof(bool)))
                    result = false;
                else if (targetType.IsAssignableFrom(typeof(double)))
                    result = 0;
            }
            return result;
        }

        private static void SavePropertiesState(PersistentAggiorningOptions transformationOptions, ITransformationOptions options)
        {
            // Loading first means the store holds any values from the file before the current
            // values are set over them.
            EnsurePersistentOptionsAreLoaded(transformationOptions); // ensure that the options has been loaded properly
            var properties = options.GetType().GetProperties();
            foreach (var prop in properties)
            {
                var val = prop.GetValue(options, null);
                // Null properties are skipped, so SetOptionValue is not called for them.
                if (val != null)
                {
                    transformationOptions.SetOptionValue(prop.Name, val);
                }
            }
        }

        private static void EnsurePersistentOptionsAreLoaded(PersistentAggiorningOptions options)
        {
            if (!options.Loaded)
            {
                options.Load();
            }
        }

        public static void Save()
        {
            // Iterates over the names that have a store. instances is indexed directly, so each of
            // these names needs a matching options instance.
            foreach (var transformationName in persistedOptions.Keys)
            {
                PersistentAggiorningOptions options = persistedOptions[transformationName];
                ITransformationOptions instance = instances[transformationName];
                SavePropertiesState(options, instance);
                // Write runs only after all of this store's properties have been set.
                options.Write();
            }
        }
    }
}
