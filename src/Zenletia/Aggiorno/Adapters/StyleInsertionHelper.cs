/*
 * Places the style generated for a page either inline in the page or in an external stylesheet,
 * and records the text insertions it makes. ModifyFile reads a flag from the service provider's
 * context and falls back to the external path when the page cannot take inline style. On the
 * inline path the complete style string is inserted into the page item in the output folder. On
 * the external path a stylesheet reference is inserted into the page, and the stylesheet, with the
 * new style appended, is written as a new item under an "addedfiles" folder.
 * StyleInsertionHelperForExplain overrides the virtual hooks to also store the stylesheet's old
 * content and navigation XML, and it writes no warnings.
 */
using System.Collections;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Adapters
{
    /// <summary>
    /// Read-only enumeration over the insertions made by one ModifyFile call. It keeps the list it
    /// is given, so later changes to that list show through.
    /// </summary>
    public class StyleInsertionResults : IEnumerable<StyleInsertionResult>
    {
        private readonly IList<StyleInsertionResult> insertions;

        public StyleInsertionResults(IList<StyleInsertionResult> insertions)
        {
            this.insertions = insertions;
        }

        public IEnumerator<StyleInsertionResult> GetEnumerator()
        {
            return insertions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Immutable record of one insertion: the target item name, the line and column where the text
    /// went, and the text itself.
    /// </summary>
    public class StyleInsertionResult
    {
        private readonly string fileName;
        private readonly string insertedText;
        private readonly int insertionColumn;
        private readonly int insertionLine;

        public StyleInsertionResult(string fileName, int insertLine, int insertColumn, string text)
        {
            this.fileName = fileName;
            this.insertedText = text;
            this.insertionColumn = insertColumn;
            this.insertionLine = insertLine;
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        public int InsertionLine
        {
            get { return insertionLine; }
        }

        public int InsertionColumn
        {
            get { return insertionColumn; }
        }

        public string InsertedText
        {
            get { return insertedText; }
        }
    }

    /// <summary>
    /// Virtual members are hooks: the stylesheet name template, the three Process methods,
    /// stylesheet writing and the warnings can each be replaced by a subclass without changing how
    /// placement is chosen.
    /// </summary>
    public class StyleInsertionHelper
    {
        /// <summary>
        /// Context attribute key for the external stylesheet's name; when the attribute is absent,
        /// "Aggiorno.css" is used.
        /// </summary>
        private const string EncodedAggiornoCssNameKey = Constants.AggiornoCssNameKeyName;
        /// <summary>
        /// Context attribute key whose string value is parsed as a bool to choose the external
        /// stylesheet path.
        /// </summary>
        private const string GenerateExternalStyleKey = Constants.GenerateExternalStyleKeyName;
        IAggiornoServiceProvider serviceProvider;

        public StyleInsertionHelper(IAggiornoServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        #region Properties

        /// <summary>
        /// Format string applied to the stylesheet name when the changed stylesheet is written; the
        /// base class keeps the name unchanged.
        /// </summary>
        protected virtual string StyleFileTemplate
        {
            get
            {
                return "{0}";
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The flag is read from serviceProvider.GetContext(), while the stylesheet name is read
        /// later from executionState.Context. Example: the flag is "False" and
        /// InlineStyleCouldBeAdded is false, so the external path runs; InsertStyleReference then
        /// only writes warnings, and the stylesheet is still updated.
        /// </summary>
        public StyleInsertionResults ModifyFile(StyleInsertionInfo insertionInfo,
                                                string fileName, StyleResultCollection styleResults,
                                                IStorageFolder extraFilesFolder,
                                                IStorageFolder outputFolder,
                                                Core.Common.Katalight.ExecutionState executionState)
        {
            var insertions = new List<StyleInsertionResult>();

            var context = serviceProvider.GetContext();
            // The attribute is cast to string, and bool.Parse accepts only "True" or "False"
            // (case-insensitive). Any other text throws FormatException, and a null value throws
            // ArgumentNullException.
            var generateExternalStyle = bool.Parse(GetKeyValueFromContext(context, GenerateExternalStyleKey, "False"));

            // A page that cannot take inline style is switched to the external path.
            if (!insertionInfo.InlineStyleCouldBeAdded && !generateExternalStyle)
            {
                generateExternalStyle = true;
            }

            if (generateExternalStyle)
            {
               GenerateStyleInExternalFile(insertionInfo, fileName, styleResults, extraFilesFolder, outputFolder, insertions, executionState);
            }
            else
            {
               GenerateInlineStyle(insertionInfo, fileName, styleResults, outputFolder, insertions);
            }

            return new StyleInsertionResults(insertions);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Does nothing unless at least one style was generated. The complete style string fills
        /// the {0} placeholder of the template supplied by insertionInfo, then passes through the
        /// internal-stylesheet hook and is inserted at the inline coordinates.
        /// </summary>
        private void GenerateInlineStyle(StyleInsertionInfo insertionInfo, string fileName, StyleResultCollection styleResults, IStorageFolder outputFolder, List<StyleInsertionResult> insertionResultsList)
        {
            if (styleResults.ContainsAtLeastOneGenerated())
            {
                int column = insertionInfo.InlineStyleInsertionColumn;
                int line = insertionInfo.InlineStyleInsertionLine;
                string template = insertionInfo.CreateStringTemplateForInlineStyleInsertion();
                string style = string.Format(template, styleResults.GetCompleteStyleString());
                insertionResultsList.Add(InsertTextInFile(column, line, fileName, ProcessGeneratedStyleForInternalStylesheet(style), outputFolder));
            }
        }

        /// <summary>
        /// The page reference is added when a style was generated or reused from this stylesheet.
        /// The stylesheet itself is written only when a style was generated, so reuse alone adds
        /// just the reference.
        /// </summary>
        private void GenerateStyleInExternalFile(StyleInsertionInfo insertionInfo, string fileName, StyleResultCollection styleResults, IStorageFolder extraFilesFolder, IStorageFolder outputFolder, List<StyleInsertionResult> insertionResultsList, Core.Common.Katalight.ExecutionState executionState)
        {
            var styleSheetName = GetKeyValueFromContext(executionState.Context, EncodedAggiornoCssNameKey, "Aggiorno.css");
            bool doesCssFileByDefaultNeedModification = styleResults.ContainsAtLeastOneGenerated() || styleResults.ContainsAtLeastOneReusedFrom(styleSheetName);

            if (doesCssFileByDefaultNeedModification)
            {
                InsertStyleReference(insertionInfo, fileName, outputFolder, insertionResultsList, executionState.MessagingManager);
            }

            if (styleResults.ContainsAtLeastOneGenerated())
            {
                // The stylesheet is looked up in the extra-files folder; only a string content
                // item there is treated as existing content to extend.
                var cssFileInExtraFiles = extraFilesFolder.GetByName(styleSheetName);
                if (cssFileInExtraFiles != null && cssFileInExtraFiles is IContentItem<string>)
                {
                    AddGeneratedStyleToDefaultCssFile(styleResults, outputFolder, insertionResultsList, styleSheetName, cssFileInExtraFiles);
                }
                else
                {
                    // With empty old content, the new item consists of a newline followed by the
                    // processed style.
                    CreateNewStyleFileInOutput(outputFolder, styleSheetName, string.Empty, System.Environment.NewLine + ProcessGeneratedStyleForExternalStylesheet(styleResults.GetCompleteStyleString()));
                }
            }
        }

        /// <summary>
        /// Records an insertion at the coordinates of the existing content's last character. It
        /// then writes a copy of the stylesheet with a newline and the processed style appended.
        /// The recorded text is the raw style string, without that newline or any hook processing.
        /// </summary>
        private void AddGeneratedStyleToDefaultCssFile(StyleResultCollection styleResults,
            IStorageFolder outputFolder, List<StyleInsertionResult> insertionResultsList, string styleSheetName,
            IStorageItem cssFileInExtraFiles)
        {
            var item = (IContentItem<string>)cssFileInExtraFiles;
            var coords = LineColumnMapper.CoordinatesOfLastChar(item.Content);
            insertionResultsList.Add(new StyleInsertionResult(styleSheetName, coords.First, coords.Second, styleResults.GetCompleteStyleString()));
            CreateNewStyleFileInOutput(outputFolder, styleSheetName, item.Content, System.Environment.NewLine + ProcessGeneratedStyleForExternalStylesheet(styleResults.GetCompleteStyleString()));
        }

        /// <summary>
        /// Inserts a reference only if the page can take inline style and does not already
        /// reference the stylesheet; if a reference already exists, nothing happens. Otherwise both
        /// warning methods run, and the flag is not rechecked.
        /// </summary>
        public void InsertStyleReference(StyleInsertionInfo insertionInfo,  string fileName, IStorageFolder outputFolder, List<StyleInsertionResult> insertionResultsList, MessagingManager messagingManager)
        {
            if (insertionInfo.InlineStyleCouldBeAdded)
            {
                if (!insertionInfo.ContainsReferenceToAggiornoCss)
                {
                    int column = insertionInfo.LinkedStyleReferenceColumn;
                    int line = insertionInfo.LinkedStyleReferenceLine;
                    string text = ProcessGeneratedStyleReferenceForExternalStylesheet(insertionInfo.CreateStringForStyleReference());
                    insertionResultsList.Add(InsertTextInFile(column, line, fileName, text, outputFolder));
                }
            }
            else
            {
                DisplayWarningsForInsertionFailure(insertionInfo, messagingManager);
                DisplayWarningsForLinkToExternalCss(insertionInfo, messagingManager);
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Example: for an output folder P/FileChanges the result is P/addedfiles/FileChanges; for
        /// any other folder O it is O/addedfiles. Missing folders are created on the way. An
        /// existing non-folder item with either name fails the cast.
        /// </summary>
        protected static IStorageFolder GetAddedFilesFolder(IStorageFolder outputFolder)
        {
            bool fallbackToDefaultFolder = false;
            if (outputFolder.Name == "FileChanges")
            {
                fallbackToDefaultFolder = true;
                outputFolder = outputFolder.Parent;
            }

            IStorageFolder addedFilesFolder = (IStorageFolder)outputFolder.GetByName("addedfiles");

            if (addedFilesFolder == null)
            {
                addedFilesFolder = outputFolder.RootStorage.CreateFolder(outputFolder, "addedfiles");
            }

            if (fallbackToDefaultFolder)
            {
                var possibleFileChangesFolder = (IStorageFolder) addedFilesFolder.GetByName("FileChanges");
                if (possibleFileChangesFolder == null)
                    possibleFileChangesFolder = addedFilesFolder.RootStorage.CreateFolder(addedFilesFolder,
                                                                                          "FileChanges");
                addedFilesFolder = possibleFileChangesFolder;
            }

            return addedFilesFolder;
        }

        /// <summary>
        /// Builds one insertion after the end of the old content and applies it to the old content.
        /// The result is stored under the templated name in the added-files folder, not in
        /// outputFolder itself.
        /// </summary>
        protected virtual void CreateNewStyleFileInOutput(IStorageFolder outputFolder, string styleSheetName, string oldContent, string newContent)
        {
            var changes = GetInsertionChangeSet(oldContent, newContent);
            outputFolder.RootStorage.CreateContentItem(string.Format(StyleFileTemplate, styleSheetName), changes.ApplyChangesToString(oldContent), GetAddedFilesFolder(outputFolder));
        }

        /// <summary>
        /// The insert goes one column past the old content's last character, so newContent follows
        /// all existing text. The change set is given empty source and target paths.
        /// </summary>
        protected static TextChangeSet GetInsertionChangeSet(string oldContent, string newContent)
        {
            var changes = new List<AbstractTextChange>();
            var lineColumn = LineColumnMapper.CoordinatesOfLastChar(oldContent);
            InsertChange change = TextChangesFactory.CreateInsertChange(lineColumn.First, lineColumn.Second + 1, newContent);
            changes.Add(change);
            return new TextChangeSet(string.Empty, string.Empty, changes);
        }

        #endregion

        #region Warning Methods

        /// <summary>
        /// The checks run in order, so at most one message is written: content page first, then
        /// user control, then a missing html tag.
        /// </summary>
        protected virtual void DisplayWarningsForInsertionFailure(StyleInsertionInfo insertionInfo, MessagingManager messagingManager)
        {
            if (insertionInfo.IsContentPage)
            {
                messagingManager.WriteUserMessage("GeneratedStyleCouldNotBeAddedToContentPage");
            }
            else if (insertionInfo.IsUserControl)
            {
                messagingManager.WriteUserMessage("GeneratedStyleCouldNotBeAddedToUserControl");
            }
            else if (!insertionInfo.HasHtmlTag)
            {
                messagingManager.WriteUserMessage("StyleCouldNotBeAddedToThisFile");
            }
        }

        /// <summary>
        /// Uses the same three conditions as DisplayWarningsForInsertionFailure, so the two calls
        /// together write either no message or two.
        /// </summary>
        protected virtual void DisplayWarningsForLinkToExternalCss(StyleInsertionInfo insertionInfo, MessagingManager messagingManager)
        {
            if (insertionInfo.IsContentPage || insertionInfo.IsUserControl || !insertionInfo.HasHtmlTag)
            {
                messagingManager.WriteUserMessage("LinkToExternalCss");
            }
        }

        #endregion

        #region Low level methods

        /// <summary>
        /// The attribute is cast to T only when GenAttributes contains the key; a stored value of
        /// another type throws InvalidCastException.
        /// </summary>
        private static T GetKeyValueFromContext<T>(IContext context, string contextKey, T defaultValue)
        {
            T value;
            if (context.GenAttributes.ContainsKey(contextKey))
            {
                value = (T)context.GetAttribute(contextKey);
            }
            else
            {
                value = defaultValue;
            }
            return value;
        }

        /// <summary>
        /// Changes the named item in outputFolder in place. The item must exist as a string content
        /// item, or the cast or the Content access throws. The returned record holds the same line,
        /// column and text that were applied.
        /// </summary>
        private static StyleInsertionResult InsertTextInFile(int column, int line, string fileName, string textToInsert, IStorageFolder outputFolder)
        {
            var ts = new TextChangeSet();
            var ic = new InsertChange { Column = column, Line = line, Content = textToInsert };
            ts.Changes.Add(ic);
            var file = (IContentItem<string>)outputFolder.GetByName(fileName);
            var originalContent = file.Content;
            file.Content = ts.ApplyChangesToString(originalContent);
            return new StyleInsertionResult(fileName, line, column, textToInsert);
        }

        /// <summary>
        /// Base hooks return their input unchanged; the explain subclass replaces a null result
        /// with an empty string.
        /// </summary>
        protected virtual string ProcessGeneratedStyleForInternalStylesheet(string generatedStyle)
        {
            return generatedStyle;
        }

        protected virtual string ProcessGeneratedStyleForExternalStylesheet(string generatedStyle)
        {
            return generatedStyle;
        }

        protected virtual string ProcessGeneratedStyleReferenceForExternalStylesheet(string styleReference)
        {
            return styleReference;
        }

        #endregion
    }

    /// <summary>
    /// Writes three items per stylesheet into the added-files folder: the old content as
    /// "{name}.Changes.In", the changed content as "{name}.Changes.Out", and navigation XML as
    /// "{name}.nav.xml".
    /// </summary>
    public class StyleInsertionHelperForExplain : StyleInsertionHelper
    {
        /// <summary>
        /// Holds the last external style returned by the base hook. Both callers evaluate
        /// ProcessGeneratedStyleForExternalStylesheet as an argument before
        /// CreateNewStyleFileInOutput runs, so the field holds the style currently being written.
        /// </summary>
        private string generatedStyleBeforeProcessing = "";

        public StyleInsertionHelperForExplain(IAggiornoServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        protected override string StyleFileTemplate
        {
            get { return "{0}.Changes.Out"; }
        }

        protected static string StyleFileTemplateForInput
        {
            get { return "{0}.Changes.In"; }
        }

        protected static string NavigationStyleFileTemplateForInput
        {
            get { return "{0}.nav.xml"; }
        }

        /// <summary>
        /// Writes the input copy, then the base output, then navigation info. The navigation change
        /// set is built from the stored style, which lacks the leading newline that newContent
        /// carries.
        /// </summary>
        protected override void CreateNewStyleFileInOutput(IStorageFolder outputFolder, string styleSheetName, string oldContent,
            string newContent)
        {
            outputFolder.RootStorage.CreateContentItem(string.Format(StyleFileTemplateForInput, styleSheetName), oldContent, GetAddedFilesFolder(outputFolder));
            base.CreateNewStyleFileInOutput(outputFolder, styleSheetName, oldContent, newContent);
            CreateNavInfoForExternalStyleFile(styleSheetName, GetInsertionChangeSet(oldContent, generatedStyleBeforeProcessing), outputFolder);
        }

        protected override string ProcessGeneratedStyleForExternalStylesheet(string generatedStyle)
        {
            // The field stores the base result before the null is replaced, so it can hold null
            // even though the return value cannot.
            generatedStyleBeforeProcessing = base.ProcessGeneratedStyleForExternalStylesheet(generatedStyle);
            return generatedStyleBeforeProcessing ?? "";
        }

        protected override string ProcessGeneratedStyleForInternalStylesheet(string generatedStyle)
        {
            return base.ProcessGeneratedStyleForInternalStylesheet(generatedStyle) ?? "";
        }

        protected override string ProcessGeneratedStyleReferenceForExternalStylesheet(string styleReference)
        {
            return base.ProcessGeneratedStyleReferenceForExternalStylesheet(styleReference) ?? "";
        }

        #region Static Methods

        /// <summary>
        /// Navigation changes tracked from the insertion change set are serialized as XML into the
        /// added-files folder.
        /// </summary>
        private static void CreateNavInfoForExternalStyleFile(string styleSheetName, TextChangeSet changes, IStorageFolder outputFolder)
        {
            var tracker = new OffsetChangesTrackerForExplain();
            NavigationTrackerType navigationTracker = tracker.TrackNavigationChanges(changes);
            outputFolder.RootStorage.CreateContentItem(string.Format(NavigationStyleFileTemplateForInput, styleSheetName),
                                                          navigationTracker.ToXmlDocument().OuterXml, GetAddedFilesFolder(outputFolder));
        }

        #endregion

        #region Warning Methods

        /// <summary>
        /// Empty, so explain runs write no external-link warning.
        /// </summary>
        protected override void DisplayWarningsForLinkToExternalCss(StyleInsertionInfo insertionInfo, MessagingManager messagingManager)
        {
        }

        /// <summary>
        /// Empty, so explain runs write no insertion-failure warning.
        /// </summary>
        protected override void DisplayWarningsForInsertionFailure(StyleInsertionInfo insertionInfo, MessagingManager messagingManager)
        {
        }

        #endregion
    }
}
