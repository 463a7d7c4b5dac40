/*
 * Explanation example for a transformation: the source and output text, the parameters used in
 * them, and a factory for matching arguments.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface ITransformationExplain
    {
        string Source { get; set; }
        string Output { get; set; }

        IList<ITransformationExplainParameter> Parameters { get; set; }

        ITransformationArgs CreateArguments();
    }
}
