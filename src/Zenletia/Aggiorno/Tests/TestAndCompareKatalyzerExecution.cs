/*
 * Runs a configured transformation against in-memory storage and hands the transformed text to
 * assertion callbacks supplied by the test. Expected text and expected style text, read from
 * assembly resources, can be handed over as well. RunTransformation resets the static
 * TestingStorage and messaging, recreates /Source in input storage and /Output in output storage,
 * and stores the source resource in memory. It then writes the config resource to a real file,
 * executes, and retrieves the output item with the source's file name. TestingStorage and
 * StaticMessagingManager are static, so each run resets them before starting. The constructor
 * wipes and recreates a fixed temp folder containing a "rep" subfolder.
 */
using System;
using System.IO;
using System.Reflection;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.CodeContext;
using Zenletia.Aggiorno.Core.Common.Queriers;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.UI.Graphics.Classes.TransformationDetection;

namespace Zenletia.Aggiorno.Tests
{
    public class TestAndCompareKatalyzerExecution
    {
        /// <summary>
        /// The callbacks hold the test's assertions. They receive text only after the
        /// transformation has finished.
        /// </summary>
        protected delegate void AssertsContentFunction(string content);
        protected delegate void AssertsContentAndExpectedFunction(string outputContent, string expectedContent);

        /// <summary>
        /// Fixed path under the temp folder. The constructor recursively deletes this folder, so
        /// concurrent runs or instances share and wipe it.
        /// </summary>
        private static readonly string TempDirectoryName = Path.Combine(IOUtils.TempDirectory, "cc_tests_tmp_dir");

        /// <summary>
        /// Name of the style item the three-resource overload reads next to the transformed item.
        /// </summary>
        private const string GeneratedStyleFileName = "output.html";
        private DirectoryInfo tmpDirectory;
        private DirectoryInfo repositoryDirectory;
        protected DirectoryInfo TempDirectory
        {
            get { return tmpDirectory; }
            set { tmpDirectory = value; }
        }

        /// <summary>
        /// Deletes and recreates the temp folder. CreateOrCleanDirectory and RunTransformation rely
        /// on TempDirectory being set here.
        /// </summary>
        public TestAndCompareKatalyzerExecution()
        {
            this.CreateOrCleanRepositoryDirectory();
        }

        /// <summary>
        /// Clearing storage keeps items from an earlier test from leaking into this run's folders.
        /// </summary>
        public void ResetGlobalState()
        {
            TestingStorage.Reset();

            StaticMessagingManager.Instance.Initialize("log.txt");
        }

        #region Private Methods
        private IContentItem<string> RunTransformation(string inputFileResource, string configFileResource, Assembly resourceAssembly)
        {
            this.ResetGlobalState();

            string sourceDirectory = CreateOrCleanSourceDirectory();
            CreateOrCleanExpectedDirectory();
            string output = CreateOrCleanTargetDirectory();
  
            // "Tests.Config.transform.xml" gives "transform.xml". A missing token makes IndexOf
            // return -1, so the first seven characters are dropped instead.
            string configFileName = configFileResource.Substring(configFileResource.IndexOf(".Config.") + ".Config.".Length);
            string sourceFileName = inputFileResource.Substring(inputFileResource.IndexOf(".Source.") + ".Source.".Length);
            
            // The config goes to a real file because ConfigureLauncher and registry.Load read it
            // by path.
            string fileName = Path.Combine(TempDirectory.FullName, configFileName);

            using (Stream inputStream = resourceAssembly.GetManifestResourceStream(inputFileResource))
            using (StreamReader inputReader = new StreamReader(inputStream))
            {
                string inputXml = inputReader.ReadToEnd();
                string sourceitemPath = MemoryStorageUtils.PathCombine(sourceDirectory, sourceFileName);
                // The source lives only in memory, at /Source/<name> in the input storage.
                MemoryStorageUtils.CreateContentItemWithPath(sourceitemPath, inputXml, TestingStorage.Input);
            }
            SaveResourceToLocation(fileName, configFileResource, resourceAssembly);

            ExecuteAggiornoTransformation(sourceDirectory, output, fileName);
            // The result is looked up in the output storage under /Output with the same file name
            // as the source.
            return MemoryStorageUtils.RetrieveRequired<IContentItem<string>>(TestingStorage.Output, MemoryStorageUtils.PathCombine(output, sourceFileName));
        }
        protected void CallWithTransformationResult(string inputFileResource, string configFileResource, Assembly resourceAssembly, AssertsContentFunction func)
        {
            IContentItem<string> element = this.RunTransformation(inputFileResource, configFileResource, resourceAssembly);
            
            func(element.Content);
        }

        protected void CallWithTransformationResultAndExpected(string inputFileResource, string expectedFileResource, string configFileResource, Assembly resourceAssembly, AssertsContentAndExpectedFunction func)
        {
            this.CreateOrCleanExpectedDirectory();
            IContentItem<string> element = this.RunTransformation(inputFileResource, configFileResource, resourceAssembly);

            string expected = AssemblyUtils.ReadResourceFromAssembly(expectedFileResource, resourceAssembly);
            string content = element.Content;
            func(content, expected);
        }


