using System.Xml;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationSmells
{
    /// <summary>
    /// Implementation style of the base code function class.
    /// </summary>
    public abstract class AbstractSmellDetectionFunction
    {
        /// <summary>
        /// Method to allow for selection of the elements that will effectively have
        /// a smell associated to them that could turn out in a CodeTransformation.
        /// </summary>
        /// <param name="selection">Element about which this function is analysing if it fits in the
        /// function specified in the subclasses.</param>
        /// <returns>A true if the element are the information that match the requirements
        /// in the function, otherwise false.</returns>
        public abstract bool apply(XmlNode selection);

        /// <summary>
        /// Each function supplies the detector that analyses the elements it selects.
        /// </summary>
        internal abstract ISmellDetector CreateDetector();
    }
}
