using System;
using Zenletia.Aggiorno.Core.Common.Katalight;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    /// <summary>
    /// Abstract class that extends WorkFlowAction.
    /// </summary>
    public abstract partial class BaseFileSystemExporterAdapter : WorkflowAction
    {
        /// <summary>
        /// Initializes a new instance of the exporter adapter.
        /// </summary>
        protected BaseFileSystemExporterAdapter()
        {
        }

        /// <summary>
        /// Sets the base output path.
        /// </summary>
        /// <param name="baseOutputPath">The base output path.</param>
        public void setBaseOutputPath(String baseOutputPath)
        {
            // Public setter so callers outside the hierarchy can choose the folder before the
            // export runs; the value is stored as given, with no null or empty check.
            BaseOutputPath = baseOutputPath;
        }

        /// <summary>
        /// Gets or sets the base output path.
        /// </summary>
        protected String BaseOutputPath
        {
            get
            {
                // Returns null until setBaseOutputPath or the setter has been called.
                return baseOutputPath;
            }
            set
            {
                baseOutputPath = value;
            }
        }
    }
}
