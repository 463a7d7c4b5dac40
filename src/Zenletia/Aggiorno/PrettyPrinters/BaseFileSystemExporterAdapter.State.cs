using System;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    /// <summary>
    /// State of the exporter adapter.
    /// </summary>
    public abstract partial class BaseFileSystemExporterAdapter
    {
        /// <summary>
        /// The storage folder the exported files are written under.
        /// </summary>
        private String baseOutputPath;
    }
}
