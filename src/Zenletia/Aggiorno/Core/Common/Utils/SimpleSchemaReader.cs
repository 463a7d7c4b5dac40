/*
 * Reads an XML schema from a stream and turns any reported schema problem into an
 * XmlSchemaException with a fixed message, so the event's own details are not passed on.
 */
using System.Xml.Schema;
using System.IO;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
    public static class SimpleSchemaReader
    {

        public static XmlSchema SimpleSchemaRead(Stream stream)
        {

            return XmlSchema.Read(stream, new ValidationEventHandler(ValidationEventHandler));

        }

        private static void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            throw new XmlSchemaException("Error when loading XML schema");
        }

    }
}
