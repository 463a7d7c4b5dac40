using System;
using Microsoft.Win32;

namespace AggiornoSetup
{
    /// <summary>
    /// Registry utility class. 
    /// </summary>
    internal static class RegistryHelper
    {
        #region Constants

        //Registry key constants
        private const string VsProductKey = @"Software\Microsoft\VisualStudio\{0}\InstalledProducts";
        private const string AggiornoProductName = "AggiornoPkg";
        private const string TaskPreferencesKey = @"Software\Microsoft\VisualStudio\{0}\FontAndColors";
        /// <summary>
        /// Values under this subkey of FontAndColors are scanned by RemoveTaskRegistration; only
        /// names containing "TaskMarker" are removed.
        /// </summary>
        private const string TaskGuid = "{A27B4E24-A735-4D1D-B8E7-9716E1E3D8E0}";

        //Shell registry constants
        private const string VsShellRegHive = @"Software\Microsoft\AppEnv\{0}\Apps";
        private const string AggiornoShellRegKey = "AggiornoShell_06c5f22d-e92b-4d3e-b462-a5c8d91ecaf1";
        /// <summary>
        /// Must stay in step with VsShellRegHive plus AggiornoShellRegKey; the shell key is
        /// repeated here in full rather than built from them.
        /// </summary>
        private const string ShellProductKey = @"Software\Microsoft\AppEnv\{0}\Apps\AggiornoShell_06c5f22d-e92b-4d3e-b462-a5c8d91ecaf1\InstalledProducts";
        #endregion

        /// <summary>
        /// Reads a string value from registry
        /// </summary>
        /// <param name="keyName">Full path of the key (without root)</param>
        /// <param name="valueName">Value of the value</param>
        /// <returns>String with the value or null if the key is not found</returns>
        public static string GetRegistryKeyValue(string keyName, string valueName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
            {
                // A missing key is reported as null, the same as a missing value, so callers
                // cannot tell the two apart.
                if (key == null)
                    return null;
                // The cast throws InvalidCastException when the value exists but is not a string
                // (for example a DWORD); a missing value yields null.
                return (string) key.GetValue(valueName);
            }
        }

        /// <summary>
        /// Verifies if AggiornoPkg is registered for a Visual Studio version.
        /// </summary>
        /// <param name="version">The Visual Studio version to query (e.g. 9.0).</param>
        /// <returns>true if the registry has an entry for AggiornoPkg for the given version of Visual Studio, false otherwise</returns>
        public static bool AggiornoExistsInVsKey(string version)
        {
            return AggiornoExistsInProductKey(string.Format(VsProductKey, version));
        }

        /// <summary>
        /// Verifies if AggiornoPkg is registered for a specific version of shell.
        /// </summary>
        /// <param name="version">The shell version to query (e.g. 9.0).</param>
        /// <returns>true if the registry has an entry for AggiornoPkg for the given version of an AggiornoShell, false otherwise</returns>
        public static bool AggiornoExistsInShellKey(string version)
        {
            return AggiornoExistsInProductKey(string.Format(ShellProductKey, version));
        }

        /// <summary>
        /// Verifies if AggiornoPkg is registered for a product key.
        /// </summary>
        /// <param name="keyName">The product key to query.</param>
        /// <returns>true if the registry has an entry for AggiornoPkg under the given product key, false otherwise</returns>
        private static bool AggiornoExistsInProductKey(string keyName)
        {
            // build full path of AggiornoPkg
            string fullKeyName = string.Format("{0}\\{1}", keyName, AggiornoProductName);
            // Only the "Package" value is checked, so a key left with other values but no Package
            // counts as not registered.
            string package = GetRegistryKeyValue(fullKeyName, "Package");
            // package not null and not empty means entry is present
            return package != null && package.Length > 0;
        }

        /// <summary>
        /// Removes the AggiornoPkg entry from the Visual Studio registry
        /// </summary>
        /// <param name="version">The Visual Studio version to update (e.g. 9.0)</param>
        public static void RemoveAggiornoProductKey(string version)
        {
            RemoveRegistryKey(string.Format(VsProductKey, version), AggiornoProductName);
        }
        
        /// <summary>
        /// Removes the AggiornoShell entry from the Visual Studio registry hive
        /// </summary>
        /// <param name="shellVersion">The shell version to update (e.g. 9.0)</param>
        public static void RemoveAggiornoShellKey(string shellVersion)
        {
            RemoveRegistryKey(string.Format(VsShellRegHive, shellVersion), AggiornoShellRegKey);
        }

        /// <summary>
        /// Removes a registry key
        /// </summary>
        private static void RemoveRegistryKey(string parentKeyName, string keyName)
        {
            // Opened writable because DeleteSubKeyTree needs write access to the parent; a missing
            // parent key leaves nothing to do.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(parentKeyName, true))
            {
                // Any failure, including lack of rights or a missing subkey, is swallowed so
                // uninstall can continue.
                try
                {
                    if (key != null)
                        key.DeleteSubKeyTree(keyName);
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (key != null)
                    {
                        // Flush forces the deletion to disk before the key is closed; Close here
                        // is repeated by the using block, which is harmless.
                        key.Flush();
                        key.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Removes the previously generated Task Marker from the Options
        /// </summary>
        public static void RemoveTaskRegistration(string version)
        {
            // Remove the TaskMarkers form the VS hive
            using (RegistryKey colorsKey = Registry.CurrentUser.OpenSubKey(String.Format(TaskPreferencesKey, version), true))
            {
                if (colorsKey != null)
                {
                    // Failures while deleting values are ignored; the finally block still flushes
                    // and closes the colours key.
                    try
                    {
                        using (RegistryKey taskKey = colorsKey.OpenSubKey(TaskGuid, true))
                        {
                            if (taskKey != null)
                            {
                                // GetValueNames returns a snapshot array, so deleting values
                                // inside the loop does not disturb the enumeration.
                                foreach (string value in taskKey.GetValueNames())
                                {
                                    // Matching is case-insensitive and by substring, so any value
                                    // name containing TaskMarker anywhere is deleted.
                                    if (value.IndexOf("TaskMarker", 0, StringComparison.CurrentCultureIgnoreCase) >= 0)
                                    {
                                        taskKey.DeleteValue(value);
                                    }
                                }
                                taskKey.Close();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        colorsKey.Flush();
                        colorsKey.Close();
                    }
                }
            }
        }
    }
}
