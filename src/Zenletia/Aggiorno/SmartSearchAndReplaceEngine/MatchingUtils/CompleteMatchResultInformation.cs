/*
 * Pairs the bindings of a finished match with a document content string; both are fixed at
 * construction and exposed read-only.
 */
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
    public class CompleteMatchResultInformation
    {
        private IBindingSet bindings;
        private string completeDocumentContent;

        public string CompleteDocumentContent
        {
            get
            {
                return completeDocumentContent;
            }
        }

        public IBindingSet Bindings
        {
            get
            {
                return bindings;
            }
        }

        /// <summary>
        /// Neither argument is checked, so a null value is returned as is by its getter.
        /// </summary>
        public CompleteMatchResultInformation(IBindingSet bindings, string completeDocumentContent)
        {
            this.bindings = bindings;
            this.completeDocumentContent = completeDocumentContent;
        }
    }
}
