/*
 * Describes one registered transformation: its id, name and description, where its adapter
 * configuration is found, whether it offers smell detection, and factories for its arguments,
 * options and explanation. The object that carries out the transformation comes from Workflow.
 */
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Services.Interaction.UI;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    public interface ITransformation
    {
        IAdaptersConfiguration AdaptersConfiguration { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        string AdapterConfigFileLocation { get; set; }
        bool HasSmellDetection { get; }
        ISmellDetection SmellDetection { get; }

        System.IO.Stream GetConfigurationFileStream();

        string Id { get; set; }

        bool HasArguments { get; }
        /// <summary>
        /// ITransformationArgs has a property with the same name and meaning, answered there by the
        /// argument set itself.
        /// </summary>
        bool HasSingleRequiredArgument { get; }
        ITransformationArgs CreateArguments();

        /// <summary>
        /// Instancia del objeto que ejecuta la transformación.
        /// Podría ser un objeto desde 3ra Parte, por ej. Katalyst 
        /// </summary>
        IAggiornoTransformation Workflow { get; }

        bool IsSmell { get; }

        ITransformationOptions CreateOptions();
        ITransformationExplain CreateExplain();
    }
}
