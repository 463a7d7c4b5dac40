/*
 * Custom installer actions that register Aggiorno with Visual Studio 2005, Visual Studio 2008 and
 * a Visual Studio 2008 shell, and unregister it again. Install reads the switches InstallToVS2005,
 * InstallToVS2008, InstallToShell and SetupShell from the installer context, and acts on each one
 * that equals "yes". Those actions register help through DocInstaller, rerun devenv.com /setup,
 * clear task and toolbox state, or run the bundled shell's setup. Uninstall detects one host from
 * the registry and undoes that host's registration. It then either cleans the shell keys and
 * template cache or, when the license administrator tool is present, removes SLP licenses.
 * TargetDir is shared with DocInstaller as the base folder for every bundled tool.
 */
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;

namespace AggiornoSetup
{
    [RunInstaller(true)]
    public class AggiornoInstaller : Installer
    {
        #region Registry Consts
        /// <summary>
        /// {0} is a version such as "8.0", giving Software\Microsoft\VisualStudio\8.0, whose
        /// InstallDir value locates devenv.com.
        /// </summary>
        private const string VisualStudioKey = @"Software\Microsoft\VisualStudio\{0}";
        #endregion

        #region VS Command Constants
        private const string VsCmdPath = @"devenv.com";
        /// <summary>
        /// {0} is the version and {1} a suffix appended to it; RunVsSetup passes an empty suffix,
        /// so "9.0" yields /rt "Software\Microsoft\VisualStudio\9.0" /setup.
        /// </summary>
        private const string VsSetupCmdParams = @"/rt ""Software\Microsoft\VisualStudio\{0}{1}"" /setup";
        #endregion

        #region VS Shell Command Constants
        private const string VsShellFileName = @"AggiornoShell.exe";
        private const string VsShellSetupCmdParams = @"/setup /installvstemplates";
        #endregion

        #region Licensing Constants
        private const string LicenseAdministratorFileName = "Microsoft.Licensing.LicAdmin.exe";
        #endregion

        #region Versions
        private const string Vs2005Version = "8.0";
        private const string Vs2008Version = "9.0";
        /// <summary>
        /// Equal to Vs2008Version, which lets Uninstall use this one value for both the Vs2008 and
        /// Shell2008 hosts.
        /// </summary>
        private const string VsShellVersion = "9.0";
        #endregion

        /// <summary>
        /// An empty string means the folder has not been looked up yet.
        /// </summary>
        private static string targetDir = string.Empty;
        /// <summary>
        /// The first read stores the directory of the executing assembly's file, and later reads
        /// return that cached path.
        /// </summary>
        public static string TargetDir
        {
            get
            {
                if (targetDir.Length == 0)
                {
                    Assembly iAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                    FileInfo iFileInfo = new FileInfo(iAssembly.Location);
                    targetDir = iFileInfo.DirectoryName;
                }
                return targetDir;
            }
        }

        /// <summary>
        /// The switches are independent and run in a fixed order: 2005, 2008, shell help, then
        /// shell setup. The comparison ignores case, so "YES" also matches, while a missing switch
        /// becomes an empty string and matches nothing.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);

            string install2005 = GetContextParameter("InstallToVS2005");
            string install2008 = GetContextParameter("InstallToVS2008");
            string installToShell = GetContextParameter("InstallToShell");
            string setupShell = GetContextParameter("SetupShell");

            if (string.Compare(install2005, "yes", true, CultureInfo.CurrentCulture) == 0)
            {
                InstallToVisualStudio(Vs2005Version);                
            }

            if (string.Compare(install2008, "yes", true, CultureInfo.CurrentCulture) == 0)
            {
                InstallToVisualStudio(Vs2008Version);
            }


            if (string.Compare(installToShell, "yes", true, CultureInfo.CurrentCulture) == 0)
            {
                InstallToVsShell();
            }

            if (string.Compare(setupShell, "yes", true, CultureInfo.CurrentCulture) == 0)
            {
                RunShellSetup();
            }
        }

        /// <summary>
        /// Returns an empty string instead of null, so the Compare calls in Install and Uninstall
        /// always receive a value.
        /// </summary>
        private string GetContextParameter(string parameterName)
        {
            // Mono's installutil gives the installer no context, hence no switch.
            string parameter = Context == null ? null : Context.Parameters[parameterName];
            if (parameter == null)
                return string.Empty;

            return parameter;
        }

        /// <summary>
        /// Registers the help first, then reruns devenv setup for that version, and only then
        /// removes the task registration.
        /// </summary>
        private void InstallToVisualStudio(string version)
        {
            DocInstaller.RegisterDocumentation(version);
            RunVsSetup(version);
            RegistryHelper.RemoveTaskRegistration(version);
        }

