/*
 * Applies a parameter edit, given the changed control and its old and new values.
 */
namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface IParameterChangeApplier
    {
        void ApplyChange(IParameterControl changedControl, string oldValue, string newValue);
    }
}
