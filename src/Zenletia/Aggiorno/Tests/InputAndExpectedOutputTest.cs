/*
 * Prepares a per-test-class working folder on disk for input-versus-expected tests. Construction
 * first derives the folder paths from the assembly and type names, then prepares the folders.
 * Whenever the constructed type differs from the last one constructed, it wipes and recreates the
 * folder tree. It then copies the assembly's embedded resources marked ".Source." or ".Expected."
 * into the matching subfolders. The last type seen is held in a static field shared by all
 * instances.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.Tests
{	
	public class InputAndExpectedOutputTest : IInputAndExpectedOutputInfo
	{
        private const string sourceDirectoryName = "Source";
        private const string expectedDirectoryName = "Expected";
        private const string outputDirectoryName = "Output";

        private string callingMethodName;
        private DirectoryInfo sourceDirectory;
        private DirectoryInfo expectedDirectory;
        private DirectoryInfo outputDirectory;
        private DirectoryInfo temporalDirectory;

		/// <summary>
		/// Consecutive instances of the same type reuse the prepared folders. A different type in
		/// between causes a wipe and recopy.
		/// </summary>
		private static Type lastClassForWhichTestsHaveBeenRun;


		#region Public properties

        public DirectoryInfo SourceDirectory
        {
            get { return this.sourceDirectory; }
        }

        public DirectoryInfo ExpectedDirectory
        {
            get { return this.expectedDirectory; }
        }

        public DirectoryInfo OutputDirectory
        {
            get { return this.outputDirectory; }
        }

        public DirectoryInfo TemporalDirectory
        {
            get { return this.temporalDirectory; }
        }

        public string CallingMethodName
        {
            get { return this.callingMethodName; }
            set { this.callingMethodName = value; }
        }

		#endregion Public properties


		#region Construction

		public InputAndExpectedOutputTest()
		{
			// The paths must be set first, because the initialization step deletes, creates and
			// writes into these folders.
			this.SetDirectoryProperties();
			this.OncePerClassInitialization();
		}

		private void OncePerClassInitialization()
		{
			if (!this.GetType().Equals(InputAndExpectedOutputTest.lastClassForWhichTestsHaveBeenRun))
			{
				this.CreateCleanTempDirectory();
				this.CopyEmbeddedFilesToTempDirectory();
			}

			InputAndExpectedOutputTest.lastClassForWhichTestsHaveBeenRun = this.GetType();
		}

		private void SetDirectoryProperties()
		{
			this.temporalDirectory = new DirectoryInfo(this.getTestClassBaseDirectoryFullName());

			this.sourceDirectory = new DirectoryInfo(Path.Combine(this.temporalDirectory.FullName, sourceDirectoryName));
			this.expectedDirectory = new DirectoryInfo(Path.Combine(this.temporalDirectory.FullName, expectedDirectoryName));
			this.outputDirectory = new DirectoryInfo(Path.Combine(this.temporalDirectory.FullName, outputDirectoryName));
		}

		private string getTestClassBaseDirectoryFullName()
		{
			int index = this.GetTestAssemblyName().IndexOf(".Tests");
			// With assembly "Zenletia.Aggiorno.Tests", index is 17. Type
			// "Zenletia.Aggiorno.Tests.Parser.MyTest" then yields "Tests\Parser\MyTest". If
			// ".Tests" is absent, index is -1 and the whole type name is used.
			string relativePath = this.GetType().FullName.Substring(index + 1).Replace('.', '\\');
			return Path.Combine(GetTestAssemblyBaseDirectoryFullName(), relativePath);
		}

		#endregion Construction


		#region Private methods

		private string GetTestAssemblyName()
		{
			return this.getTestAssembly().GetName().Name;
		}

		private string GetTestAssemblyBaseDirectoryFullName()
		{
			// GetFileNameWithoutExtension drops the last dotted segment, so assembly "A.B.Tests"
			// maps to folder "A.B". The result lies under TempDirectory\DeveloperTests.
			return Path.Combine(getBaseDeveloperTestsDirectoryFullName(), Path.GetFileNameWithoutExtension(GetTestAssemblyName()));
		}

		private string getBaseDeveloperTestsDirectoryFullName()
		{
			return Path.Combine(IOUtils.TempDirectory, "DeveloperTests");
		}

		private Assembly getTestAssembly()
		{
			return this.GetType().Assembly;
		}

		private void CopyEmbeddedFilesToTempDirectory()
		{
			int index;
			string embeddedResourceFileName;
			string directoryTokenName;
			
			foreach (string embeddedResourceName in getTestAssembly().GetManifestResourceNames()) 
			{
				// "X.Source.page.aspx" is written as Source\page.aspx. A name containing both
				// tokens is written to both folders.
				if ((index = embeddedResourceName.IndexOf(".Source.")) >= 0)
				{
					directoryTokenName = ".Source.";
					embeddedResourceFileName = embeddedResourceName.Substring(index + directoryTokenName.Length);
					IOUtils.SerializeToFile(getTestAssembly().GetManifestResourceStream(embeddedResourceName), Path.Combine(this.sourceDirectory.FullName, embeddedResourceFileName), true);
				}
				if ((index = embeddedResourceName.IndexOf(".Expected.")) >= 0)
				{
					directoryTokenName = ".Expected.";
					embeddedResourceFileName = embeddedResourceName.Substring(index + directoryTokenName.Length);
					IOUtils.SerializeToFile(getTestAssembly().GetManifestResourceStream(embeddedResourceName), Path.Combine(this.expectedDirectory.FullName, embeddedResourceFileName), true);
				}
			}
		}

		private void CreateCleanTempDirectory()
		{
			// Deletes recursively so files from an earlier run cannot be mistaken for new output.
			// Then recreates the root and its three subfolders.
			if (this.temporalDirectory.Exists)
				this.temporalDirectory.Delete(true);
		
			this.temporalDirectory.Create();
			this.sourceDirectory.Create();
			this.expectedDirectory.Create();
			this.outputDirectory.Create();
		}

		#endregion Private methods

	}
}
