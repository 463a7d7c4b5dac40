using System;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.PrettyPrinters;

namespace Zenletia.Aggiorno.Adapters
{
    [Serializable]
    public class CSSPrettyPrinterAdapter : Zenletia.Aggiorno.PrettyPrinters.BaseFileSystemExporterAdapter
    {
        private bool useOriginalName;

        public CSSPrettyPrinterAdapter()
        {
            BaseOutputPath = "/Output";
        }

        public void setUseOriginalName(string useOriginalName)
        {
            // Only the exact lowercase string "true" enables the flag; "True", "yes" or null leave
            // it false.
            this.useOriginalName = useOriginalName == "true";
        }

        /// <summary>
        /// Prints the parsed stylesheet stored under elementName as CSS text into the output
        /// folder, under the item's name, or under the name the stylesheet was parsed from (the
        /// css element's filename attribute) when useOriginalName is set.
        /// </summary>
        public override void Execute(ExecutionState executionState, string elementName)
        {
            XmlDocument doc = ReadInputDocument(executionState.Storage, elementName);
            string outputName = elementName.ItemName();
            if (useOriginalName && doc.DocumentElement.Attributes["filename"] != null)
            {
                outputName = doc.DocumentElement.Attributes["filename"].Value.ItemName();
            }
            MemoryStorageUtils.CreateContentItemWithPath(MemoryStorageUtils.PathCombine(BaseOutputPath, outputName), CSSPrettyPrinter.PrettyPrintToString(doc.OuterXml), executionState.Storage);
        }
    }
}
