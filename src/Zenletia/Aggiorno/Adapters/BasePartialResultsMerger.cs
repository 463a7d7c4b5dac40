using System;
using System.IO;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.Adapters
{
	/// <summary>
	/// Base class for text fragments merger for given text files
	/// </summary>
	public abstract class BasePartialResultsMerger
	{
		/// <summary>
		/// The folder to be used as output
		/// </summary>
		protected readonly IStorageFolder outputFolder;
		/// <summary>
		/// The documents folder where the original content can be retrieved
		/// </summary>
		private readonly IStorageFolder documentsFolder;
		/// <summary>
		/// The fragments folder where the text fragment replacements are found
		/// </summary>
		protected readonly IStorageFolder fragmentsFolder;
		/// <summary>
		/// The format to be used to add results among files, index of fragment
		/// or something like that
		/// </summary>
		private readonly string inputFormat;
		/// <summary>
		/// The format to be used to save the merging result as a file inside the output folder
		/// </summary>
		private readonly string outputFormat;

		/// <summary>
		/// Protected constructor
		/// </summary>
		protected BasePartialResultsMerger ( string inputFormat, string outputFormat, IStorageFolder documentsFolder, IStorageFolder fragmentsFolder, IStorageFolder outputFolder )
		{
			this.outputFolder = outputFolder;
			this.fragmentsFolder = fragmentsFolder;
			this.outputFormat = outputFormat;
			this.inputFormat = inputFormat;
			this.documentsFolder = documentsFolder;
		}

		/// <summary>
		/// Process documents by their respective fragments and applying
		/// text changes accordingly
		/// </summary>
		public void ProcessDocuments ( ISelectedFileFragmentsType selectedFragments )
		{
			// Each selected file must already exist in the documents folder under the same name;
			// the reader is disposed once that document is processed.
			foreach ( IFileType selections in selectedFragments.FileList )
			{
				IContentItem<string> item = ( IContentItem<string> ) documentsFolder.GetByName ( selections.Name );
				using ( StringReader inputDocReader = new StringReader ( item.Content ) )
				{
					this.ProcessInputDocument ( selections, inputDocReader );
				}
			}
		}

		/// <summary>
		/// inputFormat gets {0} as the file name and {1} as the 1-based fragment index, while
		/// outputFormat gets only {0}.
		/// </summary>
		protected string FormatInput ( string fileName, int index )
		{
			return string.Format ( inputFormat, fileName, index );
		}

		protected string FormatOutput ( string fileName )
		{
			return string.Format ( outputFormat, fileName );
		}

		protected abstract void ProcessInputDocument ( IFileType selections, StringReader inputDocumentReader );
	}

	/// <summary>
	/// This is the default merger of changes for pretty print
	/// </summary>
	public class PartialResultsMerger : BasePartialResultsMerger
	{
		public PartialResultsMerger ( string inputFormat, string outputFormat, IStorageFolder documentsFolder, IStorageFolder fragmentsFolder, IStorageFolder outputFolder )
			: base ( inputFormat, outputFormat, documentsFolder, fragmentsFolder, outputFolder )
		{
		}

		/// <summary>
		/// Process a single document as per its selections.
		/// </summary>
		protected override void ProcessInputDocument ( IFileType selections, StringReader inputDocReader )
		{
			// All fragment replacements for a file are applied in one pass over the original text,
			// and the result is stored in the output folder under the formatted name.
			TextChangeSet changeSet = CreateChangesFromFragments ( selections );
			StringWriter outputDocWriter = new StringWriter ();
			TextChangesApplier applier = new TextChangesApplier ( changeSet, inputDocReader, outputDocWriter );
			applier.ApplyChanges ();
			outputDocWriter.Close ();
			MemoryStorageUtils.CreateContentItemInFolder ( this.FormatOutput ( selections.Name ), outputDocWriter.ToString (), this.outputFolder );
		}

		/// <summary>
		/// This method will retrieve pertinent fragments from fragments folder
		/// and use them to create a text change set
		/// Basically will iterate all ranges setting the insertion content
		/// </summary>
		private TextChangeSet CreateChangesFromFragments ( IFileType file )
		{
			// Fragments are looked up by 1-based selection position, so the order of fragment
			// items must match the order of SelectionsList. A missing fragment, or one that is not
			// string content, stops the whole file with an exception instead of producing a
			// partial merge.
			int index = 1;
			TextChangeSet result = new TextChangeSet ();
			result.FilePath = file.Name;
			foreach ( ISelection selection in file.SelectionsList )
			{
				IRangeType range = selection.TheRange;
				IStorageItem item = fragmentsFolder.GetByName ( FormatInput ( file.Name, index ) );
				if ( item == null || !( item is IContentItem<string> ) )
				{
					throw new InvalidOperationException ( "Fragment not found" );
				}
				IContentItem<string> fragment = ( IContentItem<string> ) item;
				// Each fragment replaces exactly the original range of its selection, so the
				// recorded ranges must refer to the unmodified input document.
				ReplaceChange change = TextChangesFactory.CreateReplaceChange ( range.StartLine, range.StartColumn, range.EndLine, range.EndColumn, fragment.Content );
				result.Changes.Add ( change );
				index++;
			}
			return result;
		}
	}
}
