/*
 * Shared string constants: key names for lookups by name, and names of files and folders.
 */
namespace Zenletia.Aggiorno.Core.Common.Utils
{
    public static class Constants
    {
        public const string CurrentFilePathKeyName = "CurrentFilePath";
        public const string GenerateExternalStyleKeyName = "__GenerateExternalStyle";
        public const string AggiornoCssNameKeyName = "__AggiornoCssName";
        public const string ContextFileName = "context.ser";
        public const string ExtraFilesFolderName = "ExtraFiles";
        public const string ContextFolderName = "Context";
        public const string OutputFolderName = "Output";
        public const string AggiornoAppDataFolder = "Aggiorno";

        /// <summary>
        /// Configuration, options and cache file names, given as bare file names without
        /// directories.
        /// </summary>
        public const string ConfigurationFileName = "AggiornoCfg.xml";
        public const string OptionsFileName = "AggiornoOpt.xml";
        public const string CacheFileName = "ConfigurationCache.xml";
    }
}
