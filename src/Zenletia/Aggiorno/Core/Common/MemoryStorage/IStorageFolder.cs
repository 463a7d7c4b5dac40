using System.Collections.Generic;

namespace Zenletia.Aggiorno.Core.Common.MemoryStorage
{
    /// <summary>
    /// Mark interface for StorageFolder. It has methods for conveniently add and remove childs
    /// </summary>
    public interface IStorageFolder : IStorageItem
    {
        /// <summary>
        /// Child management and listings of this folder; ListSubFolders returns only folders.
        /// </summary>
        void RemoveChild(IStorageItem child);
        IEnumerable<IStorageItem> List();
        IEnumerable<IStorageFolder> ListSubFolders();
        IEnumerable<IStorageItem> ListAllItems();
        IEnumerable<IStorageItem> ListItems();
        IStorageItem GetByName(string name);
        List<IStorageItem> AllItemsList();
        void AddChild(IStorageItem child);

        /// <summary>
        /// The storage that owns this folder, used to create new items inside it.
        /// </summary>
        IMemoryStorage RootStorage { get; }

    }

}
