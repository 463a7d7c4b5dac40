/*
 * Dialog that exposes parameters and takes its parameters control through a setter.
 */
namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface IParametersDialog:IAggiornoParameters
    {
        IParametersControl ParametersControl { set; }
    }
}
