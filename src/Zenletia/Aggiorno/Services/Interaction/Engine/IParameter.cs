using System.Xml.Serialization;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    /// <summary>
    /// a parameter domain validator
    /// </summary>
    public interface IParameter
    {
        /// <summary>
        /// A named parameter value attached to a selection.
        /// </summary>
        string Name { get; }
        string Value { get; }
    }
}
