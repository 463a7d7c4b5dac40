/*
 * Orders two text changes, returning a negative, zero or positive result.
 */
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    internal interface ITextChangeComparer
    {
        int Compare(AbstractTextChange first, AbstractTextChange second);
    }
}
