/*
 * Pretty-prints an XML page tree read from storage back into page text. The file name comes from
 * the tree, and the text is stored under the base output path or its "addedfiles" subfolder. The
 * string setters configure the adapter before Execute runs.
 */
using System;
using System.IO;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;

namespace Zenletia.Aggiorno.Adapters
{
	/// <summary>
	/// A pluggable component that will be used to merge changes made to 
	/// .ast.xml files with the original text documents
	/// </summary>
	[System.Serializable]
	public class PrettyPrintingAdapter : BaseFileSystemExporterAdapter
	{
		#region Properties & attributes
		/// <summary>
		/// Handed unchanged to the pretty printer as its BaseInputPath.
		/// </summary>
		private string baseInputPath;
		private bool useAddedFilesDirectory;

		public void setBaseInputPath ( string baseInputPath )
		{
			this.baseInputPath = baseInputPath;
		}

		/// <summary>
		/// Only the exact, case-sensitive string "true" turns an option on; "True" or null leaves
		/// it false.
		/// </summary>
		public void setAddedFiles ( string useAddedFilesDirectory )
		{
			this.useAddedFilesDirectory = useAddedFilesDirectory == "true";
		}

		public void setPrettyPrintGenerateStyle ( string val )
		{
            this.prettyPrintGenerateStyle = val == "true";
		}

		#endregion

		/// <summary>
		/// The first element in document order that has a fileName attribute names the output, and
		/// "output.html" is used when there is none. With addedfiles on, a fileName of
		/// "Default.aspx" ends up under BaseOutputPath, then "addedfiles", then "Default.aspx".
		/// </summary>
		private string GetOutpuFileName ( XmlNode doc )
		{
			string outputFile = "output.html";
			XmlNode node = doc.SelectSingleNode ( "//*[@fileName]" );
			if ( node != null )
			{
				outputFile = node.Attributes [ "fileName" ].Value;
			}
			if ( !useAddedFilesDirectory )
			{
				outputFile = MemoryStorageUtils.PathCombine ( this.BaseOutputPath, outputFile );
			}
			else
			{
				string addedFilesFolder = MemoryStorageUtils.PathCombine ( this.BaseOutputPath, "addedfiles" );
				outputFile = MemoryStorageUtils.PathCombine ( addedFilesFolder, outputFile );
			}
			return outputFile;
		}

		/// <summary>
		/// Prints the tree to page text; the original fragments are read from the storage.
		/// </summary>
		public override void Execute ( ExecutionState executionState, string elementName )
		{
			XmlDocument doc = ReadInputDocument ( executionState.Storage, elementName );
			using ( StringWriter output = new StringWriter () )
			{
				// Every option must be set before PrettyPrint runs; the file solver lets the
				// printer read original fragments from the same in-memory storage.
				IAspNetDomPrettyPrinter prettyPrinter = AspNetDomPrettyPrinter.Create ( doc, output, null );
				prettyPrinter.BaseInputPath = this.baseInputPath;
				prettyPrinter.FileSolver = new MemoryStorageFileSolver { Storage = executionState.Storage };
				prettyPrinter.PrettyPrintGenerateStyle = this.prettyPrintGenerateStyle;
				prettyPrinter.PrettyPrint ();
				// The stored name is worked out from the input tree, not from the printed text.
				MemoryStorageUtils.CreateContentItemWithPath ( GetOutpuFileName ( doc ), output.ToString (), executionState.Storage );
			}
		}

		/// <summary>
		/// Style generation stays on unless setPrettyPrintGenerateStyle receives something other
		/// than "true".
		/// </summary>
		private bool prettyPrintGenerateStyle = true;
	}
}
