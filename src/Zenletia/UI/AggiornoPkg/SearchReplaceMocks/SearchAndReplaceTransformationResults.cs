/*
 * Wraps a finished search-and-replace run so callers can ask for the changes made to a file and
 * whether the run was cancelled.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;

namespace Zenletia.UI.AggiornoPkg.SearchReplaceMocks
{
    class SearchAndReplaceTransformationResults : ITransformationResults
    {
        private Dictionary<string, Pair<string,Aggiorno.Navigation.NavigationTrackerType>> results;
        private IAggiorning ag;
        public SearchAndReplaceTransformationResults(IAggiorning ag,
            Dictionary<string, Pair<string, Aggiorno.Navigation.NavigationTrackerType>> results)
        {
            this.ag = ag;
            this.results = results;
        }
        public IChange[] GetChanges(string fileName)
        {
            // The file is found among the aggiorning's items by input path, ignoring case. The
            // storage item name of its temp input file is the key into the results, whose tracker
            // supplies the changes. A file with no matching item yields an empty array.
            SearchResult<ITransformationItem> sres= IEnumerableUtils.FindFirst<ITransformationItem>(
                    ag.Items, i => { return string.Compare(i.InputFile, fileName, true)==0; });
            if (sres.Found)
                return results[MemoryStorageUtils.ItemName(sres.Element.TempInputFile)].Second.Changes;
            return new IChange[0];
        }

        public bool Canceled
        {
            // Reports cancelled only while the aggiorning's state is Cancel.
            get { return ag.State == AggiorningState.Cancel; }
        }
    }
}
