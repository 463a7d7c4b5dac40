/*
 * Captures a snapshot of the DLLs in a directory (full path, creation time text and size) and
 * persists it as XML so it can be compared later. One constructor scans the directory; the
 * parameterless one starts empty and is filled by Deserialize. Deserialize validates the file
 * against an embedded schema before LoadFromXmlDocument reads it. Serialize writes to
 * ConfigurationCacheManager.CacheFilePath, and CompareTo decides equality by directory path,
 * assembly count and each assembly's details. The nested AssemblyData holds one entry, compares
 * itself and loads from an XML node.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Utils
{
    public class ConfigurationData : IComparable
    {
        #region Properties
        public List<AssemblyData> Assemblies
        {
            get { return this.assemblies; }
            set { this.assemblies = value; }
        }

        public string DirectoryPath 
        {
            get { return this.directoryPath; }
            set { this.directoryPath = value; }
        }
        #endregion
        #region Constructors
        public ConfigurationData()
        {
            this.assemblies = new List<AssemblyData>();
        }

        /// <summary>
        /// Scans the directory immediately, so the instance reflects the DLLs present at
        /// construction time; a null or missing directory throws before any scan.
        /// </summary>
        public ConfigurationData(string directoryPath) : this()
        {
            if (directoryPath == null)
            {
                throw new System.ArgumentNullException("directoryPath");
            }
            if (!Directory.Exists(directoryPath))
            {
                throw new ArgumentException(string.Format("Could not find directory {0}. Please provide a valid path.", directoryPath));
            }
            this.directoryPath = directoryPath;
            this.CreateFromDirectory();
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Builds a Directory root in the config namespace with a Path attribute and one Assembly
        /// child per entry, in list order. The Assembly elements are created without a namespace.
        /// </summary>
        public void Serialize()
        {
            //If this file exists, delete it so we start from scratch
            XmlDocument configDocument = new XmlDocument();
            XmlElement root = configDocument.CreateElement("Directory", "http://zenletia.com/aggiorno/config");
            XmlAttribute pathAtt = configDocument.CreateAttribute("Path");
            pathAtt.Value = this.directoryPath;
            root.Attributes.Append(pathAtt);
            configDocument.AppendChild(root);
            foreach (AssemblyData aDetails in this.assemblies)
            {
                XmlElement assembly = configDocument.CreateElement("Assembly");
                XmlAttribute path = configDocument.CreateAttribute("Path");
                path.Value = aDetails.Path;
                assembly.Attributes.Append(path);
                
                XmlAttribute size = configDocument.CreateAttribute("Size");
                size.Value = aDetails.Size.ToString();
                assembly.Attributes.Append(size);

                XmlAttribute creationTime = configDocument.CreateAttribute("CreationTime");
                // CreationTime is already the culture-formatted string taken from the file, so
                // ToString writes it unchanged.
                creationTime.Value = aDetails.CreationTime.ToString();
                assembly.Attributes.Append(creationTime);

                configDocument.DocumentElement.AppendChild(assembly);
            }
            if (File.Exists(ConfigurationCacheManager.CacheFilePath))
            {
                File.Delete(ConfigurationCacheManager.CacheFilePath);
            }
            // Ensures the application data folder exists before Save, which would otherwise fail
            // on a missing directory.
            IOUtils.CreateDirs(false, IOUtils.AggiornoApplicationDataFolder);
            configDocument.Save(ConfigurationCacheManager.CacheFilePath);
        }

        /// <summary>
        /// Reads the file through a validating XmlReader whose schema comes from a manifest
        /// resource of this assembly. Content that breaks the schema makes Load throw, which leaves
        /// this instance unchanged. Entries are appended to the existing list, so calling this on a
        /// non-empty instance adds to what is already there.
        /// </summary>
        public void Deserialize(string path)
        {
            StreamReader sr = new StreamReader(path);
            XmlDocument cacheDocument = new XmlDocument();

            Stream xmlSchemaStream = typeof(ConfigurationData).Assembly.GetManifestResourceStream("Zenletia.Aggiorno.Core.Common.Utils.ConfigurationCache.xsd");

            XmlSchema schema = XmlSchema.Read(xmlSchemaStream, null);
            xmlSchemaStream.Close();

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas.Add(schema);
            XmlReader reader = XmlReader.Create(sr, settings);
            cacheDocument.Load(reader);
            this.LoadFromXmlDocument(cacheDocument);
            sr.Close();
        }

        /// <summary>
        /// Only a root whose local name is Directory is read; any other root leaves the instance
        /// untouched. A missing Path attribute becomes an empty string, and each child node of the
        /// root becomes an AssemblyData, in document order.
        /// </summary>
        private void LoadFromXmlDocument(XmlDocument doc)
        {
            //This file is valid.  Load it, and compare it to directory contents
            if (doc.DocumentElement.LocalName == "Directory")
            {
                //We found the document root.  Load it.
                string path = doc.DocumentElement.Attributes["Path"] == null ? "" : doc.DocumentElement.Attributes["Path"].Value;
                this.directoryPath = path;
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    AssemblyData asmDetails = new AssemblyData();
                    asmDetails.Load(node);
                    this.AddAssembly(asmDetails);
                }
            }
        }
        #endregion
        #region Private Methods
        private void AddAssembly(AssemblyData assembly)
        {
            this.assemblies.Add(assembly);
        }

        /// <summary>
        /// Lists files matching *.Dll in the top level of the directory only. It records each
        /// file's full path, size in bytes and creation time formatted with the current culture, so
        /// a culture change alone alters the text that CompareTo sees.
        /// </summary>
        private void CreateFromDirectory()
        {
            string[] dlls = Directory.GetFiles(this.directoryPath, "*.Dll");
            foreach (string path in dlls)
            {
                FileInfo inf = new FileInfo(path);
                AssemblyData data = new AssemblyData();
                data.Path = inf.FullName;
                data.CreationTime = inf.CreationTime.ToString(CultureInfo.CurrentCulture);
                data.Size = inf.Length;
                this.AddAssembly(data);
            }
        }
        #endregion
        #region IComparable Members
        /// <summary>
        /// Method used to compare this configuration with another one provided as argument
        /// </summary>
        /// <param name="configurationData"></param>
        /// <returns>0 if both configurations are equal, a non-zero value otherwise</returns>
        public int CompareTo(object configurationData)
        {
            if (configurationData == null)
            {
                throw new ArgumentNullException("configurationData");
            }
            ConfigurationData configData = configurationData as ConfigurationData;
            if (configData == null)
            {
                throw new ArgumentException("Object cannot be converted to ConfigurationData");
            }
            int result;
            // Directory paths are compared case-insensitively with the current culture, and the
            // first difference found decides the result.
            result = string.Compare(this.directoryPath, configData.DirectoryPath, true, CultureInfo.CurrentCulture);
            if (result != 0)
            {
                return result;
            }
            result = this.assemblies.Count.CompareTo(configData.Assemblies.Count);
            if (result != 0)
            {
                return result;
            }
            // Counts are equal here, so each assembly of this instance is looked up in the other
            // by case-insensitive path. A missing match returns -1, and a matching entry with
            // different details returns its AssemblyData comparison. Example: both hold two DLLs
            // and one differs only in size, so the result is 1.
            foreach (AssemblyData assembly in this.assemblies)
            {
                AssemblyData matchingAssembly;
                matchingAssembly = configData.Assemblies.Find(delegate(AssemblyData anAssembly) { return string.Compare(anAssembly.Path, assembly.Path, true, CultureInfo.CurrentCulture) == 0; });
                if (matchingAssembly == null)
                {
                    return -1;
                }
                result = assembly.CompareTo(matchingAssembly);
                if (result != 0)
                {
                    return result;
                }
            }
            return 0;
        }
        #endregion
        #region Private Data Members
        /// <summary>
        /// Created empty by every constructor, so it is null only if replaced with null through the
        /// Assemblies setter.
        /// </summary>
        private List<AssemblyData> assemblies;

        private string directoryPath;
        #endregion
        #region AssemblyData Class
        public class AssemblyData : IComparable
        {
            #region Properties
            #region Path
            public string Path
            {
                get { return path; }
                set { path = value; }
            }
            #endregion
            #region CreationTime
            public string CreationTime
            {
                get { return this.creationTime; }
                set { this.creationTime = value; }
            }
            #endregion
            #region Size
            public long Size
            {
                get { return this.size; }
                set { this.size = value; }
            }
            #endregion
            #endregion
            #region IComparable Members
            public int CompareTo(object assemblyDetails)
            {
                if (assemblyDetails == null)
                {
                    throw new ArgumentNullException("assemblyDetails");
                }
                AssemblyData aDetails = assemblyDetails as AssemblyData;
                if (aDetails == null)
                {
                    throw new InvalidCastException(string.Format("Argument assemblyDetails of type {0} cannot be casted to AssemblyDetails", assemblyDetails.GetType().Name));
                }
                
                
                int result;
                // Fields are compared in the order path, creation time, size, and the text
                // comparisons ignore case. Size only tests equality, so any size difference yields
                // 1 whichever value is larger.
                result = string.Compare(this.path, aDetails.Path, true, CultureInfo.CurrentCulture);
                if (result != 0)
                {
                    return result;
                }
                result = string.Compare(this.creationTime, aDetails.CreationTime, true, CultureInfo.CurrentCulture);
                if (result != 0)
                {
                    return result;
                }
                result = (this.size == aDetails.Size) ? 0 : 1;
                return result;
            }
            #endregion

            #region Internal Methods
            /// <summary>
            /// Missing Path or CreationTime attributes become empty strings. Size goes through
            /// int.Parse, so a missing or non-numeric Size throws FormatException, and a value
            /// beyond the int range throws OverflowException.
            /// </summary>
            public void Load(XmlNode node)
            {
                this.Path = ExtractAttributeValue(node, "Path");
                this.CreationTime = ExtractAttributeValue(node, "CreationTime");
                this.Size = int.Parse(ExtractAttributeValue(node, "Size"));
            }
            #endregion
            #region Private Methods
            private static string ExtractAttributeValue(XmlNode node, string name)
            {
                return node.Attributes[name] == null ? "" : node.Attributes[name].Value;
            }
            #endregion
            #region Private Data Members
            #region Path
            private string path;
            #endregion
            #region Post Creation Details

            private string creationTime;

            private long size;
        	
            #endregion
            #endregion
        }
        #endregion
    }
}
