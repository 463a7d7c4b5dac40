/*
 * Keeps the state of one transformation of a parsed site and round-trips it through XML: a symbol
 * table, free-form named arguments, a file-name-to-path map, the selected element chain and CSS
 * rule set resources. The public constructor creates the symbol table, both hash tables and the
 * CSS list. DeserializeFromReader instead uses the private constructor and fills each part only
 * when its element appears under the root. GetNextSymbolName both picks a name and registers it in
 * the symbol table, so later calls skip it. SerializeToWriter and the loaders share the element
 * names TransformationContext, Arguments/Argument, Files/File, SelectedElement/Parent and
 * CssContexts/RuleSetResource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using Zenletia.Aggiorno.CSS;
using Zenletia.Aggiorno.Core.Common.CodeContext;

namespace Zenletia.Aggiorno.Core.Common.GlobalState
{
    /// <summary>
    /// Represents the general information referencing the certain aspect of the site being parsed
    /// </summary>
    public class Context : IContext
    {

        private string name;
        private SymbolTable symbTable;
        private IContext parent;
        private Hashtable genAttributes;
        /// <summary>
        /// These three fields remember the previous GetNextSymbolName call, so that a repeated root
        /// and category continues counting instead of restarting at 1.
        /// </summary>
        private string lastSymbNameRoot;
        private int lastSymbNameSeq;
        private SymbolCategory lastSymbCategory;
        private string solutionPath;
        private Hashtable filePaths;
        /// <summary>
        /// Backs both SelectedDocumentNode and SelectedElementNode; the two properties share this
        /// field and differ only in setter visibility.
        /// </summary>
        private IASPElement selectedDocumentNode;
        private List<IRulesetResource> cssContexts;


        public IASPElement SelectedDocumentNode
        {
            get { return selectedDocumentNode; }
            set { selectedDocumentNode = value; }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public SymbolTable SymbTable
        {
            get
            {
                return symbTable;
            }
            set
            {
                symbTable = value;
            }
        }

        public IContext Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        public Hashtable GenAttributes
        {
            get
            {
                return genAttributes;
            }
            set
            {
                genAttributes = value;
            }
        }

        /// <summary>
        /// The Hashtable indexer returns null for an unknown name. On a Context read without an
        /// Arguments element the table itself is null, so this call throws.
        /// </summary>
        public object GetAttribute(string name)
        {
            return genAttributes[name];
        }

        public void SetAttribute(string name, object value)
        {
            genAttributes[name] = value;
        }

        public SymbolTable GetSymbolTable()
        {
            return symbTable;
        }

        public string SolutionPath
        {
            get
            {
                return solutionPath;
            }
            set
            {
                solutionPath = value;
            }
        }

        public Hashtable FilePaths
        {
            get
            {
                return filePaths;
            }
            set
            {
                filePaths = value;
            }
        }

        /// <summary>
        /// Returns null for a name that was never set; a stored value that is not a string makes
        /// the cast throw.
        /// </summary>
        public string GetCompleteFilePath(string fileName)
        {
            return (string)filePaths[fileName];
        }

        public void SetCompleteFilePath(string fileName, string filePath)
        {
            filePaths[fileName] = filePath;
        }

        /// <summary>
        /// Leaves every field null; DeserializeFromReader fills each part as its XML element is
        /// read.
        /// </summary>
        private Context()
        {
        }

        public Context(string contextName, IContext contextParent)
        {
            this.name = contextName;
            this.parent = contextParent;
            this.symbTable = new SymbolTable();
            // The deserialisation path never calls Init; it loads a fresh SymbolTable from XML
            // instead.
            this.symbTable.Init();
            this.genAttributes = new Hashtable();
            this.filePaths = new Hashtable();
            this.cssContexts = new List<IRulesetResource>();
        }

        /// <summary>
        /// Provides a strategy to generate a unique name identifier
        /// </summary>
        /// <param name="nameRoot">The root name</param>
        /// <param name="category">The category of symbol being generated</param>
        /// <returns>A unique name identifier</returns>
        public string GetNextSymbolName(string nameRoot, string category)
        {
            // Only the exact, case-sensitive strings ClassId and ElementId are accepted; anything
            // else throws.
            switch (category)
            {
                case "ClassId":
                    return GetNextSymbolName(nameRoot, SymbolCategory.ClassId);
                case "ElementId":
                    return GetNextSymbolName(nameRoot, SymbolCategory.ElementId);
                default:
                    throw new Exception("Invalid symbol category");
            }
        }

        public string GetNextSymbolName(string nameRoot, SymbolCategory category)
        {
            // Lower-casing makes Header and header share one sequence.
            nameRoot = nameRoot.ToLower();
            // Same root and category as the last call continues from the previous number,
            // otherwise counting restarts at 1. Example in ElementId: nav, nav, menu, nav give
            // nav0001, nav0002, menu0001, and then nav restarts at 1 but the scan below skips the
            // registered 1 and 2, giving nav0003.
            if (nameRoot == lastSymbNameRoot && category == lastSymbCategory)
                lastSymbNameSeq++;
            else
            {
                lastSymbNameRoot = nameRoot;
                lastSymbCategory = category;
                lastSymbNameSeq = 1;
            }
            // Skips numbers already in the table for this category. {1:d4} pads to at least four
            // digits, so 7 gives nav0007 and 12345 gives nav12345.
            while (symbTable.Get(string.Format("{0}{1:d4}", lastSymbNameRoot,
                lastSymbNameSeq), category) != null)
            {
                lastSymbNameSeq++;
            } 
            string nextSymbName = string.Format("{0}{1:d4}", lastSymbNameRoot,
                lastSymbNameSeq);
            // Registering the name with type Unknown makes the scan above treat it as taken on
            // later calls, even after the sequence restarts.
            symbTable.Put(nextSymbName, category, new SymbolType("Unknown"));
            return nextSymbName;
        }


        public IASPElement SelectedElementNode
        {
            get
            {
                return this.selectedDocumentNode;
            }
            internal set
            {
                this.selectedDocumentNode = value;
            }
        }

        public List<IRulesetResource> CssContexts
        {
            get
            {
                return this.cssContexts;
            }
            internal set
            {
                this.cssContexts = value;
            }
        }

        /// <summary>
        /// Values of arguments and files are written with ToString, so after DeserializeFromReader
        /// every argument value comes back as a string. Both the XmlWriter and the caller's writer
        /// are closed at the end, so the writer cannot be reused.
        /// </summary>
        public static void SerializeToWriter(TextWriter writer, IContext element)
        {
            var xmlWriter = XmlWriter.Create(writer);
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("TransformationContext");
            xmlWriter.WriteAttributeString("name", element.Name);
            xmlWriter.WriteAttributeString("solution", element.SolutionPath);
            element.SymbTable.Save(xmlWriter);
            xmlWriter.WriteStartElement("Arguments");
            foreach (DictionaryEntry et in element.GenAttributes)
            {
                xmlWriter.WriteStartElement("Argument");
                xmlWriter.WriteAttributeString("name", et.Key.ToString());
                xmlWriter.WriteAttributeString("value", et.Value.ToString());
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("Files");
            foreach (DictionaryEntry et in element.FilePaths)
            {
                xmlWriter.WriteStartElement("File");
                xmlWriter.WriteAttributeString("name", et.Key.ToString());
                xmlWriter.WriteAttributeString("value", et.Value.ToString());
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
            // When these parts are null their elements are omitted, and DeserializeFromReader then
            // leaves them null.
            if (element.SelectedDocumentNode != null)
            {
                SaveSelectedElement(element.SelectedElementNode, xmlWriter);
            }
            if (element.CssContexts != null)
            {
                SaveCssContexts(element.CssContexts, xmlWriter);
            }
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Close();
            writer.Close();
        }

       

        /// <summary>
        /// Each resource becomes a RuleSetResource element with its location kind name and resource
        /// name. Its rule sets are written as child elements by Ruleset.WriteTo, which
        /// LoadCssContexts reads back through Ruleset.ReadFrom.
        /// </summary>
        private static void SaveCssContexts(List<IRulesetResource> list, XmlWriter writer)
        {
            writer.WriteStartElement("CssContexts");
            foreach (var rs in list)
            {
                writer.WriteStartElement("RuleSetResource");
                writer.WriteAttributeString("locationKind", rs.Location.ToString());
                writer.WriteAttributeString("cssResource", rs.CssResource);
                foreach (Ruleset item in rs.Rulesets)
                {
                    item.WriteTo(writer);
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Walks from the selected element up through Parent links and writes one Parent element
        /// per level, innermost first. The tagName attribute plus each stored attribute lets
        /// BasicASPElement.Load restore both tag and map.
        /// </summary>
        private static void SaveSelectedElement(IASPElement selectedElement, XmlWriter writer)
        {
            writer.WriteStartElement("SelectedElement");
            for (IASPElement p = selectedElement; p != null; p = p.Parent)
            {
                writer.WriteStartElement("Parent");
                writer.WriteAttributeString("tagName", p.TagName);
                if (p.Attributes != null)
                {
                    foreach (var item in p.Attributes)
                    {
                        writer.WriteAttributeString(item.Key, item.Value);
                    }
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// A missing cssResource becomes an empty string. locationKind is required, and any value
        /// other than InPage or Imported falls back to InPage.
        /// </summary>
        private static List<IRulesetResource> LoadCssContexts(XmlNode n)
        {
            List<IRulesetResource> result = new List<IRulesetResource>();
            foreach (XmlNode domNode in n.ChildNodes)
            {
                string resourceName = string.Empty;
                if (domNode.Attributes["cssResource"] != null)
                {
                    resourceName = domNode.Attributes["cssResource"].Value;
                }
                LocationKind locat = LocationKind.InPage;
                switch (domNode.Attributes["locationKind"].Value)
                {
                    case "InPage":
                        locat = LocationKind.InPage;
                        break;
                    case "Imported" :
                        locat = LocationKind.Imported;
                        break;
                }
                List <Ruleset> rulesetList = new List<Ruleset>();
                foreach (XmlNode item in domNode.ChildNodes)
                {
                    // Only element children are rule sets; whitespace and comment nodes are
                    // skipped.
                    if (item is XmlElement) 
                        rulesetList.Add((Ruleset)Ruleset.ReadFrom((XmlElement)item));
                }
                result.Add(new BasicRulesetResource(locat,rulesetList, resourceName));
            }
            return result;
        }
        /// <summary>
        /// Rebuilds the chain that SaveSelectedElement wrote. The first child is the selected
        /// element and each following child becomes the parent of the one before, so children A, B,
        /// C give A with parent B with parent C. An empty SelectedElement yields null.
        /// </summary>
        private static IASPElement LoadSelectedElement(XmlNode xmlNode)
        {
            IASPElement result = null;
            BasicASPElement lastNode = null;
            foreach (XmlNode item in xmlNode.ChildNodes)
            {
                if (result == null)
                {
                    BasicASPElement treeNode = BasicASPElement.Load(item);
                    result = treeNode;
                    lastNode = treeNode;
                }
                else
                {
                    BasicASPElement treeNode = BasicASPElement.Load(item);
                    lastNode.Parent = treeNode;
                    lastNode = treeNode;
                }
            }
            return result;
        }

        /// <summary>
        /// The root must carry name and solution attributes. Child elements are matched by local
        /// name, and unrecognised ones are ignored. Parts whose element is absent stay null; for
        /// example, GetAttribute and SetAttribute throw if there was no Arguments element.
        /// </summary>
        public static Context DeserializeFromReader(TextReader contextStream)
        {
           
            XmlDocument doc = new XmlDocument();
            using (XmlReader reader = XmlReader.Create(contextStream))
                doc.Load(reader);
            Context result = new Context();
            XmlElement root = doc.DocumentElement;
            result.Name = root.Attributes["name"].Value;
            result.SolutionPath = root.Attributes["solution"].Value;
            foreach (XmlNode n in root.ChildNodes)
            {
                switch (n.LocalName)
                {
                    case "SymbolTable":
                        SymbolTable table = new SymbolTable();
                        table.Load(n);
                        result.symbTable = table;
                        break;
                    case "SelectedElement" :
                        result.SelectedElementNode = LoadSelectedElement(n);
                        break;
                    case "Arguments":
                        LoadArguments(result, n);
                        break;
                    case "Files":
                        LoadFiles(result, n);
                        break;
                    case "CssContexts":
                        // These registrations run before LoadCssContexts, so whatever they
                        // register is in place when Ruleset.ReadFrom parses the rule sets. They
                        // run only when a CssContexts element is present.
                        CSS.ReadCodeReg.RegisterElements();
                        XHtml.ReadCodeReg.RegisterElements();
                        Decorations.ReadCodeReg.RegisterElements();
                        result.CssContexts = LoadCssContexts(n);
                        break;
                }                
            }
            
            return result;
        }        

        /// <summary>
        /// Builds a fresh table that replaces GenAttributes. Children other than Argument are
        /// ignored, and Hashtable.Add throws if two arguments share a name.
        /// </summary>
        private static void LoadArguments(Context result, XmlNode n)
        {
            Hashtable table = new Hashtable();
            foreach (XmlNode item in n.ChildNodes)
            {
                string itemName = item.LocalName;
                switch (itemName)
                { 
                    case "Argument":
                        table.Add(item.Attributes["name"].Value, item.Attributes["value"].Value);
                        break;
                }
            }
            result.GenAttributes = table;
        }

        /// <summary>
        /// Same pattern for File entries: a repeated file name throws, and the new table replaces
        /// FilePaths.
        /// </summary>
        private static void LoadFiles(Context result, XmlNode n)
        {
            Hashtable table = new Hashtable();
            foreach (XmlNode item in n.ChildNodes)
            {
                string itemName = item.LocalName;
                switch (itemName)
                {
                    case "File":
                        table.Add(item.Attributes["name"].Value, item.Attributes["value"].Value);
                        break;
                }
            }
            result.FilePaths = table;
        }
    }
}
