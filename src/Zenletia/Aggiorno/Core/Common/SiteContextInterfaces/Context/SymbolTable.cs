/*
 * Maps a symbol name plus category to a SymbolType in a Hashtable, and writes or reads that map as
 * XML. The constructor leaves the table null, so Init, Load or the Table setter must supply one
 * before Get, Put or Save. Save writes one Key element per entry with keyValue and type
 * attributes, and Load reads those children back into a new table.
 */
using System;
using System.Collections;
using System.Xml;


namespace Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context
{
    [Serializable()]
    public class SymbolTable
    {
        Hashtable table;
        public SymbolTable()
        {
        }

        public void Init()
        {
            table = new Hashtable();
        }

        public Hashtable Table
        {
            get { return table; }
            set { table = value; }
        }

        public SymbolType Get(string symbolName, SymbolCategory category)
        {
            // The key is the name followed by the category's general-format name, e.g. "main" with
            // ElementId gives "mainElementId". Aliases share a value and so the same key, and a
            // missing key returns null.
            return (SymbolType)this.table[symbolName + category.ToString("G")];
        }

        public void Put(string symbolName, SymbolCategory category, SymbolType type)
        {
            // Overwrites any entry already stored under the same combined key.
            this.table[symbolName + category.ToString("G")] = type;
        }

        public void Save(XmlWriter writer)
        {
            writer.WriteStartElement("SymbolTable");
            foreach (System.Collections.DictionaryEntry entry in table)
            {
                writer.WriteStartElement("Key");
                writer.WriteAttributeString("keyValue", entry.Key.ToString());
                SymbolType type = (SymbolType)entry.Value;
                type.Save(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        public void Load(XmlNode n)
        {
            this.table = new Hashtable();
            // Each child must carry keyValue and type attributes, as written by Save.
            foreach (XmlNode loop in n.ChildNodes)
            {
                table[loop.Attributes["keyValue"].Value] = SymbolType.Load(loop);
            }
        }
    }

    [Serializable()]
    public class SymbolType
    {
        public string typeId;
        public SymbolType(string type)
        {
            this.typeId = type;
        }

        public string TypeId
        {
            get { return typeId; }
            set { typeId = value; }
        }


        public void Save(XmlWriter writer)
        {
            writer.WriteAttributeString("type", typeId);
        }

        public static SymbolType Load(XmlNode n)
        {
            return new SymbolType(n.Attributes["type"].Value);
        }

    }
}
