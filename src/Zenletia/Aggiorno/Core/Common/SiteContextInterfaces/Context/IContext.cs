/*
 * Describes a named context that hands out fresh symbol names by root and category, holds a
 * SymbolTable, a table of generic attributes, file paths, the selected element and document nodes,
 * the CSS ruleset resources and a solution path.
 */
using System.Collections;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;

namespace Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context
{
    public interface IContext
    {
        string GetNextSymbolName(string nameRoot, string category);
        /// <summary>
        /// Overload taking the enum category instead of free text.
        /// </summary>
        string GetNextSymbolName(string nameRoot, SymbolCategory category);
        IASPElement SelectedElementNode { get; }
        List<IRulesetResource> CssContexts { get; }
        string SolutionPath { set; get; }
        void SetAttribute(string name, object value);
        void SetCompleteFilePath(string fileName, string filePath);

        string Name
        {
            get;
            set;
        }

        SymbolTable SymbTable
        {

            get;
            set;
        }

        Hashtable GenAttributes
        {

            get;
            set;
        }
        /// <summary>
        /// Returns an untyped object, so callers must cast the result themselves.
        /// </summary>
        object GetAttribute(string name);

        Hashtable FilePaths
        {

            get;
            set;
        }

        IASPElement SelectedDocumentNode
        {
            get;
            set;
        }
    }
}
