/*
 * Pairs a text change set with a reader over the text it applies to, exposing both read-only;
 * subclasses fill the protected fields.
 */
namespace Zenletia.Aggiorno.PrettyPrinters
{
	using System.IO;
	using Zenletia.Aggiorno.TextChanges;

	public class BaseTextUpdate : ITextUpdate
    {
        protected TextChangeSet changeSet;
        protected TextReader originalText;

        public TextChangeSet ChangeSet
        {
            get { return changeSet; }
        }

        public TextReader OriginalText
        {
            get { return originalText; }
        }
    }
}
