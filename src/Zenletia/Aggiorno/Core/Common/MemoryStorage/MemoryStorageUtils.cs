/*
 * Helpers for slash-separated IMemoryStorage paths: they split a full path into its folder part
 * and item name, create string content items under that folder, and fetch items that must exist.
 * Creation reuses the parent folder when Retrieve finds it and calls CreatePath otherwise.
 */
using System;
using System.IO;
using Zenletia.Aggiorno.SharedCommon;

namespace Zenletia.Aggiorno.Core.Common.MemoryStorage
{
    public static class MemoryStorageUtils
    {
        /// <summary>
        /// Joins the two parts with one slash: "a" and "b" give "a/b", "a/" and "b" give "a/b", and
        /// an empty first part gives just "b".
        /// </summary>
        public static string PathCombine(string path1, string path2)
        {
            string rel = path1;
            if (!path1.EndsWith("/") && path1 != string.Empty)
            {
                rel += "/";
            }
            rel += path2;

            return rel;
        }

        /// <summary>
        /// Returns the text after the last slash, so "a/b/c.txt" gives "c.txt"; with no slash the
        /// whole string is returned.
        /// </summary>
        public static string ItemName(this string itemPath)
        {
            string name = itemPath;

            int lastSlash = itemPath.LastIndexOf('/');
            if (lastSlash != -1)
            {
                name = itemPath.Substring(lastSlash + 1);
            }

            return name;
        }

        /// <summary>
        /// Returns the text before the last slash, so "a/b/c.txt" gives "a/b"; with no slash the
        /// whole string comes back unchanged, not an empty path.
        /// </summary>
        public static string ItemPath(string itemPath)
        {
            string path = itemPath;
            int lastSlash = itemPath.LastIndexOf('/');
            if (lastSlash != -1)
            {
                path = itemPath.Substring(0, lastSlash);
            }

            return path;
        }

        public static IContentItem<string> CreateContentItemWithPath(string fullItemPath, string content, IMemoryStorage storage)
        {
            // A bare name such as "c.txt" must map to the empty path, so the slash check is done
            // here instead of relying on ItemPath.
            string path = fullItemPath.Contains("/") ? MemoryStorageUtils.ItemPath(fullItemPath) : string.Empty;
            string name = MemoryStorageUtils.ItemName(fullItemPath);

            IStorageFolder folder;
            var searchResult = storage.Retrieve(path);
            if (searchResult.Found)
            {
                // The cast throws InvalidCastException if the path names a content item rather
                // than a folder.
                folder = (IStorageFolder)searchResult.Element;
            }
            else
            {
                folder = storage.CreatePath(path);
            }

            return storage.CreateContentItem<string>(name, content, folder);
        }

        public static IContentItem<string> CreateContentItemInFolder(string name, string content, IStorageFolder folder)
        {
            return folder.RootStorage.CreateContentItem<string>(name, content, folder);
        }

        /// <summary>
        /// Path.GetExtension keeps the leading dot: "c.txt" gives ".txt".
        /// </summary>
        public static string ItemExtension(string contentItemName)
        {
            return Path.GetExtension(contentItemName);
        }

        public static string ItemExtension(IContentItem<string> contentItem)
        {
            return ItemExtension(contentItem.Name);
        }

        public static IStorageItem RetrieveRequired(this IMemoryStorage storage, string itemName)
        {
            var result = storage.Retrieve(itemName);
            if (!result.Found)
            {
                throw new InvalidOperationException(string.Format("item {0} not found in memory storage", itemName));
            }
            
            return result.Element;
        }

        /// <summary>
        /// A direct cast, so a wrong item type throws InvalidCastException instead of returning
        /// null.
        /// </summary>
        public static T RetrieveRequired<T>(this IMemoryStorage storage, string itemName) where T : class, IStorageItem
        {
            return (T)RetrieveRequired(storage, itemName);
        }

        public static string RetrieveRequiredValueFromRepository(string itemName)
        {
            IContentItem<string> ci = (IContentItem<string>)RetrieveRequired(TestingStorage.Repository, itemName);
            return ci.Content;
        }

        public static void CreateContentItemWithFileContent(string fullItemPath, string fileName, IMemoryStorage storage)
        {
            string content = File.ReadAllText(fileName);
            CreateContentItemWithPath(fullItemPath, content, storage);
        }
    }

}
