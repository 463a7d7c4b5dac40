using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.Graphics.Classes
{
    public static class NotificationUtils
    {
        private const string changesNotificationText = "{0} Changes performed in {1} Files";

        /// <summary>
        /// Counts the changes of the items' navigation files in the storage, and the files that
        /// have any, e.g. "5 Changes performed in 2 Files". Items without a navigation file count
        /// no change.
        /// </summary>
        public static string GetChangesNotification(IEnumerable<ITransformationItem> items, IMemoryStorage storage)
        {
            int changes = 0;
            int files = 0;
            foreach (ITransformationItem item in items)
            {
                SearchResult<IStorageItem> search = storage.Retrieve(item.ChangesNavFile);
                if (search.Found)
                {
                    Navigation navigation = new Navigation(NavigationTrackerType.Read(
                        ((IContentItem<string>)search.Element).Content));
                    if (navigation.HasChanges())
                    {
                        changes += navigation.Length;
                        files++;
                    }
                }
            }
            return String.Format(changesNotificationText, changes, files);
        }
    }
}
