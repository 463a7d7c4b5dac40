using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.PrettyPrinters;

namespace Zenletia.UI.Graphics.SearchReplace
{
    /// <summary>
    /// Replaces each selected range with the replacement of its match, then prints the pages with
    /// the replacements. The selected tasks are given to the run as its "tasks" argument.
    /// </summary>
    public class SearchAndReplaceWorkflow : IAggiornoTransformation
    {
        public string SearchPattern { get; set; }
        public string Replacement { get; set; }

        public IWorkflowCombinator CreateWorkflow()
        {
            return new SequenceCombinator(new IWorkflowCombinator[]
            {
                new ForEachCombinator("/Ranges/", new ReplacementApplicationAction(SearchPattern, Replacement)),
                new ForEachCombinator("/intermediate/changes/", new TextReplacementsPrinterAdapter())
            });
        }
    }
}
