/*
 * Restricts the inherited syntax tidy to special-character fixing by overriding GetArguments.
 * Options are read into a SelectionTidyArgs, and a fresh TidyArgs is returned whose boolean
 * switches are cleared by reflection and whose FixSpecialCharacters is copied from the selection
 * options. The inherited PerformTransformation then runs with that masked set.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.Core.Common;
using Zenletia.Aggiorno.Core.Common.AdaptersCommon;
using Zenletia.Aggiorno.Core.Common.GlobalState;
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
    public class SelectionSyntaxTidyAction : FixHtmlSyntaxElementNewAdapter
    {
        protected override TidyArgs GetArguments(ExecutionState executionState)
        {
            SelectionTidyArgs args = new SelectionTidyArgs();
            args.LoadFromDictionary(executionState.Context.GenAttributes);
            TidyArgs maskedArgs = new TidyArgs();
            // The booleans are cleared before FixSpecialCharacters is copied, so the steps gated
            // by those booleans stay off while the literal-text step still runs whenever a
            // special-character kind is chosen.
            ResetPropertyValues(maskedArgs);
            maskedArgs.FixSpecialCharacters = args.FixSpecialCharacters;
            return maskedArgs;
        }

        private static void LoadOptions(Context theContext, TidyArgs args)
        {
            Dictionary<string, string> defParams = args.CreateDefaultParameters();
            foreach(KeyValuePair<string, string> kvp in defParams)
            {
                theContext.GenAttributes[kvp.Key] = kvp.Value;
            }
        }

        /// <summary>
        /// DeclaredOnly limits the reset to public instance properties declared on TidyArgs itself.
        /// Boolean properties inherited from a base type keep their values, and properties of other
        /// types are left alone.
        /// </summary>
        private static void ResetPropertyValues(TidyArgs args)
        {
            PropertyInfo[] props =
                typeof (TidyArgs).GetProperties(
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            foreach (PropertyInfo prop in props)
            {
                if (prop.PropertyType == typeof (bool))
                {
                    prop.SetValue(args, false, new object[0]);
                }
            }
        }
    }
}
