using System.Collections.Generic;
using System.IO;
using System.Xml;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    /// <summary>
    /// Mantiene un listado con las transformaciones conocidas en contexto de ejecución
    /// </summary>
    public interface ITransformationRegistry
    {
        /// <summary>
        /// Registers one more transformation in the list of known transformations.
        /// </summary>
        void AddTransformation(ITransformation t);

        /// <summary>
        /// Fábrica de Transformaciones basada en un código.
        /// </summary>
        /// <param name="code">código base de las transformaciones</param>
        /// <returns>Enumeración de objetos <see cref="ITransformation"/></returns>
        IEnumerable<ITransformation> ResolveTransformations(string code, MessagingManager messagingManager);

        /// <summary>
        /// Fábrica de Transformaciones basada en un archivo.
        /// </summary>
        /// <param name="file">Archivo sobre el que se desean aplicar las transformaciones</param>
        /// <returns>Enumeración de objetos <see cref="ITransformation"/></returns>
        IEnumerable<ITransformation> ResolveTransformations(FileInfo file);

        /// <summary>
        /// Fábrica de Transformaciones basada en un conjunto de archivos.
        /// </summary>
        /// <param name="files">Archivo sobre el que se desean aplicar las transformaciones</param>
        /// <returns>Enumeración de objetos <see cref="ITransformation"/></returns>
        IEnumerable<ITransformation> ResolveTransformations(FileInfo[] files);

        /// <summary>
        /// Returns only the transformations that have smell detection.
        /// </summary>
        IEnumerable<ITransformation> GetTransformationsWithSmell();

        /// <summary>
        /// Looks up a transformation by its Id.
        /// </summary>
        ITransformation this[string transformationId] { get; }
        ISelectionProcessor SelectionProcessor { get; }
        IList<ITransformation> Transformations { get; }
        /// <summary>
        /// The Load overloads and LoadFromXmlDocument read the registry's XML definition from a
        /// path, a reader or a document.
        /// </summary>
        void Load(string fileName);
        void Load(StreamReader reader);
        void LoadFromXmlDocument(XmlDocument doc);
    }
}
