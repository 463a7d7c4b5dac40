using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// The changes a run made to each of its files, read from the navigation files of its output.
    /// </summary>
    public class AggiorningResults : ITransformationResults
    {
        private readonly IAggiorning aggiorning;
        private readonly IMemoryStorage storage;

        public AggiorningResults(IAggiorning aggiorning, IMemoryStorage storage)
        {
            this.aggiorning = aggiorning;
            this.storage = storage;
        }

        /// <summary>
        /// No changes for a file that is not one of the run's items or was left unchanged.
        /// </summary>
        public IChange[] GetChanges(string fileName)
        {
            SearchResult<ITransformationItem> item = IEnumerableUtils.FindFirst(aggiorning.Items, i => string.Compare(i.InputFile, fileName, true) == 0);
            if (item.Found)
            {
                SearchResult<IStorageItem> navigation = storage.Retrieve(item.Element.ChangesNavFile);
                if (navigation.Found)
                {
                    return NavigationTrackerType.Read(((IContentItem<string>)navigation.Element).Content).Changes;
                }
            }
            return new IChange[0];
        }

        public bool Canceled
        {
            get { return aggiorning.State == AggiorningState.Cancel; }
        }
    }
}
