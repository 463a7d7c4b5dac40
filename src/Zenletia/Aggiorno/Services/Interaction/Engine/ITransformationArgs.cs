/*
 * Parameter set of a selected transformation, exchanged as string-to-string dictionaries:
 * defaults, dummy values and a map between the two.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    /// <summary>
    /// Propiedades de una transformación seleccionada.
    /// </summary>
    public interface ITransformationArgs
    {
        Dictionary<string, string> CreateDefaultParameters();
        Dictionary<string, string> CreateDummyParameters();
        Dictionary<string, string> MapDummyToDefault();
        /// <summary>
        /// Two overloads accept the same content, either as an untyped Hashtable or as a typed
        /// dictionary.
        /// </summary>
        void LoadFromDictionary(Hashtable content);
        void LoadFromDictionary(Dictionary<string, string> content);
        bool HasSingleRequiredArgument { get; }
        /// <summary>
        /// Returned as a reflection PropertyInfo and not as a value.
        /// </summary>
        PropertyInfo SingleRequiredArgument { get; }
    }
}
