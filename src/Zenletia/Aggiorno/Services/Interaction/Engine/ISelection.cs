using System.Collections.Generic;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    /// <summary>
    /// Class definition for Selection
    /// </summary>
    public interface ISelection
    {
        /// <summary>
        /// The selected range, together with the parameters that apply to it.
        /// </summary>
        IRangeType TheRange { get; }

        IList<IParameter> ParametersList { get; }
    }
}
