using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.Core.Common.MemoryStorage
{
    /// <summary>
    /// IStorage represent an storage mecanism which StorageItems are stored.
    /// It has methods for creating and accessing items.
    /// </summary>
    public interface IMemoryStorage
    {
        /// <summary>
        /// Top of the tree that all paths handed to Retrieve start from.
        /// </summary>
        IStorageFolder RootFolder { get; }

        /// <summary>
        /// Create a IStorageFolder with name in IStorageFolder parentFolder
        /// </summary>

        IStorageFolder CreateFolder(IStorageFolder parentFolder, string folderName);
        /// <summary>
        /// Creates the folder at completePath, as used when Retrieve does not find it; paths use
        /// '/' separators.
        /// </summary>
        IStorageFolder CreatePath(string completePath);
        /// <summary>
        /// Create a IContentItem in IStorageFolder parent. It has a name and a content
        /// </summary>

        IContentItem<T> CreateContentItem<T>(string itemName, T content, IStorageFolder parent);
        /// <summary>
        /// Retrieve a item by path
        /// </summary>
        SearchResult<IStorageItem> Retrieve(string path);

        /// <summary>
        /// Removes folders other than the root tree, as the name states; which folders count as
        /// secondary is decided by the implementation.
        /// </summary>
        void RemoveSecondaryFolders();
    }
}
