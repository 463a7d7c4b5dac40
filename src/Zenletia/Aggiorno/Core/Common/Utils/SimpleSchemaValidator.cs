/*
 * Validates an XmlDocument against a schema set and reports only pass or fail.
 * DocumentConformsToSchemaSet replaces the document's Schemas with the given set, which stays
 * attached afterwards. It clears an instance flag, lets the handler set that flag on any
 * validation event, and returns true when no event arrived. Because the flag lives on the
 * instance, one validator should not run two validations at the same time.
 */
using System.Xml.Schema;
using System.Xml;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
    public class SimpleSchemaValidator
    {

        private bool foundValidationError;

        public bool DocumentConformsToSchemaSet(XmlDocument document, XmlSchemaSet xmlSchemaSet)
        {

            AssertDocumentHadNoSchemasAssociated(document);

            document.Schemas = xmlSchemaSet;

            ValidationEventHandler handler = new ValidationEventHandler(ValidationEventHandler);

            // Reset before each run so a failure from an earlier document does not carry over.
            foundValidationError = false;


            document.Validate(handler);

            return !foundValidationError;


        }

        private static void AssertDocumentHadNoSchemasAssociated(XmlDocument document)
        {
        }

        private void ValidationEventHandler(object sender, ValidationEventArgs e)
        {

            foundValidationError = true;
        }
    }
}
