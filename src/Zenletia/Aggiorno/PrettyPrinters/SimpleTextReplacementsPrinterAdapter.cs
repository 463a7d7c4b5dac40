/*
 * Reads a stored TextChangeSet, loads the source text it names from execution storage, applies the
 * changes, and stores the rewritten text under BaseOutputPath. The setters configure where source
 * files are looked up and whether output goes into an "addedfiles" subfolder, so they must be
 * called before Execute to have any effect.
 */
using System;
using System.IO;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters
{
	[Serializable]
	public class SimpleTextReplacementsPrinterAdapter : BaseFileSystemExporterAdapter
	{ 
		/// <summary>
		/// When null, the change set's FilePath is used as the storage path unchanged.
		/// </summary>
		private string baseInputPath;
		private bool addedFiles;
	
		public SimpleTextReplacementsPrinterAdapter()
		{
			ReadCodeReg.RegisterElements();
		} 
		
		public void setBaseInputPath(string directoryName)
		{
			this.baseInputPath = directoryName;
		}

		public void setAddedFiles(string addedFilesString)
		{
			// Only the exact string "true" turns this on; "True", other text or null leave it
			// false.
			this.addedFiles = (addedFilesString == "true");
		}

		/// <summary>
		/// Reads the original text from input and writes the text with the change set applied to
		/// output.
		/// </summary>
		public static void GenerateTargetFile(TextChangeSet changeSet, TextReader input, TextWriter output)
		{
			TextChangesApplier changesApplier = new TextChangesApplier(changeSet, input, output);
			changesApplier.ApplyChanges();
		} 

		/// <summary>
		/// Applies one stored change set to its source file and writes only the rewritten file.
		/// </summary>
		public override void Execute(ExecutionState executionState, string elementName)
		{
			XmlDocument doc = WorkflowAction.ReadInputDocument(executionState.Storage, elementName);
			TextChangeSet changeSet = (TextChangeSet)TextChangeSet.ReadFrom(doc.DocumentElement);

			// The base path is combined with FilePath even when FilePath is already rooted.
			string inputFile = this.baseInputPath != null ? MemoryStorageUtils.PathCombine(this.baseInputPath, changeSet.FilePath) : changeSet.FilePath;
			// OutputFileName takes precedence over FilePath, and only its item name is kept, so
			// every output lands directly in the output directory.
			string outputFile = MemoryStorageUtils.PathCombine(CreateAddedFilesOutputDirectory(), MemoryStorageUtils.ItemName(changeSet.OutputFileName ?? changeSet.FilePath));
			// RetrieveRequired is used, and the item is expected to hold string content.
			string inputFileContent = ((IContentItem<string>)MemoryStorageUtils.RetrieveRequired(executionState.Storage, inputFile)).Content;

			using (StringReader reader = new StringReader(inputFileContent))
			{
				using (StringWriter writer = new StringWriter())
				{
					GenerateTargetFile(changeSet, reader, writer);
					MemoryStorageUtils.CreateContentItemWithPath(outputFile, writer.ToString(), executionState.Storage);
				}
			}
		}

		private string CreateAddedFilesOutputDirectory()
		{
			string outputDir = BaseOutputPath;
			// With addedFiles set, output goes to BaseOutputPath plus "addedfiles"; otherwise it
			// goes to BaseOutputPath itself.
			if (this.addedFiles)
			{
				outputDir = MemoryStorageUtils.PathCombine(outputDir, "addedfiles");
			}

			return outputDir;
		}
	}
}
