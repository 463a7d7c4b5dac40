/*
 * Collects the files under an item of a project hierarchy by walking its child nodes depth first,
 * visiting each node before its own children. Every visit writes into one static list.
 * TraverseChildItems clears that list at its start and returns the list itself, so the next
 * traversal refills the list it handed back. TraverseFilteredChildItems returns a new filtered
 * list instead.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Zenletia.Aggiorno.Services.Interaction;
using System.IO;

namespace Zenletia.UI.Graphics.Classes
{
    public static class VsHierarchyWalker
    {
        public delegate void ProcessHierarchyNode(IHierarchy hierarchy, uint itemid, int recursionLevel);
        private static List<System.IO.FileInfo> collectedItems = new List<FileInfo>();
        public static IList<System.IO.FileInfo> TraverseChildItems(ISolutionItem item)
        {
            collectedItems.Clear();
            if (item.Hierarchy != null)
            {

                ProcessHierarchyNode tmpDelegate = new ProcessHierarchyNode(StoreHierarchyNodeInfo);

                EnumChildHierarchyItems(item.Hierarchy, item.Id, tmpDelegate);
            }
            return collectedItems;
        }

        public static IList<System.IO.FileInfo> TraverseFilteredChildItems(ISolutionItem item, Predicate<FileInfo> filter)
        {
            TraverseChildItems(item);
            return collectedItems.FindAll(filter);
        }

        private static void EnumChildHierarchyItems(IHierarchy hierarchy, uint itemid, ProcessHierarchyNode func)
        {
            // Children form a chain: the first child comes from the parent, each later one from
            // its previous sibling, and a null property or the nil id ends the chain.
            object prop = hierarchy.GetProperty(itemid, (int)__VSHPROPID.VSHPROPID_FirstChild);

            if (prop != null)
                for (uint childNodeId = GetItemId(prop); childNodeId != VSConstants.VSITEMID_NIL;)
                {
                    // This walker always passes zero as the recursion level.
                    func(hierarchy, childNodeId, 0);

                    EnumChildHierarchyItems(hierarchy, childNodeId, func);

                    prop = hierarchy.GetProperty(childNodeId, (int)__VSHPROPID.VSHPROPID_NextSibling);
                    if (prop == null) break;
                    childNodeId = GetItemId(prop);
                }
        }

        private static uint GetItemId(object pvar)
        {
            // Property values arrive boxed in varying integer types and each becomes an item id;
            // an int of -1 becomes 4294967295, which is VSITEMID_NIL. Any other type also yields
            // the nil id, ending the walk at that point.
            if (pvar == null) return VSConstants.VSITEMID_NIL;
            if (pvar is int) return (uint)(int)pvar;
            if (pvar is uint) return (uint)pvar;
            if (pvar is short) return (uint)(short)pvar;
            if (pvar is ushort) return (ushort)pvar;
            if (pvar is long) return (uint)(long)pvar;
            return VSConstants.VSITEMID_NIL;
        }

        private static void StoreHierarchyNodeInfo(IHierarchy hierarchy, uint itemid, int recursionLevel)
        {
            string nodeCanonicalFileName = String.Empty;
            nodeCanonicalFileName = hierarchy.GetCanonicalName(itemid);
            // Only names that exist as files on disk are kept, so folders and nodes without a file
            // are skipped.
            if (nodeCanonicalFileName != null
                && nodeCanonicalFileName.Length > 0
                && File.Exists(nodeCanonicalFileName)
            )
            {
                collectedItems.Add(new FileInfo(nodeCanonicalFileName));
            }

        }
    }
}
