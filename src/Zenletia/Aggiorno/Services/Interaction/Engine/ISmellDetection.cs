using System.Xml;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    /// <summary>
    /// Describes smell detection for the listed file extensions and creates detectors.
    /// </summary>
    public interface ISmellDetection
    {
        string[] Extensions { get; }

        /// <summary>
        /// Crea un detector de Smells
        /// </summary>
        ISmellDetector CreateDetector();

        /// <summary>
        /// Loads the detection settings from XML configuration.
        /// </summary>
        void Load(XmlNode n);
    }
}
