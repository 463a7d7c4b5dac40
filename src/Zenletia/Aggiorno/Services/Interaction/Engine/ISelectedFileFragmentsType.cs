using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    /// <summary>
    /// document root portion XMl structure class definition interface
    /// </summary>
    public interface ISelectedFileFragmentsType
    {
        /// <summary>
        /// Paths in FileList are taken relative to RootPath. Write and ToXmlDocument produce the
        /// XML form.
        /// </summary>
        string RootPath
        {
            get;
            set;
        }

        IList<IFileType> FileList { get; }

        void Write(Stream container);

        XmlDocument ToXmlDocument();
    }
}
