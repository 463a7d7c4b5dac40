/*
 * Holds launch settings and runs a transformation's workflow, turning any failure into an
 * exception for the caller. StartProcess clears the shared error holder, builds the workflow and
 * executes it. Any exception it throws is recorded in that holder rather than escaping. The holder
 * is then checked once: a preprocessing-required exception goes out unchanged, and anything else
 * is wrapped.
 */
using System;
using System.Globalization;
using System.IO;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SharedCommon.Utils;
using Zenletia.Aggiorno.SharedCommon;
using GlobalState = Zenletia.Aggiorno.Core.Common.GlobalState;


namespace Zenletia.Aggiorno
{
    public class AggiornoLauncher
    {
        #region Fields
        private string configFile;
        private string inputFile;
        private DirectoryInfo inputDir;
        private DirectoryInfo outputDir;
        private bool useInnerSourceDirectory;
        #endregion

        #region Public members
        public string InputFile
        {
            get { return inputFile; }
            // Null becomes an empty string, so the getter never returns null.
            set { inputFile = value ?? string.Empty; }
        }

        public string ConfigFile
        {
            get { return configFile; }
            set { configFile = value ?? string.Empty; }
        }

        public string InputDirectory
        {
            get { return GetDirectory(inputDir); }
            set { inputDir = SetDirectory(value); }
        }

        public string OutputDirectory
        {
            get { return GetDirectory(outputDir); }
            set { outputDir = SetDirectory(value); }
        }

        private static DirectoryInfo SetDirectory(string value)
        {
            // Null, empty or whitespace-only paths clear the setting; for example "  " stores
            // null, and the getter then reports an empty string.
            if (value == null || value.Trim().Length <= 0) { return null; }
            return new DirectoryInfo(value);
        }

        private static string GetDirectory(FileSystemInfo value)
        {
            if(value == null) { return string.Empty; }
            // FullName resolves a relative path against the current directory, so the getter may
            // return a different string than was set.
            return value.FullName;
        }
        #endregion

        #region Constructor
        public AggiornoLauncher()
        {
            this.configFile = this.inputFile = string.Empty;
            this.inputDir = this.outputDir = null;
            // The inner source directory is used unless a caller turns it off.
            useInnerSourceDirectory = true;
        }
        #endregion

        #region public methods
        public void StartProcess(ITransformation transformation, ExecutionState executionState)
        {
            // Reset first so an error left from an earlier run is not reported for this one.
            GlobalState.ErrorHolder.ResetManager();
            IWorkflowCombinator process = transformation.Workflow.CreateWorkflow();
            try
            {
                process.Execute(executionState);
            }
            catch (Exception e)
            {
                // Recording instead of rethrowing sends thrown exceptions and errors the workflow
                // registers itself through the same check below.
                GlobalState.ErrorHolder.RegisterLastException(e);
            }
            // Check for any thrown Exceptions
            if (GlobalState.ErrorHolder.ExceptionWasThrown())
            {
                Exception aggiornoException = GlobalState.ErrorHolder.GetException();
                // A PreprocessingRequiredException ocurred. We have to rethrow it in order to show the preprocessing dialog.
                if (string.Compare(aggiornoException.GetType().Name, "PreprocessingRequiredException", true, CultureInfo.CurrentCulture) == 0)
                {
                    throw aggiornoException;
                }
                // An unknown exception ocurred during the process execution, we should stop the process.
                throw new AggiornoTransformationException("An exception occurred while executing Aggiorno", aggiornoException);
            }
        }

        /// <summary>
        /// Indicates that original source direction is located into a subdir of input direction.
        /// </summary>
        public Boolean UseInnerSourceDirectory
        {
            get { return useInnerSourceDirectory; }
            set { useInnerSourceDirectory = value; }
        }
        public String ConfigurationItemName { get; set; }
        #endregion
    }
}
