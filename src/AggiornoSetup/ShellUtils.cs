/*
 * Deletes two kinds of cache for the shell. CleanToolboxCache removes the toolbox cache files from
 * the current user's local application data folder for a given shell version. CleanTemplatesCache
 * removes the Project and Item template cache folders under AggiornoInstaller.TargetDir. Both
 * check that a file or folder exists before deleting it, so anything already missing is skipped.
 */
using System.IO;

namespace AggiornoSetup
{
    /// <summary>
    /// Utilities for the shell
    /// </summary>
    public static class ShellUtils
    {
        private const string AppName = "AggiornoShell";
        private const string AppGuid = "06c5f22d-e92b-4d3e-b462-a5c8d91ecaf1";
        
        private static string[] ToolboxCacheFileNames = new string[] {"toolbox", "toolbox_reset", "toolboxIndex", "toolboxIndex_reset"};
        /// <summary>
        /// Removes the cached toolbox files from the AggiornoShell data folder
        /// </summary>
        /// <param name="shellVersion">The installed shell version to clean</param>
        public static void CleanToolboxCache(string shellVersion)
        {
            const string ShellDataFolderFormat = @"{0}\Microsoft\AppEnv\{1}\Apps\{2}_{3}";
            // With shellVersion "9.0", the path becomes
            // LocalApplicationData\Microsoft\AppEnv\9.0\Apps\AggiornoShell_ followed by AppGuid.
            string shellDataFolder = string.Format(ShellDataFolderFormat, System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), shellVersion, AppName, AppGuid);
            if (Directory.Exists(shellDataFolder))
            {
                RemoveToolboxCacheFiles(shellDataFolder);
			}
        }

        private static void RemoveToolboxCacheFiles(string shellDataFolder)
        {
            foreach (string fileName in ToolboxCacheFileNames)
            {
                // Each base name gets a ".tbd" extension, so "toolbox" becomes "toolbox.tbd".
                string fileToDelete = Path.Combine(shellDataFolder, string.Format("{0}.tbd", fileName));
                if (File.Exists(fileToDelete))
                {
                    File.Delete(fileToDelete);
			    }
		    }
        }

        private static string[] TemplatesCacheFolders = new string[] {"Project", "Item"};
        private const string TemplatesCacheFolderFormat = @"{0}TemplatesCache";
        /// <summary>
        /// Removes the templates cached
        /// </summary>
        public static void CleanTemplatesCache()
        {
            foreach (string folder in TemplatesCacheFolders)
            {
                RemoveTemplatesCacheFolder(folder);
			}
		}

        private static void RemoveTemplatesCacheFolder(string templatesCacheFolder)
        {
            // "Project" becomes "ProjectTemplatesCache", resolved under the installer's target
            // directory.
            string templateFolder = Path.Combine(AggiornoInstaller.TargetDir, string.Format(TemplatesCacheFolderFormat, templatesCacheFolder));
		    // The recursive flag deletes the folder together with all of its contents.
		    if (Directory.Exists(templateFolder))
			    Directory.Delete(templateFolder, true);
		}
	}
}
