/*
 * Parameter dictionary plus Validate, which returns whether the values pass.
 */
using System;

namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface IParametersControl:IAggiornoParameters
    {
        Boolean Validate();
    }
}