        /// <summary>
        /// A missing or empty InstallDir, or a missing devenv.com, is only logged to the console,
        /// so an absent Visual Studio edition does not fail the install or uninstall.
        /// </summary>
        private void RunVsSetup(string version)
        {
            string vsInstallPath = RegistryHelper.GetRegistryKeyValue(
                string.Format(VisualStudioKey, version), "InstallDir");
            if (vsInstallPath == null || vsInstallPath.Length == 0)
            {
                System.Console.WriteLine("Visual Studio {0} is not registered: its setup is skipped.", version);
                return;
            }

            string vsSetupPath = Path.Combine(vsInstallPath, VsCmdPath);
            if (File.Exists(vsSetupPath))
            {
                string vsSetupParams = string.Format(VsSetupCmdParams, version, string.Empty);
                Process.Execute(vsSetupPath, vsSetupParams);
            }
            else
            {
                System.Console.WriteLine("{0} not found: the setup of Visual Studio {1} is skipped.", vsSetupPath, version);
            }
        }

        /// <summary>
        /// Unlike RunVsSetup, this does not check that the shell executable exists before running
        /// it, and it clears the 9.0 toolbox cache afterwards.
        /// </summary>
        private void RunShellSetup()
        {
            string path = Path.Combine(TargetDir, VsShellFileName);
            Process.Execute(path, VsShellSetupCmdParams);
            ShellUtils.CleanToolboxCache(VsShellVersion);
        }

        /// <summary>
        /// Only registers help; the shell's own setup is driven separately by the SetupShell
        /// switch.
        /// </summary>
        private void InstallToVsShell()
        {
            DocInstaller.RegisterDocumentation(VsShellVersion);
        }

        /// <summary>
        /// GetAggiornoHost returns a single host, so one uninstall undoes at most one registration.
        /// Vs2005 maps to "8.0" and both other hosts map to "9.0". For example, a Shell2008 host
        /// only has its help unregistered, without the product-key removal and devenv rerun.
        /// </summary>
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);

            string setupShell = GetContextParameter("SetupShell");
            bool cleanShell = string.Compare(setupShell, "yes", true, 
                CultureInfo.CurrentCulture) == 0;

            AggiornoHost host = GetAggiornoHost();
            if (host != AggiornoHost.None)
            {               
                string version = host == AggiornoHost.Vs2005 ? Vs2005Version : VsShellVersion;

                DocInstaller.UnregisterDocumentation(version);

                if (host == AggiornoHost.Vs2005 || host == AggiornoHost.Vs2008)
                {
                    RegistryHelper.RemoveAggiornoProductKey(version);
                    RunVsSetup(version);
                }
            }
            else
            {
                System.Console.WriteLine("Aggiorno is registered in no Visual Studio version or shell: nothing to unregister.");
            }

            // Shell cleanup and license removal exclude each other, so with SetupShell set to
            // "yes" the SLP licenses are left installed.
            if (cleanShell)
            {
                RegistryHelper.RemoveAggiornoShellKey(VsShellVersion);
                ShellUtils.CleanTemplatesCache();
            }
            else if (UsingProtectedVersion)
            {
                SLPLicenseManager.UninstallLicenses();
            }
        }

        /// <summary>
        /// Shows the activation dialog modally and returns when it closes.
        /// </summary>
        private void Activate()
        {
            ActivationForm activationForm = new ActivationForm();
            activationForm.ShowDialog();
        }

        /// <summary>
        /// The protected edition is recognized only by the license administrator executable sitting
        /// in TargetDir.
        /// </summary>
        private bool UsingProtectedVersion
        {
            get
            {
                string lqmFileName = Path.Combine(TargetDir, LicenseAdministratorFileName);
                return File.Exists(lqmFileName);
            }
        }

        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
        }

		/// <summary>
		/// Always throws an InstallException. A non-empty message is formatted into the
		/// InstallationError resource text, and a null or empty one falls back to GeneralError.
		/// </summary>
		private void Abort(string message)
		{
			if(message != null && message.Length > 0)
			{
				throw new InstallException(
					string.Format(Properties.Resources.InstallationError, message));
			}
			else
			{
				throw new InstallException(Properties.Resources.GeneralError);
			}
		}

        /// <summary>
        /// Checks run in the order 2005, 2008, then shell, and the first match wins. If Aggiorno is
        /// registered in both 2005 and 2008, only Vs2005 is reported.
        /// </summary>
        private AggiornoHost GetAggiornoHost()
        {
            AggiornoHost installedHost = AggiornoHost.None;
            if (RegistryHelper.AggiornoExistsInVsKey(Vs2005Version))
            {
                installedHost = AggiornoHost.Vs2005;
            }
            else if (RegistryHelper.AggiornoExistsInVsKey(Vs2008Version))
            {
                installedHost = AggiornoHost.Vs2008;
            }
            else if (RegistryHelper.AggiornoExistsInShellKey(VsShellVersion))
            {
                installedHost = AggiornoHost.Shell2008;
            }            
            return installedHost;
        }

		public override void Rollback(IDictionary savedState)
		{
			base.Rollback (savedState);
		}
	}
}
