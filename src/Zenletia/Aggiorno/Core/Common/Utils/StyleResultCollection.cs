/*
 * Holds a private copy of a list of style results and answers questions over it: whether any was
 * generated, whether any reused a given CSS file, the text of the generated ones, and one merged
 * result. Results are read in list order and never changed. pathToProjectRoot serves only to turn
 * a CSS file name into the path compared against reuse sources.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Zenletia.Aggiorno.SpecialNodes;
using System.IO;

namespace Zenletia.Aggiorno.Core.Common.Utils
{
    public class StyleResultCollection
    {
        private string pathToProjectRoot;
        private List<TransformationStyleResult> styleResults;

        public StyleResultCollection(List<TransformationStyleResult> styleResults, string pathToProjectRoot)
        { 
            // The list is copied, so later changes to the caller's list do not show here; the
            // result objects themselves are shared.
            this.styleResults = new List<TransformationStyleResult>(styleResults);
            this.pathToProjectRoot = pathToProjectRoot;
        }

        public bool ContainsAtLeastOneGenerated()
        {
            return ExistsResultKind(TransformationStyleResult.StyleResultKind.Generated);
        }

        public bool ContainsAtLeastOneReusedFrom(string cssFilename)
        {
            // Path.Combine returns cssFilename unchanged when it is rooted; otherwise the name is
            // joined to the project root.
            string finalPath = Path.Combine(pathToProjectRoot, cssFilename);

            // Matches a Reused result whose ReuseSources holds the same path, ignoring case:
            // "Site\a.css" matches "site\A.CSS", but paths spelled differently, for example with
            // '/' instead of '\', do not.
            return styleResults.Exists(delegate(TransformationStyleResult tResult)
                {return tResult.StyleResult == TransformationStyleResult.StyleResultKind.Reused && 
                    tResult.ReuseSources.Exists(delegate(String fileName){return String.Compare(finalPath, fileName, true) == 0; });});
        }

        private bool ExistsResultKind(TransformationStyleResult.StyleResultKind kind)
        {
            return styleResults.Exists(delegate(TransformationStyleResult tResult) { return tResult.StyleResult == kind; });
        }

        public string GetCompleteStyleString()
        {
            StringBuilder result = new StringBuilder();
            foreach (TransformationStyleResult styleResult in styleResults)
            {
                // Only Generated results contribute, each followed by a newline; reused styles are
                // left out.
                if (styleResult.StyleResult == TransformationStyleResult.StyleResultKind.Generated)
                {
                    result.Append(styleResult.StyleContent);
                    result.Append(Environment.NewLine);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Concatenates all contents in order with no separator, whatever their kind. The kind
        /// becomes Generated if any entry is Generated, else Reused if any entry is, else None;
        /// sources come only from Reused entries. For [Reused(a.css), Generated, Reused(b.css)] the
        /// result is Generated with sources [a.css, b.css].
        /// </summary>
        public TransformationStyleResult MergeStyles()
        {
            StringBuilder result = new StringBuilder();
            TransformationStyleResult.StyleResultKind finalResultKind = TransformationStyleResult.StyleResultKind.None;
            List<String> styleReferences = new List<string>();
            foreach (TransformationStyleResult entry in styleResults)
            {
                result.Append(entry.StyleContent);

                // Entries of any other kind add their content but leave the kind as it was.
                switch (entry.StyleResult)
                {
                    case TransformationStyleResult.StyleResultKind.Generated:
                        finalResultKind = entry.StyleResult;
                        break;
                    case TransformationStyleResult.StyleResultKind.Reused:
                        // ReuseSources of a Reused entry must not be null, or AddRange throws
                        // ArgumentNullException.
                        styleReferences.AddRange(entry.ReuseSources);
                        if (finalResultKind != TransformationStyleResult.StyleResultKind.Generated) 
                            finalResultKind = entry.StyleResult;
                        break;
                }
            }

            return new TransformationStyleResult() { StyleContent = result.ToString(), ReuseSources = styleReferences, StyleResult = finalResultKind};
        }
    }
}
