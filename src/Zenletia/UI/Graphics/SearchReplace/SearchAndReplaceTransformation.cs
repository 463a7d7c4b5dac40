using System.Xml;
using Zenletia.UI.Graphics.Classes.TransformationDetection;

namespace Zenletia.UI.Graphics.SearchReplace
{
    /// <summary>
    /// The transformation of a search and replace: it has no detection of its own (its places are
    /// the matches of the pattern) and its workflow replaces them.
    /// </summary>
    public class SearchAndReplaceTransformation : Transformation
    {
        private const string Definition = "<SearchAndReplace id=\"SearchAndReplace\" name=\"Search and Replace\" " +
            "workflow=\"Zenletia.UI.Graphics.SearchReplace.SearchAndReplaceWorkflow@Zenletia.Aggiorno\">" +
            "<Description>Replaces the occurrences of a pattern.</Description></SearchAndReplace>";

        public SearchAndReplaceTransformation(string searchPattern, string replacement)
        {
            XmlDocument definition = new XmlDocument();
            definition.LoadXml(Definition);
            Load(definition.DocumentElement);
            SearchAndReplaceWorkflow workflow = (SearchAndReplaceWorkflow)Workflow;
            workflow.SearchPattern = searchPattern;
            workflow.Replacement = replacement;
        }
    }
}
