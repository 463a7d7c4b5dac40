/*
 * Merges navigation info computed separately for each selected fragment of a file into one
 * navigation document for the whole file. ProcessInputDocument walks the file's selections in
 * order, reads the fragment stored under each selection's 1-based index, and moves every change's
 * input and output ranges into whole-file coordinates. It then writes the merged tracker XML to
 * the output folder. linesOffset and colsOffset carry the size change of earlier changes forward:
 * they are reset for each file but shared across that file's selections.
 */
using System.Collections.Generic;
using System.IO;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.Aggiorno.Adapters
{
    public class PartialNavigationInfoMerger : BasePartialResultsMerger
    {
        private int linesOffset;
        private int colsOffset;

        public PartialNavigationInfoMerger(string inputFormat, string outputFormat, IStorageFolder documentsFolder,
                                       IStorageFolder fragmentsFolder, IStorageFolder outputFolder)
            : base(inputFormat, outputFormat, documentsFolder, fragmentsFolder, outputFolder)
        {

        }
        protected override void ProcessInputDocument(IFileType @file, StringReader reader)
        {
            int indx = 1;
            linesOffset = 0;
            colsOffset = 0;
            List<ChangeType> changes = new List<ChangeType>();
            foreach (ISelection selection in (@file.SelectionsList))
            {
                IRangeType selectionRange = selection.TheRange;
                var fragment = (IContentItem<string>)fragmentsFolder.GetByName(FormatInput(@file.Name, indx));
                NavigationTrackerType navigationTracker = NavigationTrackerType.Read(fragment.Content);

                foreach (ChangeType change in navigationTracker.Changes)
                {
                    // The change is adjusted before the offsets are updated, so its own offset
                    // moves only the output ranges of the changes after it.
                    changes.Add(AdjustChange(change, selectionRange));
                    UpdateOffsets(change);
                }

                indx++;
            }
            string navInfo = NavigationTrackerFactory.CreateNavigationTracker(changes).ToXmlDocument().InnerXml;
            MemoryStorageUtils.CreateContentItemInFolder(FormatOutput(@file.Name), navInfo, outputFolder);
        }
        /// <summary>
        /// Offset.First is the line shift and Offset.Second the column shift. Example: shifts (0,3)
        /// then (0,2) give 0 lines and 5 columns; a following (1,4) gives 1 line and 4 columns,
        /// because a line shift resets the column shift.
        /// </summary>
        private void UpdateOffsets(ChangeType change)
        {
            linesOffset += change.Offset.First;
            if (change.Offset.First == 0)
                colsOffset += change.Offset.Second;
            else
                colsOffset = change.Offset.Second;
        }

        ChangeType AdjustChange(ChangeType change, IRangeType selectionRange)
        {
            IRangeType adjustedInput = AdjustRange(selectionRange, change.Input, 0, 0);
            IRangeType adjustedOutput = AdjustRange(selectionRange, change.Output, linesOffset, colsOffset);
            return NavigationTrackerFactory.CreateChange(adjustedInput, adjustedOutput);
        }

        IRangeType AdjustRange(IRangeType selectionRange, IRangeType range, int acumulatedlinesOffset, int acumulatedColsOffset)
        {
            return NavigationTrackerFactory.CreateRange(
                    selectionRange.StartLine + range.StartLine + acumulatedlinesOffset - 1,
                    range.StartLine == 1 ? range.StartColumn + selectionRange.StartColumn + acumulatedColsOffset - 1 : range.StartColumn,
                    selectionRange.StartLine + range.EndLine + acumulatedlinesOffset - 1,
                    range.EndLine == 1 ? range.EndColumn + selectionRange.StartColumn + acumulatedColsOffset : range.EndColumn);
        }
    }
}
