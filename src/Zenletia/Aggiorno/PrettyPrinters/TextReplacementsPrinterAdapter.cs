/*
 * Turns one stored TextChangeSet into three storage items. The first is the source file with the
 * changes applied, placed under BaseOutputPath. The second is a navigation tracking XML written by
 * an offset tracker. The third is a marker copy of the file, built from the adjusted changes with
 * deletions left out. The tracking file and the marker copy go in a FileChanges subfolder of the
 * output path, named after the output item. MarkerGeneratorForOutput builds the change set used
 * for that marker copy.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters
{
	[Serializable]
	public class TextReplacementsPrinterAdapter : BaseFileSystemExporterAdapter
	{
		/// <summary>
		/// Subfolder of BaseOutputPath for the tracking file and the marker copy.
		/// </summary>
		private const string FileChangesDirectoryName = "FileChanges";

		private string baseInputPath;

		/// <summary>
		/// Default paths are "/Output" for results and "/Source" for inputs, and callers may
		/// replace them before Execute.
		/// </summary>
		public TextReplacementsPrinterAdapter()
		{
			ReadCodeReg.RegisterElements();
			BaseOutputPath = "/Output";
			this.baseInputPath = "/Source";
		}
		
		public void setBaseInputPath(string directoryName)
		{
			this.baseInputPath = directoryName;
		}

		/// <summary>
		/// The tracker's output is decoded as UTF-8 text before it is stored as a string content
		/// item.
		/// </summary>
		private static void WriteChangesTrackingToStorage(NavigationTrackerType navigationTrackerType, string outputFile, IMemoryStorage storage)
		{
			using (MemoryStream output = new MemoryStream())
			{
				navigationTrackerType.Write(output);
				// Write closes the stream; ToArray still gives the bytes written.
				MemoryStorageUtils.CreateContentItemWithPath(outputFile, Encoding.UTF8.GetString(output.ToArray()), storage);
			}
		}

		private static void WriteChangesToStorage(TextChangeSet changeSet, string outputFile, string content, IMemoryStorage storage)
		{
			using (StringReader reader = new StringReader(content))
			{
				using (StringWriter writer = new StringWriter())
				{
					GenerateTargetFile(changeSet, reader, writer);
					writer.Flush();
					MemoryStorageUtils.CreateContentItemWithPath(outputFile, writer.ToString(), storage);
				}
			}
		}

		public static void GenerateTargetFile(TextChangeSet changeSet, TextReader input, TextWriter output)
		{
			TextChangesApplier changesApplier = new TextChangesApplier(changeSet, input, output);
			changesApplier.ApplyChanges();
		}

		/// <summary>
		/// Disposing the StreamReader and StreamWriter also closes the input and output streams
		/// passed in, so callers cannot use them afterwards.
		/// </summary>
		public static void GenerateTargetFile(TextChangeSet changeSet, Stream input, Stream output)
		{
			using (TextReader textReader = new StreamReader(input))
			{
				using (TextWriter textWriter = new StreamWriter(output))
				{
					TextChangesApplier changesApplier = new TextChangesApplier(changeSet, textReader, textWriter);
					changesApplier.ApplyChanges();
				}
			}
		}

		public override void Execute(ExecutionState executionState, string elementName)
		{
			XmlDocument doc = Zenletia.Aggiorno.Core.Common.Katalight.WorkflowAction.ReadInputDocument(executionState.Storage, elementName);
			TextChangeSet changeSet = TextChangeSet.ReadFrom(doc.DocumentElement) as TextChangeSet;

			string originalFilePath = changeSet.FilePath;

			string outputItemName = MemoryStorageUtils.ItemName(changeSet.OutputFileName ?? changeSet.FilePath);

			// A relative path is put under baseInputPath. For example, "site/a.aspx" with
			// "/Source" is looked up inside "/Source". A path starting with "/" is used as is.
			string inputFile =
				(this.baseInputPath != null && !originalFilePath.StartsWith("/")) ?
					MemoryStorageUtils.PathCombine(this.baseInputPath, originalFilePath) :
					changeSet.FilePath;

			string fileChangesDirectoryPath = MemoryStorageUtils.PathCombine(BaseOutputPath, FileChangesDirectoryName);

			string outputFile = MemoryStorageUtils.PathCombine(BaseOutputPath, outputItemName);

			// For an item name "a.aspx", the FileChanges folder gets "a.aspx.Changes.Out" and
			// "a.aspx.nav.xml".
			string outputChangesOutputFile = MemoryStorageUtils.PathCombine(fileChangesDirectoryPath, outputItemName + ".Changes.Out");
			string outputTrackingFile = MemoryStorageUtils.PathCombine(fileChangesDirectoryPath, outputItemName + ".nav.xml");

			IStorageItem inputStorageItem = MemoryStorageUtils.RetrieveRequired(executionState.Storage, inputFile);
			OffsetChangesTracker changesTracker = new OffsetChangesTrackerForExplain();
			MarkerGeneratorForOutput markerGenerator = new MarkerGeneratorForOutput();
			
			string inputFileContent = ((IContentItem<string>)inputStorageItem).Content;

			// All three outputs start from the same change set and the same original text, so each
			// one reflects the source file and not the other outputs.
			WriteChangesTrackingToStorage(changesTracker.TrackNavigationChanges(changeSet), outputTrackingFile, executionState.Storage);
			WriteChangesToStorage(changeSet, outputFile, inputFileContent, executionState.Storage);
			WriteChangesToStorage(markerGenerator.GenerateMarkersChanges(changeSet), outputChangesOutputFile, inputFileContent, executionState.Storage);
		}
	}

	/// <summary>
	/// Builds a change set for the marker output. The input changes are adjusted first, then every
	/// DeleteChange is dropped while all other changes are kept in their adjusted order.
	/// </summary>
	public class MarkerGeneratorForOutput
	{
		private readonly TextChangesAdjuster adjuster = new TextChangesAdjuster(); 
		
		public TextChangeSet GenerateMarkersChanges(TextChangeSet changeSet)
		{
			TextChangeSet markerChangeSet = new TextChangeSet();
			TextChangeSet adjustedChangeSet = adjuster.Adjust(changeSet);

			foreach (AbstractTextChange change in adjustedChangeSet.Changes)
			{
				// Dropping deletions leaves the original text in place in the marker copy, and all
				// other adjusted changes are still applied.
				if(!(change is DeleteChange))
				{
					markerChangeSet.Changes.Add(change);
				}
			}
			return markerChangeSet;
		}
	}
}
