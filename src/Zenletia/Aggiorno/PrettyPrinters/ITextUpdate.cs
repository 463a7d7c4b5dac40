using System.IO;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    /// <summary>
    /// Represents a file that can be modified by different having the change set and original text.
    /// </summary>
    public interface ITextUpdate
    {
        /// <summary>
        /// The changeset containing the changes to be applied.
        /// </summary>
        TextChangeSet ChangeSet { get; }
    /// <summary>
    /// The orginal text to be changed.
    /// </summary>
    TextReader OriginalText { get; }

    }
}
