/*
 * Keeps string option values in a dictionary in memory and stores them as an XML file of option
 * elements with name and value attributes. Load replaces the dictionary from the file and marks
 * the object loaded. Write rebuilds the whole file from the dictionary, and nothing reaches disk
 * until Write is called. Typed properties store their values as text through SetOptionValue and
 * parse them back on each read, so an entry that is missing or empty reads as false or 0. The two
 * constructors differ only in the file name under the application data folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Services.Interaction;

namespace Zenletia.UI.Graphics.Classes
{
    /// <summary>
    /// The options of one transformation, kept between runs in the file
    /// &lt;application data&gt;\Aggiorno\&lt;transformation name&gt;.&lt;OptionsFileSuffix&gt;
    /// as name/value pairs; the add-in's own options in
    /// &lt;application data&gt;\Aggiorno\&lt;Constants.OptionsFileName&gt;.
    /// </summary>
    public class PersistentAggiorningOptions : IAggiornoPersistentOptions
    {
        public const string OptionsFileSuffix = "opt.xml";

        private const string RootElementName = "options";
        private const string OptionElementName = "option";
        private const string NameAttributeName = "name";
        private const string ValueAttributeName = "value";

        private readonly string optionsFileName;
        /// <summary>
        /// Keyed by option name, so setting a name that is already present overwrites its value
        /// rather than adding a second entry.
        /// </summary>
        private readonly IDictionary<string, string> values = new Dictionary<string, string>();
        /// <summary>
        /// Set only by Load, and set even when no file exists; Write and the setters leave it
        /// unchanged.
        /// </summary>
        private bool loaded;

        public PersistentAggiorningOptions(string transformationName)
        {
            // For example, a transformation named Rename gives "Rename.opt.xml".
            this.optionsFileName = string.Format("{0}.{1}", transformationName, OptionsFileSuffix);
        }

        /// <summary>
        /// The add-in's own options.
        /// </summary>
        public PersistentAggiorningOptions()
        {
            this.optionsFileName = Constants.OptionsFileName;
        }

        public string OptionsFilePath
        {
            get
            {
                // Computed again on each access, so Load and Write always use the same folder as
                // IOUtils reports at that moment.
                return Path.Combine(IOUtils.AggiornoApplicationDataFolder, optionsFileName);
            }
        }

        public bool Loaded
        {
            get { return loaded; }
        }

        #region IAggiornoPersistentOptions Members

        /// <summary>
        /// Reads the saved values; a missing file leaves the options empty.
        /// </summary>
        public void Load()
        {
            // Cleared first so that values set before Load, but absent from the file, do not
            // survive the load.
            values.Clear();
            if (File.Exists(OptionsFilePath))
            {
                XmlDocument document = new XmlDocument();
                document.Load(OptionsFilePath);
                // The relative path "option" matches only direct child elements of the root; other
                // children are ignored. When a name repeats, the last element wins. A missing
                // attribute reads as an empty string.
                foreach (XmlElement option in document.DocumentElement.SelectNodes(OptionElementName))
                {
                    values[option.GetAttribute(NameAttributeName)] = option.GetAttribute(ValueAttributeName);
                }
            }
            // Also set when the file is missing, which leaves the options empty.
            loaded = true;
        }

        public void Write()
        {
            // The folder is created first, because XmlDocument.Save does not create missing
            // directories.
            IOUtils.CreateDirs(false, IOUtils.AggiornoApplicationDataFolder);
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement(RootElementName);
            document.AppendChild(root);
            foreach (KeyValuePair<string, string> pair in values)
            {
                XmlElement option = document.CreateElement(OptionElementName);
                option.SetAttribute(NameAttributeName, pair.Key);
                option.SetAttribute(ValueAttributeName, pair.Value);
                root.AppendChild(option);
            }
            // Overwrites the whole file, so options that are no longer in the dictionary disappear
            // from disk.
            document.Save(OptionsFilePath);
        }

        /// <summary>
        /// Returns null when the option was never set.
        /// </summary>
        public string GetOptionValue(string optionName)
        {
            string result;
            // TryGetValue leaves result null when the name is absent, which gives the null
            // described above.
            values.TryGetValue(optionName, out result);
            return result;
        }

        public void SetOptionValue(string optionName, string optionValue)
        {
            values[optionName] = optionValue;
        }

        /// <summary>
        /// Arrays are kept as their items separated by ';', as TransformationOptionsProvider reads them back.
        /// </summary>
        public void SetOptionValue(string optionName, Object optionValue)
        {
            // An array such as new[] { 1, 2, 3 } is stored as "1;2;3".
            if (optionValue is Array)
            {
                List<string> items = new List<string>();
                foreach (object item in (IEnumerable)optionValue)
                {
                    items.Add(Convert.ToString(item));
                }
                SetOptionValue(optionName, string.Join(";", items.ToArray()));
            }
            else
            {
                // Convert.ToString turns a bool into "True" or "False", which Convert.ToBoolean
                // reads back, and turns null into an empty string, which the typed getters read as
                // false or 0.
                SetOptionValue(optionName, Convert.ToString(optionValue));
            }
        }

        #endregion

        #region IAggiornoOptions Members

        /// <summary>
        /// Each value goes through the setters into the dictionary only; call Write to keep it.
        /// </summary>
        public void CopyFrom(IAggiornoOptions options)
        {
            CssExternal = options.CssExternal;
            CssExternalFile = options.CssExternalFile;
            CssInLine = options.CssInLine;
            TextMarkerBckGrnd = options.TextMarkerBckGrnd;
            SelectedTextBackColor = options.SelectedTextBackColor;
            SelectedTextForeColor = options.SelectedTextForeColor;
        }

        public bool CssExternal
        {
            get { return GetBoolean("CssExternal"); }
            // The bool argument selects the object overload, so the stored text is "True" or
            // "False".
            set { SetOptionValue("CssExternal", value); }
        }

        public string CssExternalFile
        {
            get { return GetOptionValue("CssExternalFile"); }
            set { SetOptionValue("CssExternalFile", value); }
        }

        public bool CssInLine
        {
            get { return GetBoolean("CssInLine"); }
            set { SetOptionValue("CssInLine", value); }
        }

        public int TextMarkerBckGrnd
        {
            get { return GetInt32("TextMarkerBckGrnd"); }
            // Stored as decimal text; for example, 255 becomes "255".
            set { SetOptionValue("TextMarkerBckGrnd", value); }
        }

        public int SelectedTextBackColor
        {
            get { return GetInt32("SelectedTextBackColor"); }
            set { SetOptionValue("SelectedTextBackColor", value); }
        }

        public int SelectedTextForeColor
        {
            get { return GetInt32("SelectedTextForeColor"); }
            set { SetOptionValue("SelectedTextForeColor", value); }
        }

        #endregion

        private bool GetBoolean(string optionName)
        {
            string value = GetOptionValue(optionName);
            // A missing or empty value reads as false. Any other text that is not "True" or
            // "False" (in any case) throws a FormatException.
            return !string.IsNullOrEmpty(value) && Convert.ToBoolean(value);
        }

        private int GetInt32(string optionName)
        {
            string value = GetOptionValue(optionName);
            // A missing or empty value reads as 0. Non-numeric text throws a FormatException, and
            // a number outside the int range throws an OverflowException.
            return string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value);
        }
    }
}
