/*
 * Applies a replacement template to selected ranges of documents held in memory. It reads a
 * selection XML that lists files and ranges. For each range it finds the search-and-replace task
 * whose original file name and coordinates are equal, renders the replacement from that task's
 * bindings, and records a ReplaceChange. Each file's changes are sorted, applied to the document
 * text, and turned into a navigation tracker. The result is keyed by file Name, and only files
 * listed in the selection appear in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Replacement;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.XHtml;
using ASPNETParser;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.EntryPoints
{
	public class DocumentsInMemoryEntryPoint
	{
		public Dictionary<string, Pair<string, NavigationTrackerType>> ApplyReplacements (Dictionary<string, string> documents, string selectionXmlFileContents, string replacement, List<IAggiornoTask> tasks)
		{
			var modifiedDocuments = new Dictionary<string, Pair<string, NavigationTrackerType>> ();
			
			XmlDocument selectionFile = new XmlDocument ();
			// With no resolver, external DTDs and entities referenced by the selection XML are not
			// fetched.
			selectionFile.XmlResolver = null;
			selectionFile.LoadXml (selectionXmlFileContents);
			
			XmlNamespaceManager xmlNsManager = new XmlNamespaceManager (selectionFile.NameTable);
			xmlNsManager.AddNamespace ("tr", "urn:textranges.ais");
			
			foreach (XmlElement fileElement in selectionFile.SelectNodes ("/tr:SelectedFileFragments/tr:Files/tr:File", xmlNsManager)) {
			
				// "Name" is the key into documents, while "OriginalName" is compared with task
				// file names. A missing attribute or document key throws.
				string fileName = fileElement.Attributes ["Name"].Value;
				string originalFileName = fileElement.Attributes ["OriginalName"].Value;
				
				List<AbstractTextChange> textChanges = new List<AbstractTextChange> ();
				
				//recorro la seleccion para realizar los cambios
				foreach (XmlElement selectionRange in fileElement.SelectNodes ("tr:Selections/tr:Selection/tr:Range", xmlNsManager)) {
					
					int[] coordinates = new int[] {
						int.Parse (selectionRange.Attributes ["StartLine"].Value) , 
						int.Parse (selectionRange.Attributes ["StartColumn"].Value), 
						int.Parse (selectionRange.Attributes ["EndLine"].Value) , 
						int.Parse (selectionRange.Attributes ["EndColumn"].Value)
					};
					// Tasks are matched by original file name and the exact range (task positions
					// are zero-based, the ranges one-based); a range with no matching task stops
					// the whole call.
					IAggiornoTask selectedTask = tasks.Find (delegate (IAggiornoTask task)
			                                                 		{
						return task.FileName == originalFileName 
							&& task.StartColumn == coordinates [1] - 1 
							&& task.StartLine == coordinates [0] - 1 
							&& task.EndColumn == coordinates [3] - 1 
							&& task.EndLine == coordinates [2] - 1;
					                                                 		});

					if (selectedTask == null) {
						throw new InvalidOperationException ("Task is not valid");
					}
					else if (!(selectedTask is ISearchAndReplaceTask)) {
						throw new InvalidOperationException ("Task is not valid, selectedTask must be a search and replace task.");
					}
					
					
					IBindingSet bindingSet = ((ISearchAndReplaceTask)selectedTask).MatchResultInformation.Bindings;
					
					// A new applier is built for each range over the full document text, and the
					// text comes from the task's bindings.
					ReplacementApplier applier = new ReplacementApplier (documents [fileName], replacement);
					
					string replacementText = applier.ApplyChanges (bindingSet);
					
					// Start coordinates are passed as read, and the end column is reduced by one,
					// so EndColumn 10 becomes 9.
					textChanges.Add (new ReplaceChange (coordinates [0], coordinates [1], coordinates [2], coordinates [3] - 1, replacementText));
				}
				
				// ordeno los cambios por linea y columna
				StartingPositionComparer comp = new StartingPositionComparer ();
				// Ranges in the XML need not be in position order, so the changes are sorted by
				// starting line and column before the change set is built.
				textChanges.Sort (comp.Compare);
				
				// genero el changeSet
				TextChangeSet changeSet = new TextChangeSet (String.Empty, String.Empty, textChanges);
				
				// aplicar el textChangeSet a un TextChangesApplier
				StringReader originalReader = new StringReader (documents [fileName]);
				StringWriter newWriter = new StringWriter ();
				Zenletia.Aggiorno.PrettyPrinters.TextChangesApplier textChangesApplier = new Zenletia.Aggiorno.PrettyPrinters.TextChangesApplier (changeSet, originalReader, newWriter);
				
				// Reads the original text from the reader and writes the edited text into
				// newWriter.
				textChangesApplier.ApplyChanges ();
				
				OffsetChangesTrackerForExplain tracker = new OffsetChangesTrackerForExplain ();
				NavigationTrackerType navTrack = tracker.TrackNavigationChanges (changeSet);
				
				originalReader.Close ();
				// StringWriter keeps its text after Close, so ToString below still returns the
				// edited document.
				newWriter.Close ();
				
				// The indexer is used, so a file Name listed twice keeps only the result of its
				// last entry.
				modifiedDocuments [fileName] = new Pair<string, NavigationTrackerType> (newWriter.ToString (), navTrack);
			}
			return modifiedDocuments;
		}

		
		
		/// <summary>
		/// Parses an ASP.NET fragment to XML and then into an element tree. The element readers of
		/// the four modules are registered before ReadFrom reads the root. The cast throws if the
		/// root is not an AspNetElement.
		/// </summary>
		private static AspNetElement ParseSelectionFragment (string selectionFragment)
		{
			XmlDocument xmlAspFile = ParserFunctions.ParseASPToXml (selectionFragment, new MessagingManager ());
			
			XHtml.ReadCodeReg.RegisterElements ();
			AspNet.ReadCodeReg.RegisterElements ();
			Decorations.ReadCodeReg.RegisterElements ();
			SimpleHtml.SimpleHtmlRepresentationReadCodeReg.RegisterElements ();
			
			return (AspNetElement)AspNetElement.ReadFrom (xmlAspFile.DocumentElement);
		}
	}
}
