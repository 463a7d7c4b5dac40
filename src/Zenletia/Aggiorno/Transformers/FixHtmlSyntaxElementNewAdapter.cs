/*
 * Builds the ordered set of text edits that tidies an ASP.NET document toward XHTML syntax.
 * GetArguments reads TidyArgs from the execution context's GenAttributes. PerformTransformation
 * then checks each flag in turn, runs the matching navigator over the document and collects its
 * Changes. The DOCTYPE step goes through DoctypeUtilities and the literal-text step through
 * ApplyLiteralTextNodeOperations. Duplicate-attribute changes are merged with the gathered list
 * rather than appended, and the result is sorted by starting position and wrapped in a
 * TextChangeSet that uses the document's file name as both names; SelectionSyntaxTidyAction
 * overrides the virtual GetArguments to mask the flags.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.AdaptersCommon;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.Transformers.Syntax;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers
{
    /// <summary>
    /// Translation Infrastructure Action to AspNet to XHtml Translation.
    /// </summary>
    [Serializable()]
    public class FixHtmlSyntaxElementNewAdapter : BaseSimpleAstTextChangeTransformation
    {
        /// <summary>
        /// Gets the args.
        /// </summary>
        /// <param name="executionState">State of the execution.</param>
        /// <returns></returns>
        protected virtual TidyArgs GetArguments(ExecutionState executionState)
        {
            // Each call builds a fresh TidyArgs from the context's GenAttributes dictionary, so
            // options are read anew for every transformation run.
            TidyArgs args = new TidyArgs();
            args.LoadFromDictionary(executionState.Context.GenAttributes);
            return args;
        }

        /// <summary>
        /// Attempts to apply the transformation to the input 
        /// document using the given arguments.
        /// </summary>
        /// <param name="document">The Aspx document.</param>
        /// <param name="executionState">The arguments.</param>
        /// <returns>TextChangeSet: Ordered changes in the input document.</returns>
        protected override TextChangeSet PerformTransformation(AspNetElement document, ExecutionState executionState)
        {
            TidyArgs arguments = GetArguments(executionState);
            // The steps below only append to textChanges, so their order barely matters because
            // the list is re-sorted by starting position at the end; the exception is the
            // duplicate-attribute step, which replaces the list with a merged one.
            List<AbstractTextChange> textChanges = new List<AbstractTextChange>();
            if (arguments.AddXhtmlDoctype)
            {
                textChanges.AddRange(DoctypeUtilities.ChangeDoctype(document, executionState.MessagingManager));
            }

            if (arguments.FixUpCaseTagNames)
            {
                TagCasingNavigator autoCaseBuilder = new TagCasingNavigator(executionState.MessagingManager);
                autoCaseBuilder.Process(document);
                textChanges.AddRange(autoCaseBuilder.Changes);
            }

            if (arguments.FixAttributeNames)
            {
                AttributeNameNavigator autoCaseForAttrBuilder =
                    new AttributeNameNavigator(executionState.MessagingManager);
                autoCaseForAttrBuilder.Process(document);
                textChanges.AddRange(autoCaseForAttrBuilder.Changes);
            }

            if (arguments.FixAttributesWithoutValue)
            {
                AttributeWithoutValueNavigator attrNoValueAnalyzer =
                    new AttributeWithoutValueNavigator(executionState.MessagingManager);
                attrNoValueAnalyzer.Process(document);
                textChanges.AddRange(attrNoValueAnalyzer.Changes);
            }

            // Literal text is walked when either an entity conversion kind is selected or
            // malformed-entity repair is on; both kinds of work share one traversal in
            // ApplyLiteralTextNodeOperations.
            if (arguments.FixSpecialCharacters != SpecialCharacterTidyKinds.None ||
                arguments.FixMalformedEntities)
            {
                ApplyLiteralTextNodeOperations(document, arguments, textChanges, executionState.MessagingManager);
            }

            if (arguments.FixNotQuotedAttributes)
            {
                UnquotedAttributesNavigator qAnalyzer = new UnquotedAttributesNavigator(executionState.MessagingManager);
                qAnalyzer.Process(document);
                textChanges.AddRange(qAnalyzer.Changes);
            }

            if (arguments.FixDuplicateAttributes)
            {
                DuplicateAttributeNavigator duplAttributeAnalyzer =
                    new DuplicateAttributeNavigator(executionState.MessagingManager);
                duplAttributeAnalyzer.Process(document);
                // Merge receives the duplicate-attribute changes first and everything gathered so
                // far second, and its result becomes the new list, so this step has to stay after
                // every other step that adds to textChanges.
                textChanges = MergeTextChanges(duplAttributeAnalyzer.Changes, textChanges);
            }

            string docName = document.FileName;
            // StartingPositionComparer orders the changes by where they begin in the file,
            // regardless of which step produced them, before they go into the TextChangeSet.
            textChanges.Sort(new StartingPositionComparer().Compare);
            return new TextChangeSet(docName, docName, textChanges);
        }

        /// <summary>
        /// Public and static, and it appends to the caller's change list. It builds the text
        /// operations from the arguments, then runs the literal-text navigator between two
        /// KeepDecorationApplierNavigator passes over the whole document, the first constructed
        /// with false and the second with true.
        /// </summary>
        public static void ApplyLiteralTextNodeOperations(AspNetElement document, TidyArgs arguments,
            List<AbstractTextChange> textChanges, 
            Aggiorno.SharedCommon.Logging.MessagingManager messagingManager)
        {
            List<Syntax.LiteralTextNodeTidy> operations = new List<LiteralTextNodeTidy>();
            // FixSpecialCharacters holds a single enum value, so at most one of the named and
            // numbered conversions is added, and whichever is chosen comes before the
            // malformed-entity operation in the list.
            if (arguments.FixSpecialCharacters == SpecialCharacterTidyKinds.NamedEntities)
            {
                operations.Add(new Syntax.SpecialCharsToNamedEntitiesTextTidy());
            }
            if (arguments.FixSpecialCharacters == SpecialCharacterTidyKinds.NumberedEntities)
            {
                operations.Add(new Syntax.SpecialCharsToNumberedEntitiesTextTidy());
            }
            if (arguments.FixMalformedEntities)
            {
                operations.Add(new Syntax.MalformedEntitiesTextTidy());
            }

            KeepDecorationApplierNavigator preNavigator =
                new KeepDecorationApplierNavigator(false, messagingManager);
            preNavigator.Process(document);
            // The navigator receives the operations in the order they were added above, and its
            // Changes are appended to the caller's list once Process returns.
            LiteralTextNodeTidyNavigator literalTextNoveTidyProcessor =
                new LiteralTextNodeTidyNavigator(operations, messagingManager);
            literalTextNoveTidyProcessor.Process(document);
            textChanges.AddRange(literalTextNoveTidyProcessor.Changes);
            KeepDecorationApplierNavigator postNavigator =
                new KeepDecorationApplierNavigator(true, messagingManager);
            postNavigator.Process(document);

        }

        /// <summary>
        /// The merger's result is copied into a new List so that PerformTransformation can sort it
        /// in place afterwards.
        /// </summary>
        private List<AbstractTextChange> MergeTextChanges(List<AbstractTextChange> textChanges,
                                                          List<AbstractTextChange> list)
        {
            return new List<AbstractTextChange>(TextChangeMergerForDuplicateAttributes.Merge(textChanges, list));
        }
    }
}
