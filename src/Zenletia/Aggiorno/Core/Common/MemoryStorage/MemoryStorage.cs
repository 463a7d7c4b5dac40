using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.Core.Common.MemoryStorage
{
    /// <summary>
    /// A tree of folders and content items kept in memory. Paths use '/' separators; the leading
    /// and trailing '/' are optional and names are found whatever their case.
    /// </summary>
    public class MemoryStorage : IMemoryStorage
    {
        private readonly StorageFolder rootFolder;

        public MemoryStorage()
        {
            rootFolder = new StorageFolder(string.Empty, this);
        }

        public IStorageFolder RootFolder
        {
            get { return rootFolder; }
        }

        /// <summary>
        /// Creates folderName (which may hold several segments) under parentFolder, reusing the
        /// folders that exist already.
        /// </summary>
        public IStorageFolder CreateFolder(IStorageFolder parentFolder, string folderName)
        {
            IStorageFolder folder = parentFolder;
            foreach (string segment in Segments(folderName))
            {
                IStorageFolder child = folder.GetByName(segment) as IStorageFolder;
                if (child == null)
                {
                    child = new StorageFolder(segment, this);
                    folder.AddChild(child);
                }
                folder = child;
            }
            return folder;
        }

        public IStorageFolder CreatePath(string completePath)
        {
            return CreateFolder(rootFolder, completePath);
        }

        /// <summary>
        /// Creates the item in parent, in place of any item of the same name.
        /// </summary>
        public IContentItem<T> CreateContentItem<T>(string itemName, T content, IStorageFolder parent)
        {
            IStorageItem existing = parent.GetByName(itemName);
            if (existing != null)
                parent.RemoveChild(existing);
            var item = new ContentItem<T>(itemName, content);
            parent.AddChild(item);
            return item;
        }

        public SearchResult<IStorageItem> Retrieve(string path)
        {
            IStorageItem item = rootFolder;
            foreach (string segment in Segments(path))
            {
                IStorageFolder folder = item as IStorageFolder;
                item = folder == null ? null : folder.GetByName(segment);
                if (item == null)
                    return new SearchResult<IStorageItem>();
            }
            return new SearchResult<IStorageItem>(item);
        }

        /// <summary>
        /// Removes the intermediate results of the workflows.
        /// </summary>
        public void RemoveSecondaryFolders()
        {
            IStorageItem intermediate = rootFolder.GetByName("intermediate");
            if (intermediate != null)
                intermediate.Delete();
        }

        private static string[] Segments(string path)
        {
            return path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    /// <summary>
    /// A folder of the memory storage; its children keep the order they were added in.
    /// </summary>
    public class StorageFolder : StorageItem, IStorageFolder
    {
        private readonly List<IStorageItem> children = new List<IStorageItem>();
        private readonly IMemoryStorage rootStorage;

        public StorageFolder(string name, IMemoryStorage rootStorage)
            : base(name)
        {
            this.rootStorage = rootStorage;
        }

        public IMemoryStorage RootStorage
        {
            get { return rootStorage; }
        }

        public void AddChild(IStorageItem child)
        {
            children.Add(child);
            child.Parent = this;
        }

        public void RemoveChild(IStorageItem child)
        {
            if (children.Remove(child))
                child.Parent = null;
        }

        public IStorageItem GetByName(string name)
        {
            return children.Find(child => string.Equals(child.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerable<IStorageItem> List()
        {
            return children.ToArray();
        }

        public IEnumerable<IStorageFolder> ListSubFolders()
        {
            foreach (IStorageItem child in children.ToArray())
                if (child is IStorageFolder)
                    yield return (IStorageFolder)child;
        }

        public IEnumerable<IStorageItem> ListItems()
        {
            return children.FindAll(child => !(child is IStorageFolder));
        }

        public IEnumerable<IStorageItem> ListAllItems()
        {
            return AllItemsList();
        }

        /// <summary>
        /// The content items of this folder and of all the folders below it.
        /// </summary>
        public List<IStorageItem> AllItemsList()
        {
            var result = new List<IStorageItem>(ListItems());
            foreach (IStorageFolder folder in ListSubFolders())
                result.AddRange(folder.AllItemsList());
            return result;
        }
    }

    /// <summary>
    /// An item of the memory storage that holds a content.
    /// </summary>
    public class ContentItem<T> : StorageItem, IContentItem<T>
    {
        public ContentItem(string name, T content)
            : base(name)
        {
            Content = content;
        }

        public T Content { get; set; }
    }

    /// <summary>
    /// Name, place in the tree and removal, common to folders and content items.
    /// </summary>
    public abstract class StorageItem : IStorageItem
    {
        protected StorageItem(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public string FullPath
        {
            get { return Parent == null ? "/" + Name : MemoryStorageUtils.PathCombine(Parent.FullPath, Name); }
        }

        public IStorageFolder Parent { get; set; }

        public void Delete()
        {
            if (Parent != null)
                Parent.RemoveChild(this);
        }
    }
}
