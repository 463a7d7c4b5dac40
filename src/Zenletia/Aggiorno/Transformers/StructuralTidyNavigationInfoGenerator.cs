using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Adapters;
using Zenletia.Aggiorno.SharedCommon.DesignPatterns;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.Core.Common.Utils;
using System.Xml;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.Aggiorno.Transformers
{
    /// <summary>
    /// Navigation information generator for the fix structural tidy syntax elements workflow.
    /// </summary>
    public class StructuralTidyNavigationInfoGenerator : ICustomNavigationInfoGeneratorObserver<PrettyPrintInfo>
    {
        /// <summary>
        /// List of changes of the navigation object.
        /// </summary>
        private readonly List<ChangeType> navigationChanges = new List<ChangeType>();

        /// <summary>
        /// Document decorations manager.
        /// </summary>
        private XmlDomAspNetDocumentHelper xmlDomHelper = null;

        #region ICustomNavigationInfoGeneratorObserver Implementation

        /// <summary>
        /// Create the navigation object.
        /// </summary>
        /// <returns></returns>
        public NavigationTrackerType CreateNavigationInfo()
        {
            // Changes are sorted by output position before the tracker is built, because Notify
            // receives them in print order, not position order.
            return NavigationTrackerFactory.CreateNavigationTracker(SortChanges());
        }

        /// <summary>
        /// Fill the list of navigation changes according to the pretty printer information.
        /// </summary>
        /// <param name="prettyPrintInfo"></param>
        public void Notify(PrettyPrintInfo prettyPrintInfo)
        {
            // The helper is built lazily from the first notification's namespace manager and then
            // reused for every later element.
            InitDecorationsManager(prettyPrintInfo);

            var motionNode = xmlDomHelper.GetOriginalPositionDecoration(prettyPrintInfo.PrintedElement);

            // A moved decoration wins over an inserted one, and an inserted one over a removed
            // one; an element yields changes for at most one of the three kinds.
            if (motionNode != null)
            {
                navigationChanges.AddRange(CreateMovedTagInfo(prettyPrintInfo, motionNode));
                return;
            }

            var insertionNode = xmlDomHelper.GetNewInsertedElementDecoration(prettyPrintInfo.PrintedElement);

            if (insertionNode != null)
            {
                navigationChanges.AddRange(CreateInsertedTagInfo(prettyPrintInfo, insertionNode));
                return;
            }

            var deletedElementNode = xmlDomHelper.GetRemovedDecorationXmlNode(prettyPrintInfo.PrintedElement);

            if (deletedElementNode != null)
            {

                navigationChanges.AddRange(CreateRemovedTagInfo(prettyPrintInfo, deletedElementNode));
            }
        }



        /// <summary>
        /// Clear the list of navigation objects.
        /// </summary>
        public void Reset()
        {
            // Only the change list is cleared; the decorations helper and its namespace manager
            // are kept for the next document.
            navigationChanges.Clear();
        }

        #endregion


        private IEnumerable<ChangeType> CreateRemovedTagInfo(PrettyPrintInfo info, XmlNode dec)
        {
            //Create the input position of the removed change.
            var position = xmlDomHelper.GetInnerPositionDecoration(dec);
            // Input columns come from the decoration and get one added only at the end column,
            // turning an inclusive end into an exclusive one, for example columns 5 to 9 become
            // the range 5 to 10.
            var inputInitialLine = XmlDomFileLocationUtils.GetInitialStartLine(position);
            var inputInitialCol = XmlDomFileLocationUtils.GetInitialStartColumn(position);
            var inputFinalLine = XmlDomFileLocationUtils.GetInitialEndLine(position);
            var inputFinalCol = XmlDomFileLocationUtils.GetInitialEndColumn(position);
            //Create the input range of the change.
            var inputPoint = NavigationTrackerFactory.CreateRange(inputInitialLine,
                inputInitialCol,
                inputFinalLine,
                inputFinalCol + 1);


            // Output columns from the printer are zero based, so both start and end get one added,
            // for example printer column 0 becomes column 1.
            yield return NavigationTrackerFactory.CreateChange
                (inputPoint,
                NavigationTrackerFactory.CreateRange(
                info.TargetInitialStartPosition.First,
                info.TargetInitialStartPosition.Second + 1,
                info.TargetInitialEndPosition.First,
                info.TargetInitialEndPosition.Second + 1
                ),
                ChangeCategory.Delete
            );

        }

        /// <summary>
        /// Init the decorations manager.
        /// </summary>
        /// <param name="info"></param>
        private void InitDecorationsManager(PrettyPrinters.PrettyPrintInfo info)
        {
            if (xmlDomHelper == null)
            {
                xmlDomHelper =
                    new XmlDomAspNetDocumentHelper(info.NamespaceManager);
            }
        }

        /// <summary>
        /// Sort changes in navigation object.
        /// </summary>
        /// <returns>Sorted navigation changes.</returns>
        private List<ChangeType> SortChanges()
        {
            navigationChanges.Sort(
                (a, b) =>
                {
                    // The comparer never returns zero, so two changes at the same start both
                    // report "greater"; equal starts end up in no fixed order.
                    return (a.Output.StartLine < b.Output.StartLine ||
                           (a.Output.StartLine == b.Output.StartLine && a.Output.StartColumn < b.Output.StartColumn)) ?
                           -1 : 1;
                });

            return navigationChanges;
        }

        /// <summary>
        /// Create the output point for the start of the decoration.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private static IRangeType CreateStartOutputPosition(PrettyPrintInfo info)
        {
            return NavigationTrackerFactory.CreateRange(
                        info.TargetInitialStartPosition.First,
                        info.TargetInitialStartPosition.Second + 1,
                        info.TargetInitialEndPosition.First,
                        info.TargetInitialEndPosition.Second + 1);
        }

        /// <summary>
        /// Create the output position for the end of the decoration.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private static IRangeType CreateEndOutputPosition(PrettyPrintInfo info)
        {
            return NavigationTrackerFactory.CreateRange(
                        info.TargetFinalStartPosition.First,
                        info.TargetFinalStartPosition.Second + 1,
                        info.TargetFinalEndPosition.First,
                        info.TargetFinalEndPosition.Second + 1);
        }

        /// <summary>
        /// Create the change for a non open tag name.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="decoration"></param>
        /// <returns></returns>
        private IEnumerable<ChangeType> CreateInsertedNonOpenNodeInfo(PrettyPrintInfo info, XmlNode decoration)
        {
            IRangeType inputPosition = GetInsertionInputPosition(decoration);

            // These are output coordinates of the printed closing part;
            // one is added to each column as in the other output ranges.
            int outputInitialLine = info.TargetFinalStartPosition.First;
            int outputInitialCol = info.TargetFinalStartPosition.Second;
            int outputFinalLine = info.TargetFinalEndPosition.First;
            int outputFinalCol = info.TargetFinalEndPosition.Second;

            var outputPosition = NavigationTrackerFactory.CreateRange(outputInitialLine, outputInitialCol + 1, outputFinalLine, outputFinalCol + 1);


            return new[]{
                 NavigationTrackerFactory.CreateChange(inputPosition,
                    outputPosition,
                    ChangeCategory.Insert),
                    };
        }

        /// <summary>
        /// Insertd tag information generator.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="decoration"></param>
        /// <returns></returns>
        private IEnumerable<ChangeType> CreateInsertedTagInfo(PrettyPrintInfo info, XmlNode decoration)
        {
            if (xmlDomHelper.IsNonOpenTag(info.PrintedElement))
            {
                return CreateInsertedNonOpenNodeInfo(info, decoration);
            }

            return CreateInsertedRegularTagInfo(info, decoration);
        }

        /// <summary>
        /// Create the navigation information for an inserted element carrying a NewInsertedElementDecoration.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="decoration"></param>
        /// <returns></returns>
        private IEnumerable<ChangeType> CreateInsertedRegularTagInfo(PrettyPrintInfo info, XmlNode decoration)
        {
            var inputPosition = GetInsertionInputPosition(decoration);
            var startOutputPosition = CreateStartOutputPosition(info);

            var startChange = NavigationTrackerFactory.CreateChange(inputPosition, startOutputPosition, ChangeCategory.Insert);



            // Elements printed without a separate closing part have no final target position, so
            // only the start change is recorded.
            if (NeedToGenerateEndChange(info))
            {

                return new[] { 
                        startChange,
                        GetInsertEndChange(decoration, info)
                        };
            }

            return new[] { startChange };
        }

        /// <summary>
        /// Create the navigation information for the end of an inserted tag.
        /// </summary>
        /// <param name="decoration"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private ChangeType GetInsertEndChange(XmlNode decoration, PrettyPrintInfo info)
        {
            var position = xmlDomHelper.GetInnerPositionDecoration(decoration);
            var inputFinalLine = XmlDomFileLocationUtils.GetInitialEndLine(position);
            var inputFinalCol = XmlDomFileLocationUtils.GetInitialEndColumn(position);
            // An empty range at the end of the original span marks the point where the inserted
            // closing part belongs.
            var inputPosition = NavigationTrackerFactory.CreateRange(inputFinalLine, inputFinalCol, inputFinalLine, inputFinalCol);
            var outputPosition = CreateEndOutputPosition(info);
            return NavigationTrackerFactory.CreateChange(inputPosition,
                outputPosition,
                ChangeCategory.Insert);
        }

        /// <summary>
        /// Get the input position of an insertion change.
        /// </summary>
        /// <param name="decoration"></param>
        /// <returns></returns>
        private IRangeType GetInsertionInputPosition(XmlNode decoration)
        {
            var position = xmlDomHelper.GetInnerPositionDecoration(decoration);
            var line = XmlDomFileLocationUtils.GetInitialStartLine(position);
            var column = XmlDomFileLocationUtils.GetInitialStartColumn(position);
            // Insertions have no source text, so the input is an empty range at the original start
            // point.
            return NavigationTrackerFactory.CreateRange(line, column, line, column);
        }

        /// <summary>
        /// Create the navigation info for a moved tag.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="decoration"></param>
        /// <returns></returns>
        private IEnumerable<ChangeType> CreateMovedTagInfo(PrettyPrintInfo info, XmlNode decoration)
        {
            var position = xmlDomHelper.GetInnerPositionDecoration(decoration);
            var inputPosition = NavigationTrackerFactory.CreateRange(
                XmlDomFileLocationUtils.GetInitialStartLine(position),
                XmlDomFileLocationUtils.GetInitialStartColumn(position),
                XmlDomFileLocationUtils.GetInitialEndLine(position),
                XmlDomFileLocationUtils.GetInitialEndColumn(position) + 1);

            var startOutputPosition = CreateStartOutputPosition(info);

            // A moved tag is recorded as an insertion at its new place, with the input spanning
            // its old text.
            var startChange = NavigationTrackerFactory.CreateChange(inputPosition, startOutputPosition, ChangeCategory.Insert);


            if (NeedToGenerateEndChange(info))
            {

                // The closing part of a moved tag uses the decoration's final start and end
                // positions, with the same plus one on the end column.
                var inputEndPosition = NavigationTrackerFactory.CreateRange(
                    XmlDomFileLocationUtils.GetFinalStartLine(position),
                XmlDomFileLocationUtils.GetFinalStartColumn(position),
                XmlDomFileLocationUtils.GetFinalEndLine(position),
                XmlDomFileLocationUtils.GetFinalEndColumn(position) + 1);

                var endOutputPosition = CreateEndOutputPosition(info);

                var endChange = NavigationTrackerFactory.CreateChange(inputEndPosition, endOutputPosition, ChangeCategory.Insert);

                return new[] { startChange, endChange };
            }

            return new[] { startChange };

        }

        /// <summary>
        /// Check if it is necesary to generate an end change.
        /// </summary>
        /// <param name="info">The pretty printer information.</param>
        /// <returns>True if it is necessary generate a change, False otherwise.</returns>        
        private static bool NeedToGenerateEndChange(PrettyPrintInfo info)
        {
            // A null final target start means the printer wrote no closing part.
            return info.TargetFinalStartPosition != null;
        }
    }
}