        protected void CallWithTransformationResultAndExpected(string inputFileResource, string expectedFileResource, string expectedCssFileResource, string configFileResource, Assembly resourceAssembly, AssertsContentAndExpectedFunction func, AssertsContentAndExpectedFunction funcStyleResult)
        {
            CreateOrCleanExpectedDirectory();
            IContentItem<string> element = this.RunTransformation(inputFileResource, configFileResource, resourceAssembly);
            
            string expected = AssemblyUtils.ReadResourceFromAssembly(expectedFileResource, resourceAssembly);
            string expectedCss = AssemblyUtils.ReadResourceFromAssembly(expectedCssFileResource, resourceAssembly);

            string content = element.Content;
            // The style item is looked up under output.html, in the folder that ItemPath derives
            // from the result's full path.
            string contentStyle = MemoryStorageUtils.RetrieveRequired<IContentItem<string>>(TestingStorage.Output, MemoryStorageUtils.PathCombine(MemoryStorageUtils.ItemPath(element.FullPath), GeneratedStyleFileName)).Content;
            // If this callback throws, the style check below never runs.
            func(content, expected);
            funcStyleResult(contentStyle, expectedCss);
        }

        /// <summary>
        /// Runs the transformation the config file lists (a TransformationList) with its default
        /// arguments over the input storage, in this domain so that it shares TestingStorage, then
        /// hands the output folder over to the output storage.
        /// </summary>
        protected void ExecuteAggiornoTransformation(string sourceDirectory, string targetDirectory, string configFile)
        {
            AggiornoLauncher launcher = new AggiornoLauncher();
            // Copies the config text into input storage at /Config/Config.xml and points the
            // launcher at the two memory folders.
            ConfigureLauncher(sourceDirectory, targetDirectory, configFile, launcher);

            TransformationRegistry registry = new TransformationRegistry();
            registry.Load(configFile);
            // Only the first transformation listed in the config is executed.
            ITransformation transformation = registry.Transformations[0];
            IContext context = new BasicContextGenerator().GenerateContext(string.Empty, null, null, null, StaticMessagingManager.Instance);
            ITransformationArgs args = transformation.CreateArguments();
            // Default parameters become context attributes. Assignment by key means a repeated key
            // keeps its last value, and null arguments add none.
            if (args != null)
            {
                foreach (var argument in args.CreateDefaultParameters())
                {
                    context.GenAttributes[argument.Key] = argument.Value;
                }
            }
            launcher.StartProcess(transformation, new ExecutionState(TestingStorage.Input, context, StaticMessagingManager.Instance, new AggiornoServiceProvider(context)));

            // The transformation writes into the input storage. Its output folder is deleted
            // there, the placeholder /Output in output storage is deleted, and the produced folder
            // is added under the output root, where RunTransformation reads it.
            IStorageFolder output = TestingStorage.Input.RetrieveRequired<IStorageFolder>(targetDirectory);
            output.Delete();
            TestingStorage.Output.RetrieveRequired(targetDirectory).Delete();
            TestingStorage.Output.RootFolder.AddChild(output);
        }

        private static void ConfigureLauncher(string sourceDirectory, string targetDirectory, string configFile, AggiornoLauncher launcher)
        {
            string configFileContent = IOUtils.ReadFile(configFile); 
            launcher.ConfigurationItemName = @"/Config/Config.xml";
            MemoryStorageUtils.CreateContentItemWithPath(launcher.ConfigurationItemName, configFileContent, TestingStorage.Input);
            launcher.InputDirectory = sourceDirectory;
            launcher.OutputDirectory = targetDirectory;
            launcher.UseInnerSourceDirectory = false;
        }

        /// <summary>
        /// Copies a resource's whole text to a disk file, replacing any file already at that path.
        /// </summary>
        protected static void SaveResourceToLocation(string targetName, string fullResourceName, Assembly resourceAssembly)
        {
            using (StreamReader r = new StreamReader(resourceAssembly.GetManifestResourceStream(fullResourceName)))
            {
                StreamWriter wr = new StreamWriter(targetName);
                wr.Write(r.ReadToEnd());
                wr.Flush();
                wr.Close();
            }
        }

        protected string CreateOrCleanSourceDirectory()
        {
            // Recreates an empty /Source folder in input storage and returns its path.
            var result = TestingStorage.Input.Retrieve(@"/Source");
            if (result.Found)
            {
                result.Element.Delete();
            }

            TestingStorage.Input.CreateFolder(TestingStorage.Input.RootFolder, "Source");
            return @"/Source";
        }

        protected string CreateOrCleanExpectedDirectory()
        {
            return this.CreateOrCleanDirectory("expected");
        }

        protected string CreateOrCleanTargetDirectory()
        {
            // Deletes any /Output left in output storage, then creates a fresh one under the
            // output root.
            var result = TestingStorage.Output.Retrieve(@"/Output");
            if (result.Found)
            {
                result.Element.Delete();
            }
            TestingStorage.Input.CreateFolder(TestingStorage.Output.RootFolder, "Output");
            return @"/Output";
        }

        protected string CreateOrCleanDirectory(string dirName)
        {
            // "expected" becomes an empty folder <temp>\cc_tests_tmp_dir\expected, deleted
            // recursively first if it exists.
            DirectoryInfo directory = new DirectoryInfo(Path.Combine(this.tmpDirectory.FullName, dirName));
            if (directory.Exists)
            {
                directory.Delete(true);
            }
            directory.Create();
            return directory.FullName;
        }

        private void CreateOrCleanRepositoryDirectory()
        {
            tmpDirectory = new DirectoryInfo(TempDirectoryName);
            if (tmpDirectory.Exists)
            {
                tmpDirectory.Delete(true);
            }
            tmpDirectory.Create();
            repositoryDirectory = new DirectoryInfo(Path.Combine(tmpDirectory.FullName, "rep"));
            repositoryDirectory.Create();
        }


        #endregion private methods
    }
}

namespace TestCommon.Katalyzer
{
    /// <summary>
    /// Empty serializable mocks with no members.
    /// </summary>
    [Serializable]
    public class QueryRowMock
    {
    }

    [Serializable]
    public class AdapterContextMock
    {
    }
}
