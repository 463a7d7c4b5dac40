/*
 * Builds the text edits that replace deprecated HTML in one ASP.NET document, using options loaded
 * from the context's generation attributes. The doctype edit is always made. The
 * deprecated-element and deprecated-attribute navigators run only when their options are on. All
 * edits are gathered in one list, sorted by start position and returned as a change set whose
 * source and target file names are the same.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common.AdaptersCommon;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Transformers.Syntax;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Transformers.Deprecated;

namespace Zenletia.Aggiorno.Transformers
{
    [Serializable]
    public class FixDeprecatedHtmlElementsNewAdapter : BaseSimpleAstTextChangeTransformation
    {
        protected override TextChangeSet PerformTransformation(AspNetElement document,
            ExecutionState executionState)
        {
            // Load transformation options
            TidyDeprecatedElementsArgs options = new TidyDeprecatedElementsArgs();
            options.LoadFromDictionary(executionState.Context.GenAttributes);

            List<AbstractTextChange> allChanges = new List<AbstractTextChange>();

            // Any one of the three element options turns on the element navigator. The same flag,
            // negated, tells the attribute navigator whether elements are being fixed too.
            bool affectedByTidyDeprecatedElements = options.FixDeprecatedElementsFont
                || options.FixDeprecatedElementsCenter || options.FixDeprecatedElements;

            // Doctype changes should be done always
            allChanges.AddRange(DoctypeUtilities.ChangeDoctype(document, executionState.MessagingManager));

            FixDeprecatedElementsNavigator deprecatedElementsNavigator;
            if (affectedByTidyDeprecatedElements)
            {
                deprecatedElementsNavigator = new FixDeprecatedElementsNavigator(
                        options.FixDeprecatedElementsFont,
                        options.FixDeprecatedElementsCenter,
                        options.FixDeprecatedElements,
                        executionState.MessagingManager);
                deprecatedElementsNavigator.Process(document);
                allChanges.AddRange(deprecatedElementsNavigator.Changes);
            }

            if (options.FixDeprecatedAttributes)
            {
				// The attribute edits are merged with all edits gathered so far. The merged result
				// takes the list's place, which is why the list is cleared before it is refilled.
				IList<AbstractTextChange> changes = FixDeprecatedAttributesNavigator.AddChangesMergeStyleAdditions(
						FixDeprecatedAttributesNavigator.ApplyNavigator(document, !affectedByTidyDeprecatedElements, executionState.MessagingManager),
						allChanges);
				allChanges.Clear();
                allChanges.AddRange(changes);
                allChanges.AddRange(DeprecatedHtmlAttributesToXhtmlAttriibutesNavigator.ApplyNavigator(document, executionState.MessagingManager));
            }

            string fileName = document.FileName;

            // Creates the text change set.
            allChanges.Sort(new StartingPositionComparer().Compare);

            return new TextChangeSet(fileName, fileName, allChanges);
        }
    }
}
