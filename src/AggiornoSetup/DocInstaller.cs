/*
 * Registers and unregisters the Aggiorno help collection by running the bundled help registration
 * tool from TargetDir\Doc, with that folder as its working directory. RegisterDocumentation runs
 * three commands in order. The first creates the Aggiorno namespace from its collection file, the
 * second adds the help file to it, and the third plugs the namespace into the Visual Studio MSDN
 * collection for a version. UnregisterDocumentation only undoes that plug-in step. Each step is
 * silently skipped when the tool is absent.
 */
using System;
using System.IO;

namespace AggiornoSetup
{
    internal static class DocInstaller
    {
        #region Constants
        private const string HtxRegExeName = "InnovaHxReg.exe";

        private const string HelpNamespace = "Aggiorno";
        private const string HelpDescription = "Aggiorno Documentation";
        /// <summary>
        /// {0} is the version with its dot removed, so "8.0" becomes MS.VSIPCC.v80 and "9.0"
        /// becomes MS.VSIPCC.v90.
        /// </summary>
        private const string MSDNNamespace = "MS.VSIPCC.v{0}";
        private const string HelpCollectionFile = "COL_Aggiorno.hxc";
        private const string HelpMainFile = "Aggiorno.hxs";
        private const string DefaultHtx = "_DEFAULT";

        /// <summary>
        /// The collection file is named without a folder, so it resolves against the Doc working
        /// directory passed to Process.Execute.
        /// </summary>
        private const string CmdRegisterNamespace = "/R /N /Namespace:{0} /Description:\"{1}\" /Collection:{2}";
        private const string CmdRegisterDocumentation = 
            "/R /T /namespace:{0} /id:{1} /langid:1033 /helpfile:{2}";
        private const string CmdMSDNRegisterDocumentation = 
            "/R /P /productnamespace:{0} /producthxt:{1} /namespace:{2} /hxt:{3}";
        private const string CmdUnregisterDocumentation = 
            "/U /P /productnamespace:{0} /producthxt:{1} /namespace:{2} /hxt:{3}";
        #endregion

        /// <summary>
        /// Built with literal backslashes under TargetDir, and checked with File.Exists before
        /// every command.
        /// </summary>
        private static string HtxRegFileName
        {
            get
            {
                return string.Format("{0}\\Doc\\{1}", AggiornoInstaller.TargetDir, HtxRegExeName);
            }
        }

        /// <summary>
        /// The version's dot is stripped here, before it reaches RegisterAsMSDNCollection, which
        /// expects the dotless form.
        /// </summary>
        public static void RegisterDocumentation(string version)
        {
            RegisterHelpCollection();
            RegisterHelpFile();
            RegisterAsMSDNCollection(version.Replace(".", ""));
        }

        private static void RegisterHelpCollection()
        {
            if (File.Exists(HtxRegFileName))
            {
                string registerNamespaceArgs = string.Format(CmdRegisterNamespace, HelpNamespace, 
                    HelpDescription, HelpCollectionFile);

                Process.Execute(HtxRegFileName, registerNamespaceArgs, 
                    Path.Combine(AggiornoInstaller.TargetDir, "Doc"));
            }
        }

        private static void RegisterHelpFile()
        {
            if (File.Exists(HtxRegFileName))
            {
                // HelpNamespace fills both the namespace and the id arguments.
                string registerHelpFileArgs = string.Format(CmdRegisterDocumentation, HelpNamespace, 
                    HelpNamespace, HelpMainFile);

                Process.Execute(HtxRegFileName, registerHelpFileArgs, Path.Combine(
                    AggiornoInstaller.TargetDir, "Doc"));
            }
        }

        private static void RegisterAsMSDNCollection(string version)
        {
            if (File.Exists(HtxRegFileName))
            {
                string vsNamespace = string.Format(MSDNNamespace, version);
                // DefaultHtx is used both as the product's table of contents and as Aggiorno's.
                string cmdmsdn = string.Format(CmdMSDNRegisterDocumentation, vsNamespace, 
                    DefaultHtx, HelpNamespace, DefaultHtx);

                Process.Execute(HtxRegFileName, cmdmsdn, Path.Combine(
                    AggiornoInstaller.TargetDir, "Doc"));
            }
        }

        /// <summary>
        /// Takes a dotted version and strips the dot itself. It does not remove the namespace or
        /// help file entries made by RegisterHelpCollection and RegisterHelpFile.
        /// </summary>
        public static void UnregisterDocumentation(string version)
        {
            if (File.Exists(HtxRegFileName))
            {
                string vsNamespace = string.Format(MSDNNamespace, 
                    version.Replace(".", ""));
                string cmdmsdn = string.Format(CmdUnregisterDocumentation, vsNamespace, 
                    DefaultHtx, HelpNamespace, DefaultHtx);

                Process.Execute(HtxRegFileName, cmdmsdn, Path.Combine(
                    AggiornoInstaller.TargetDir, "Doc"));
            }
        }
    }
}
