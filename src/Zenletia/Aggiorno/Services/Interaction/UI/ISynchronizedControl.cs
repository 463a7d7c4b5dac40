/*
 * Exposes an IParameterChangeApplier; NotifyChange takes the same arguments as that applier's
 * ApplyChange.
 */
namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface ISynchronizedControl
    {
        IParameterChangeApplier ChangeApplier{ get;}
        void NotifyChange(IParameterControl parameterControl, string oldValue, string newValue);
    }
}
