/*
 * Extends a text update with an operation that applies its change set.
 */
namespace Zenletia.Aggiorno.PrettyPrinters
{
    public interface ITextChangeApplier : ITextUpdate
    {
        void ApplyChanges();
    }
}
