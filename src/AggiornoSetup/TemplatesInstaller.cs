using System;
using System.IO;

namespace AggiornoSetup
{
    public class TemplatesInstaller
    {
        #region Constants

        /// <summary>
        /// Only the 9.0 hive is read, so templates always go into that version's install folder
        /// regardless of other installed versions.
        /// </summary>
        private const string Vs9RegHive = @"Software\Microsoft\VisualStudio\9.0";
        private const string VsInstallDirValue = "InstallDir";
        private const string ItemTemplatesFolderName = "ItemTemplates";
        private const string ProjectTemplatesFolderName = "ProjectTemplates";
        private const string WebTemplatesFolderName = "Web";

        #endregion

        #region Properties
        
        private static string vsInstallDir = String.Empty;
        /// <summary>
        /// Path to the Visual Studio InstallDir
        /// </summary>
        private static string VsInstallDir
        {
            get 
            {
                // Caches on first use; if the registry value is missing the field becomes null and
                // later calls throw on Length.
                if(vsInstallDir.Length == 0)
                    vsInstallDir = RegistryHelper.GetRegistryKeyValue(Vs9RegHive, VsInstallDirValue);
                return vsInstallDir;
            }
        }

        private static string itemTemplatesSourceDir = String.Empty;
        /// <summary>
        /// The Item Templates source directory
        /// </summary>
        private static string ItemTemplatesSourceDir
        {
            get
            {
                // Built from the installer target directory; the cache means a later change to
                // TargetDir is not picked up.
                if(itemTemplatesSourceDir.Length == 0)
                                itemTemplatesSourceDir = Path.Combine(AggiornoInstaller.TargetDir, ItemTemplatesFolderName);
                return itemTemplatesSourceDir;
            }
        }

        private static string itemTemplatesTargetDir = String.Empty;
        /// <summary>
        /// The Item Templates target directory
        /// </summary>
        private static string ItemTemplatesTargetDir
        {
            get
            {
                if(itemTemplatesTargetDir.Length == 0)
                    itemTemplatesTargetDir = Path.Combine( Path.Combine(VsInstallDir, ItemTemplatesFolderName), WebTemplatesFolderName);
                return itemTemplatesTargetDir;
            }
        }

        private static string projectTemplatesSourceDir = String.Empty;
        /// <summary>
        /// The Project Templates source directory
        /// </summary>
        private static string ProjectTemplatesSourceDir
        {
            get
            {
                if(projectTemplatesSourceDir.Length == 0)
                    projectTemplatesSourceDir = Path.Combine(AggiornoInstaller.TargetDir, ProjectTemplatesFolderName);
                return projectTemplatesSourceDir;
            }
        }

        private static string projectTemplatesTargetDir = String.Empty;
        /// <summary>
        /// The Project Templates target directory
        /// </summary>
        private static string ProjectTemplatesTargetDir
        {
            get
            {
                if(projectTemplatesTargetDir.Length == 0)
                    projectTemplatesTargetDir = Path.Combine( Path.Combine(VsInstallDir, ProjectTemplatesFolderName), WebTemplatesFolderName);
                return projectTemplatesTargetDir;
            }
        }
        #endregion

        /// <summary>
        /// Copies the project and item templates to the appropriate Visual Studio locations
        /// </summary>
        public static void InstallTemplates()
        {
            //-> Item templates
            if (Directory.Exists(ItemTemplatesSourceDir))
            {
                // Existing files with the same names are overwritten; files already in the target
                // but absent from the source are kept.
                CopyDirectory(ItemTemplatesSourceDir, ItemTemplatesTargetDir);
            }

            //-> Project templates
            if (Directory.Exists(ProjectTemplatesSourceDir))
            {
                CopyDirectory(ProjectTemplatesSourceDir, ProjectTemplatesTargetDir);
            }
        }

        /// <summary>
        /// Copies in its entirety the contents of a folder
        /// </summary>
        /// <param name="source">Path to the source folder</param>
        /// <param name="target">Path to the target folder</param>
        private static void CopyDirectory(string source, string target)
        {
            // Make sure target folder is terminated with a \ char
            if (target[target.Length - 1] != Path.DirectorySeparatorChar)
                target = target + Path.DirectorySeparatorChar;

            // Create the target directory if not exists
            if (!Directory.Exists(target))
                Directory.CreateDirectory(target);

            // Get the file/folder entries in the source directory
            string[] fileSystemEntries = Directory.GetFileSystemEntries(source);
            foreach (string element in fileSystemEntries)
            {
                // Sub-directories are treated recursively
                if (Directory.Exists(element))
                {
                    // Each subfolder is recreated under the target with the same name, so the
                    // whole tree is mirrored.
                    CopyDirectory(element,  target + Path.GetFileName(element));
                }
                else
                {
                    // Files just gets copied
                    File.Copy(element, target + Path.GetFileName(element), true);
                }
            }
        }
    }
}
