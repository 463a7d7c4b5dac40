using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
    /// <summary>
    /// Static class with utilities to deal with the ast elements.
    /// Supports the serialization and everything else needed in AST.
    /// </summary>
    /// <remarks>
    /// ASTUtils provades useful functions for manipulating or working with ast objects.
    /// </remarks>
    public static class AstUtils
    {
        /// <summary>
        /// Writes an AbstractSyntaxNode object into a string: useful for saving
        /// those objects in persistent storages.
        /// </summary>
        /// <param name="doc">The abstract syntax node the will be saved as a string</param>
        /// <returns>
        /// A string representing the XML of an AbstractSyntaxNode
        /// </returns>
        public static String WriteAstElementToString(AbstractSyntaxNode doc)
        {
            // Serializes an AST node to XML text, used to keep nodes in the memory storage. The
            // writer is closed before reading the text so all output is flushed. A null node
            // throws.
            StringWriter sw = new StringWriter(CultureInfo.CurrentCulture);
            XmlWriter w = XmlWriter.Create(sw);
            doc.WriteTo(w);
            w.Close();
            sw.Close();
            return sw.ToString();
        }

    }
}
