/*
 * Inserts generated stylesheet references into output pages that were already produced, and keeps
 * their change-navigation data in line. Execute resolves the styles, output and extra-files
 * folders, creating the first and last when they are absent, then reads the selected-fragments XML
 * named by the workflow element. For each listed file it loads the per-selection style results and
 * analyzes the output page for where to insert a stylesheet path relative to the project root. Two
 * helpers then edit the page and its explain file. After the page is edited, each insertion is
 * recorded in its navigation file, and earlier recorded changes are shifted down by the inserted
 * lines.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.SpecialNodes;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.PrettyPrinters;

namespace Zenletia.Aggiorno.Adapters
{
	/// <summary>
	/// This adapter will Insert the specific style for a transformation
	/// previous calculation
	/// </summary>
	[Serializable]
	public class StyleInsertionAdapter : WorkflowAction
	{
		private const string EncodedSyrinexCssNameKey = Constants.AggiornoCssNameKeyName;
		/// <summary>
		/// Subfolder of the output folder that holds the navigation and explain files;
		/// ModifyResults and ModifyExplainFiles both cast its lookup to a folder.
		/// </summary>
		private const string FileChangesDirectoryName = "FileChanges";

		/// <summary>
		/// The file name is followed directly by the 1-based selection index, so "page.aspx" with
		/// index 2 reads "page.aspx2.styles".
		/// </summary>
		private const string GeneratedStyleTemplate = "{0}{1}.styles";
		/// <summary>
		/// For "page.aspx" the navigation item is "page.aspx.nav.xml" and the explain output is
		/// "page.aspx.Changes.Out", both inside FileChanges.
		/// </summary>
		private const string NavigationFileNameTemplate = "{0}.nav.xml";
		private const string ExplainOutputFileTemplate = "{0}.Changes.Out";

		/// <summary>
		/// Execute creates the styles and extra-files folders when they are missing, but the output
		/// folder must already exist.
		/// </summary>
		private string stylesFolder = "/Styles";
		private string baseOutputPath = "/Output";
		private string extraFilesPath = "/ExtraFiles";

		private static void ProcessRanges ( ISelectedFileFragmentsType fragments, IStorageFolder stylesStorageFolder, IStorageFolder extraFilesFolder, IStorageFolder outputFolder, ExecutionState executionState )
		{
			string relativePath;
			StyleResultCollection stylesCollection;
			foreach ( IFileType file in fragments.FileList )
			{
				// This relative path becomes the prefix of the stylesheet path built in
				// AppendStyleForFile.
				relativePath = IOUtils.GetRelativePathFromRoot ( fragments.RootPath, file.OriginalName );
				executionState.MessagingManager.CurrentFilePath = file.OriginalName;
				stylesCollection = CollectStyleResults ( stylesStorageFolder, file, fragments.RootPath );
				AppendStyleForFile ( file, relativePath, stylesCollection, extraFilesFolder, outputFolder, executionState );
			}
		}

		private static StyleResultCollection CollectStyleResults ( IStorageFolder stylesStorageFolder, IFileType file, string pathToProjectRoot )
		{
			List<TransformationStyleResult> styleResults = new List<TransformationStyleResult> ();
			// The index advances for every selection, including those whose result is
			// NoStyleNeeded, so the n-th selection always reads styles item n.
			int index = 1;
			IStorageItem item;
			XmlDocument document;
			TransformationStyleResult stylesResult;

			foreach ( ISelection selection in file.SelectionsList )
			{
				item = stylesStorageFolder.GetByName ( string.Format ( GeneratedStyleTemplate, file.Name, index ) );
				document = new XmlDocument ();
				// Every selection needs a styles item with XML content, and its root element is
				// parsed into a TransformationStyleResult.
				document.LoadXml ( ( ( IContentItem<string> ) item ).Content );
				stylesResult = ( TransformationStyleResult ) TransformationStyleResult.ReadFrom ( document.DocumentElement );
				// Selections that need no style are dropped, so the collection can be shorter than
				// the selection list, or empty.
				if ( stylesResult.StyleResult != TransformationStyleResult.StyleResultKind.NoStyleNeeded )
				{
					styleResults.Add ( stylesResult );
				}
				index++;
			}
			return new StyleResultCollection ( styleResults, pathToProjectRoot );
		}

		private static void AppendStyleForFile ( IFileType file, string relativePathToRoot, StyleResultCollection styleResults, IStorageFolder extraFilesFolder, IStorageFolder outputFolder, ExecutionState executionState )
		{
			// The page edited here is the merged page in the output folder under the file's name,
			// not the original source.
			IContentItem<string> pendingFile = ( IContentItem<string> ) outputFolder.GetByName ( file.Name );
			// The file's relative path to the root is joined with the css name to form the path
			// written into the page.
			string syrinexCssPath = MemoryStorageUtils.PathCombine ( relativePathToRoot, GetSyrinexCssName ( executionState.ServiceProvider ) );
			// Both helpers below work from this one analysis, which is taken before either of them
			// edits anything; the page is handled first, then its explain file.
			StyleInsertionInfo insertionInfo = StyleInsertionInfo.Analyze ( pendingFile.Content, syrinexCssPath, executionState.MessagingManager);
			ModifyResults ( insertionInfo, file.Name, styleResults, extraFilesFolder, outputFolder, executionState );
			ModifyExplainFiles ( insertionInfo, file, styleResults, extraFilesFolder, outputFolder, executionState );
		}

		/// <summary>
		/// A css name stored in the context's generated attributes overrides the default
		/// "Aggiorno.css".
		/// </summary>
		private static string GetSyrinexCssName ( IAggiornoServiceProvider serviceProvider )
		{
			IContext context = serviceProvider.GetContext ();
			string result = "Aggiorno.css";
			if ( context.GenAttributes.ContainsKey ( EncodedSyrinexCssNameKey ) )
			{
				// The attribute is cast to string, so a value of any other type throws an
				// InvalidCastException.
				result = ( string ) context.GetAttribute ( EncodedSyrinexCssNameKey );
			}
			return result;
		}

		private static void ModifyExplainFiles ( StyleInsertionInfo insertionInfo, IFileType file, StyleResultCollection styleResults, IStorageFolder extraFilesFolder, IStorageFolder outputFolder, ExecutionState executionState )
		{
			StyleInsertionHelperForExplain helper = new StyleInsertionHelperForExplain ( executionState.ServiceProvider );
			// The explain file for "page.aspx" is "page.aspx.Changes.Out" in FileChanges; it is
			// edited with the same insertion info as the page.
			IStorageFolder folder = ( IStorageFolder ) outputFolder.GetByName ( FileChangesDirectoryName );
			helper.ModifyFile ( insertionInfo, string.Format ( ExplainOutputFileTemplate, file.Name ), styleResults, extraFilesFolder, folder, executionState );
		}

		private static void ModifyResults ( StyleInsertionInfo insertionInfo, string fileName, StyleResultCollection styleResults, IStorageFolder extraFilesFolder, IStorageFolder outputFolder, ExecutionState executionState )
		{
			StyleInsertionHelper helper = new StyleInsertionHelper ( executionState.ServiceProvider );
			// Each insertion result carries a target file name, an insertion line and column, and
			// the inserted text, and these drive the navigation update below.
			StyleInsertionResults insertionResults = helper.ModifyFile ( insertionInfo, fileName, styleResults, extraFilesFolder, outputFolder, executionState );
			IContentItem<string> navContent;
			NavigationTrackerType original, modified;
			List<ChangeType> changes;
			ChangesCalculator calculator;
			Pair<int, int> linesAndColumns, affectedLineRange;

			foreach ( StyleInsertionResult result in insertionResults )
			{
				IStorageFolder changesContainer = ( IStorageFolder ) outputFolder.GetByName ( FileChangesDirectoryName );
				navContent = ( IContentItem<string> ) changesContainer.GetByName ( string.Format ( NavigationFileNameTemplate, result.FileName ) );
				// Navigation is updated only when the target has a "{name}.nav.xml" item in
				// FileChanges; otherwise the result is skipped.
				if ( navContent != null )
				{
					original = GetNavigation ( navContent );
					changes = new List<ChangeType> ();
					calculator = new ChangesCalculator ();
					linesAndColumns = LineColumnMapper.CoordinatesOfLastChar ( result.InsertedText );
					affectedLineRange = new Pair<int, int> ( linesAndColumns.First - 1, linesAndColumns.Second + 1 );
					// The new insertion goes first in the list, with a zero-width input range at
					// the insertion point.
					changes.Add ( calculator.GetNextChange ( NavigationTrackerFactory.CreateRange ( result.InsertionLine, result.InsertionColumn, result.InsertionLine, result.InsertionColumn ), affectedLineRange, ChangeCategory.Insert ) );
					// A stored tracker may carry no change list, and then only the insertion is
					// written.
					if ( original.Changes != null )
					{
						foreach ( ChangeType change in original.Changes )
						{
							// Only output ranges move; input ranges keep their coordinates, and
							// each change keeps its category.
							changes.Add ( NavigationTrackerFactory.CreateChange ( change.Input, AdjustLine ( change.Output, affectedLineRange.First ), change.Category ) );
						}
					}
					modified = NavigationTrackerFactory.CreateNavigationTracker ( changes );
					// The rebuilt tracker replaces the content of the same storage item.
					navContent.Content = modified.ToXmlDocument ().OuterXml;
				}
			}
		}

		private static IRangeType AdjustLine ( IRangeType before, int linesOffset )
		{
			// Start and end lines both move by the offset and columns stay put, so with an offset
			// of 3 a range from 5:2 to 6:8 becomes 8:2 to 9:8.
			return NavigationTrackerFactory.CreateRange ( before.StartLine + linesOffset, before.StartColumn, before.EndLine + linesOffset, before.EndColumn );
		}

		private static NavigationTrackerType GetNavigation ( IContentItem<string> navContent )
		{
			NavigationTrackerType result;
			// A missing item yields an empty tracker rather than an error.
			if ( navContent == null )
			{
				result = NavigationTrackerFactory.CreateNavigationTracker ( new List<ChangeType> () );
			}
			else
			{
				result = NavigationTrackerType.Read ( navContent.Content );
			}
			return result;
		}


		public override void Execute ( ExecutionState executionState, string elementName )
		{
			SearchResult<IStorageItem> stylesFolderSearch = executionState.Storage.Retrieve ( stylesFolder );
			SearchResult<IStorageItem> outputFolderSearch = executionState.Storage.Retrieve ( baseOutputPath );
			SearchResult<IStorageItem> extraFilesFolderSearch = executionState.Storage.Retrieve ( extraFilesPath );
			if ( !stylesFolderSearch.Found )
			{
				executionState.Storage.CreatePath ( stylesFolder );
				stylesFolderSearch = executionState.Storage.Retrieve ( stylesFolder );
			}
			if ( !extraFilesFolderSearch.Found )
			{
				// The extra-files folder is made directly under the root from the path without its
				// leading slash, unlike the styles folder, which uses CreatePath.
				executionState.Storage.CreateFolder ( executionState.Storage.RootFolder, extraFilesPath.TrimStart ( '/' ) );
				extraFilesFolderSearch = executionState.Storage.Retrieve ( extraFilesPath );
			}
			// Only the output and extra-files lookups decide whether processing runs; the styles
			// folder was created above if it was missing.
			if ( outputFolderSearch.Found && extraFilesFolderSearch.Found )
			{
				//Create document fragment
				IContentItem<string> xmlSelectedFragments = ( IContentItem<string> ) MemoryStorageUtils.RetrieveRequired ( executionState.Storage, elementName );
				ISelectedFileFragmentsType selectedFragments = SelectedFileFragmentsType.Read ( xmlSelectedFragments.Content );
				ProcessRanges ( selectedFragments, ( IStorageFolder ) stylesFolderSearch.Element, ( IStorageFolder ) extraFilesFolderSearch.Element, ( IStorageFolder ) outputFolderSearch.Element, executionState );
			}
			else
			{
				// Found folders contribute empty strings, so when only the output folder is
				// missing the list reads ",/Output,".
				string missingFolders = string.Join ( ",",
					stylesFolderSearch.Found ? string.Empty : stylesFolder,
					outputFolderSearch.Found ? string.Empty : baseOutputPath,
					extraFilesFolderSearch.Found ? string.Empty : extraFilesPath );
				throw new InvalidOperationException ( "At least one expected storage folders was not available:" + missingFolders );
			}
		}
	}
}
