/*
 * Collects pairs of HTML elements and pairs of element paths, each kept free of duplicates. From
 * the collected paths it derives the deepest element present in every path, a position-sorted
 * union of all path elements, and a flattened list produced by that ancestor. ComputeProperties
 * must run after collection, and its steps must keep their fixed order, because the flattened list
 * needs both the ancestor and the sorted union. Equality compares the two collections item by item
 * and ignores the computed properties.
 */
using System;
using System.Collections.Generic;
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance.Scopes
{
    public class Scope
    {
        /// <summary>
        /// Comparison signature handed to EqualsCollected, so that one loop serves elements,
        /// element pairs and path pairs.
        /// </summary>
        private delegate bool EqualsItem<T>(T first, T second);

        /// <summary>
        /// Created on first access through the property rather than in a constructor.
        /// </summary>
        List<KeyValuePair<HtmlElement, HtmlElement>> collectedShuffled;

        public List<KeyValuePair<HtmlElement, HtmlElement>> CollectedShuffled
        {
            get
            {
                if (collectedShuffled == null)
                {
                    collectedShuffled = new List<KeyValuePair<HtmlElement, HtmlElement>>();
                }
                return collectedShuffled;
            }
            set {
                collectedShuffled = value;
            }
        }

        /// <summary>
        /// The ancestor computations read this field directly rather than through the lazy
        /// property, so at least one entry must have been added before ComputeProperties runs.
        /// </summary>
        List<KeyValuePair<List<HtmlElement>, List<HtmlElement>>> collectedShuffledPaths;

        public List<KeyValuePair<List<HtmlElement>, List<HtmlElement>>> CollectedShuffledPaths
        {
            get
            {
                if (collectedShuffledPaths == null)
                {
                    collectedShuffledPaths = new List<KeyValuePair<List<HtmlElement>, List<HtmlElement>>>();
                }
                return collectedShuffledPaths;
            }
            set
            {
                collectedShuffledPaths = value;
            }
        }

        /// <summary>
        /// Set by ComputeCommonAncestor; it stays null until ComputeProperties has run.
        /// </summary>
        HtmlElement deepestCommonAncestor;

        public HtmlElement DeepestCommonAncestor
        {
            get
            {
                return deepestCommonAncestor;
            }
            set
            {
                deepestCommonAncestor = value;
            }
        }


        /// <summary>
        /// Every distinct element from both lists of every path pair, ordered by SortByPosition.
        /// </summary>
        List<HtmlElement> sortedMergedAncestry;

        public List<HtmlElement> SortedMergedAncestry
        {
            get { return sortedMergedAncestry; }
            set { sortedMergedAncestry = value; }
        }

        /// <summary>
        /// The list DeepestCommonAncestor.FlatMe returns for the sorted union.
        /// </summary>
        List<HtmlElement> flattenScope;

        public List<HtmlElement> FlattenScope
        {
            get { return flattenScope; }
            set { flattenScope = value; }
        }
        /// <summary>
        /// A linear duplicate scan using the static pair comparison. A duplicate returns false and
        /// adds nothing, so adding n pairs costs on the order of n squared comparisons.
        /// </summary>
        private bool Add(KeyValuePair<HtmlElement, HtmlElement> NewShuffled)
        {
            foreach (KeyValuePair<HtmlElement, HtmlElement> oldShuffled in CollectedShuffled)
            {
                if (Scope.Equals(oldShuffled, NewShuffled))
                {
                    return false;
                }
            }
            CollectedShuffled.Add(NewShuffled);
            return true;
        }
        /// <summary>
        /// Follows the same duplicate rule for path pairs: the lists match only when they have
        /// equal lengths and their elements are equal position by position.
        /// </summary>
        public bool Add(KeyValuePair<List<HtmlElement>, List<HtmlElement>> NewPaths)
        {
            foreach (KeyValuePair<List<HtmlElement>, List<HtmlElement>> oldPaths in CollectedShuffledPaths)
            {
                if (Scope.Equals(oldPaths, NewPaths))
                {
                    return false;
                }
            }
            CollectedShuffledPaths.Add(NewPaths);
            return true;
        }
        /// <summary>
        /// Paths are recorded only when the element pair is new. If a pair repeats with different
        /// paths, only the paths that came with the first occurrence are kept.
        /// </summary>
        public void Add(KeyValuePair<HtmlElement, HtmlElement> shuffled, KeyValuePair<List<HtmlElement>, List<HtmlElement>> paths)
        {
            if (!Add(shuffled)) { return; }
            Add(paths);
        }


        /// <summary>
        /// Pairs and paths are merged independently, so a path pair is added whenever the paths
        /// themselves are new, even if the matching element pair was already present.
        /// </summary>
        public void Merge(Scope NewScope)
        {
            foreach (KeyValuePair<HtmlElement, HtmlElement> item in NewScope.CollectedShuffled)
            {
                Add(item);
            }

            foreach (KeyValuePair<List<HtmlElement>, List<HtmlElement>> item in NewScope.CollectedShuffledPaths)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Requires at least one collected path pair, because GetShortestPath reads entry 0. The
        /// union is built first, then the ancestor, and FlattenScope needs both.
        /// </summary>
        public void ComputeProperties()
        {
            ComputeSortedMergedAncestry();
            ComputeCommonAncestor();
            ComputeFlattenScope();
        }

        private void ComputeFlattenScope()
        {
            FlattenScope = DeepestCommonAncestor.FlatMe(SortedMergedAncestry);
        }

        /// <summary>
        /// Walks the shortest path and stops at the first element not shared by every path; its
        /// parent becomes the deepest common ancestor. If every element is shared, the last element
        /// of the shortest path becomes the ancestor.
        /// </summary>
        private void ComputeCommonAncestor()
        {
            List<HtmlElement> ShortestPath = GetShortestPath();
            if (ShortestPath.Count > 0)
            {
                // Example: with a single entry of [html, body, div, p] and [html, body, span], the
                // shortest list is the second. html and body are in both lists, but span is
                // missing from the first, so the ancestor becomes span's parent, body. If every
                // element were shared, the last element of the shortest list would stay as set
                // here.
                DeepestCommonAncestor = ShortestPath[ShortestPath.Count - 1];
            }
            foreach (HtmlElement ancestor in ShortestPath)
            {
                if (!IsCommonAncestor(ancestor))
                {
                    DeepestCommonAncestor = ancestor.Parent;
                    break;
                }
            }
        }

        /// <summary>
        /// An element counts only if it appears in both lists of every entry; one miss in any list
        /// rejects it.
        /// </summary>
        private bool IsCommonAncestor(HtmlElement ancestor)
        {
            foreach (KeyValuePair<List<HtmlElement>, List<HtmlElement>> item in collectedShuffledPaths)
            {
                if (!item.Key.Contains(ancestor))
                {
                    return false;
                }
                if (!item.Value.Contains(ancestor))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Looks at both lists of every entry. Only a strictly shorter list replaces the current
        /// choice, so on a tie the first one seen, starting from entry 0's first list, is kept.
        /// </summary>
        private List<HtmlElement> GetShortestPath()
        {
            List<HtmlElement> ShortestPath = collectedShuffledPaths[0].Key;
            foreach (KeyValuePair<List<HtmlElement>, List<HtmlElement>> item in collectedShuffledPaths)
            {
                if (item.Key.Count < ShortestPath.Count)
                {
                    ShortestPath = item.Key;
                }
                if (item.Value.Count < ShortestPath.Count)
                {
                    ShortestPath = item.Value;
                }
            }
            return ShortestPath;
        }
        private void ComputeSortedMergedAncestry()
        {
            ElementSequence toSort = new ElementSequence();
            foreach (KeyValuePair<List<HtmlElement>, List<HtmlElement>> item in collectedShuffledPaths)
            {
                // Each list contributes only the elements not already in toSort, which builds one
                // union across all entries.
                toSort.AddRange(item.Key.FindAll(element => !toSort.Contains(element)));
                toSort.AddRange(item.Value.FindAll(element => !toSort.Contains(element)));
            }
            // ElementSequence supplies SortByPosition and can be stored directly as the List of
            // elements the property exposes.
            toSort.SortByPosition();
            SortedMergedAncestry = toSort;
        }

        /// <summary>
        /// Two scopes are equal when both collections have the same lengths and their items match
        /// in the same order.
        /// </summary>
        public bool Equals(Scope NewScope)
        {
            // Reads this scope's fields directly, so both collections must already have been
            // created, by an Add or a property access, before comparing.
            if (!EqualsCollected<KeyValuePair<HtmlElement,HtmlElement>>(collectedShuffled, NewScope.CollectedShuffled, Equals)) { return false; }

            if (!EqualsCollected<KeyValuePair<List<HtmlElement>, List<HtmlElement>>>(collectedShuffledPaths, NewScope.CollectedShuffledPaths, Equals)) { return false; }

            return true;
        }

        static bool Equals(HtmlElement first, HtmlElement second)
        {
            return first.Equals(second);
        }

        static bool Equals(KeyValuePair<HtmlElement, HtmlElement> first, KeyValuePair<HtmlElement, HtmlElement> second)
        {
            if (!Equals(first.Key, second.Key)) { return false; }
            return Equals(first.Value, second.Value);
        }

        static bool Equals(KeyValuePair<List<HtmlElement>, List<HtmlElement>> first, KeyValuePair<List<HtmlElement>, List<HtmlElement>> second)
        {
            if (!EqualsCollected<HtmlElement>(first.Key, second.Key, Equals)) { return false; }
            return EqualsCollected<HtmlElement>(first.Value, second.Value, Equals);
        }

        /// <summary>
        /// Lengths are checked first, then items are paired by position: each item's index in the
        /// first list selects its partner in the second. For example, [a, b] against [a, c] fails
        /// when b is compared with c.
        /// </summary>
        static bool EqualsCollected<T>(IList<T> myCollected, IList<T> hisCollected, EqualsItem<T> equals)
        {
            if (myCollected.Count != hisCollected.Count) { return false; }
            foreach (T a in myCollected)
            {
                T b = hisCollected[myCollected.IndexOf(a)];
                if (!equals(a, b)) { return false; }
            }
            return true;
        }
    }
}
