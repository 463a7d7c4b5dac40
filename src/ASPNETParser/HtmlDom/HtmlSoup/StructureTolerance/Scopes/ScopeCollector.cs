using System;
using System.Collections.Generic;
using System.Text;
using ASPNETParser.HtmlDom.HtmlStructure;
using System.Xml;

namespace ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance.Scopes
{
    /// <summary>
    /// A scope is a section of an html doc which contains a shuffled tag element. This class finds all the scopes 
    /// by grouping anything that contains a causing shuffled tag, or something that contains something that
    /// contains one.
    /// </summary>
    public class ScopeCollector
    {
        private List<KeyValuePair<HtmlElement, HtmlElement>> collectedShuffled;

        private List<KeyValuePair<List<HtmlElement>, List<HtmlElement>>> collectedShuffledPaths;
        
        private List<Scope> scopes = new List<Scope>();
        
        public ScopeCollector(IEnumerable<KeyValuePair<HtmlElement, HtmlElement>> NewCollectedShuffled, IEnumerable<KeyValuePair<List<HtmlElement>, List<HtmlElement>>> NewCollectedShuffledPaths)
        {
            CollectedShuffled = new List<KeyValuePair<HtmlElement,HtmlElement>>(NewCollectedShuffled);
            // The two lists are parallel: the path of the pair at index n in CollectedShuffled is
            // at index n in CollectedShuffledPaths, and GetPath relies on this. Both are copied so
            // the caller's sequences are not changed by removal.
            CollectedShuffledPaths = new List<KeyValuePair<List<HtmlElement>, List<HtmlElement>>>(NewCollectedShuffledPaths);
        }

        public List<KeyValuePair<HtmlElement, HtmlElement>> CollectedShuffled
        {
            get { return collectedShuffled; }
            set { collectedShuffled = value; }
        }

        public List<KeyValuePair<List<HtmlElement>, List<HtmlElement>>> CollectedShuffledPaths
        {
            get { return collectedShuffledPaths; }
            set { collectedShuffledPaths = value; }
        }

        public List<Scope> Scoped
        {
            get { return scopes; }
            set { scopes = value; }
        }

        /// <summary>
        /// Method that actually creates the scopes
        /// </summary>
        public void CreateScopes()
        {
            //While items exists, they cannot be all scoped
            while (collectedShuffled.Count != 0)
            {
                //Gets the one of the top of the list as base
                KeyValuePair<HtmlElement, HtmlElement> firstShuffled = collectedShuffled[0];
                //Searches for other shuffled tags related to it
                Scope newScope = MatchScope(firstShuffled, collectedShuffled);
                //Once a scoped is created, all the tags inside must not be considered again
                RemoveScoped(newScope);
                //finish the initialization of the scope, compute location and other stuff
                newScope.ComputeProperties();
                //Add it to the scopes we have created so far
                Scoped.Add(newScope);
            }//do this until all the shuffled tags are scoped
        }

        /// <summary>
        /// Remove created scoped tags in this list
        /// </summary>
        /// <param name="scope">Created scope</param>
        private void RemoveScoped(Scope scope)
        {
            // Both parallel lists are pruned with the scope's own pairs and paths, keeping the
            // same index alignment as long as scope entries were added in matching order.
            foreach (var shuffledInScope in scope.CollectedShuffled)
                collectedShuffled.Remove(shuffledInScope);
            foreach (var scopedPath in scope.CollectedShuffledPaths)
                collectedShuffledPaths.Remove(scopedPath);
        }

        /// <summary>
        /// Method that given one shuffled tag and list of shuffled, computes the
        /// rest of shuffled that are scoped with this one
        /// </summary>
        private Scope MatchScope(KeyValuePair<HtmlElement, HtmlElement> Shuffled, IEnumerable<KeyValuePair<HtmlElement, HtmlElement>> ShuffledList)
        {
            // Works on a copy, so removing already scoped pairs here does not touch the
            // collector's lists that GetPath indexes into.
            List<KeyValuePair<HtmlElement, HtmlElement>> ShuffledToIterate = new List<KeyValuePair<HtmlElement, HtmlElement>>(ShuffledList);
            List<KeyValuePair<HtmlElement, HtmlElement>> Ancestry = new List<KeyValuePair<HtmlElement, HtmlElement>>();
            List<KeyValuePair<HtmlElement, HtmlElement>> AddedInferiors = new List<KeyValuePair<HtmlElement, HtmlElement>>();
            AddedInferiors.Add(Shuffled); Ancestry.Add(Shuffled); //Initialize
            //Until no inferiors scope are added
            while (AddedInferiors.Count != 0)
            {
                var toIterate = AddedInferiors[0];
                AddedInferiors.Remove(toIterate);
                // Removing everything already in Ancestry before each search keeps a pair from
                // being added twice and stops the search from cycling.
                RemoveAncestry(ShuffledToIterate, Ancestry);
                List<KeyValuePair<HtmlElement, HtmlElement>> ShufDeeperScope = GetShuffledWithCommonAncestry(toIterate, ShuffledToIterate);
                AddedInferiors.AddRange(ShufDeeperScope); Ancestry.AddRange(ShufDeeperScope);
            }
            return CreateScopeFromShuffled(Ancestry);
        }

        private Scope CreateScopeFromShuffled(List<KeyValuePair<HtmlElement, HtmlElement>> Ancestry)
        {
            Scope resScope = new Scope();
            foreach (KeyValuePair<HtmlElement, HtmlElement> anc in Ancestry)
            {
                var path = GetPath(anc);
                resScope.Add(anc, path);
            }
            return resScope;
        }

        private void RemoveAncestry(List<KeyValuePair<HtmlElement, HtmlElement>> ShuffledList, List<KeyValuePair<HtmlElement, HtmlElement>> Ancestry)
        {
            foreach (KeyValuePair<HtmlElement, HtmlElement> ancestor in Ancestry)
                ShuffledList.Remove(ancestor);
        }

        private List<KeyValuePair<HtmlElement, HtmlElement>> GetShuffledWithCommonAncestry(KeyValuePair<HtmlElement, HtmlElement> Shuffled, IEnumerable<KeyValuePair<HtmlElement, HtmlElement>> ShuffledToIterate)
        {
            var match = new List<KeyValuePair<HtmlElement, HtmlElement>>();
            var tagSeq = GetPath(Shuffled);
            foreach (var toMatch in ShuffledToIterate)
            {
                var toMatchSeq = GetPath(toMatch);
                if (MatchParenthood(tagSeq, toMatchSeq) || MatchParenthood(toMatchSeq, tagSeq))
                    match.Add(toMatch);
            }
            return match;
        }

        /// <summary>
        /// Each path pair holds two variants of the element's ancestry; all four parent/child
        /// combinations are tried, so a match in any one counts.
        /// </summary>
        private static bool MatchParenthood(KeyValuePair<List<HtmlElement>, List<HtmlElement>> parent, KeyValuePair<List<HtmlElement>, List<HtmlElement>> child)
        {
            //Check structure includes closing tags
            if (MatchParenthood(parent.Key, child.Key)) return true;
            //Check structure ignores closing tags of children
            if (MatchParenthood(parent.Key, child.Value)) return true;
            //Check structure ignores closing tags of father
            if (MatchParenthood(parent.Value, child.Value)) return true;
            //Check structure ignores closing tags at all
            if (MatchParenthood(parent.Value, child.Key)) return true;
            //otherwise, false
            return false;
        }

        private static bool MatchParenthood(IList<HtmlElement> parent, IList<HtmlElement> child)
        {
            // A parent path must be exactly one element shorter than the child, so only direct
            // parenthood matches; for example a path of 3 is parent only of a path of 4.
            if (child.Count - 1 != parent.Count) return false;
            for(int i = 0; i < parent.Count; i++)
                if (parent[i] != child[i] && parent[i] != child[i].GetTag) return false;
            return true;
        }


        private KeyValuePair<List<HtmlElement>, List<HtmlElement>> GetPath(KeyValuePair<HtmlElement, HtmlElement> shuffled)
        {
            // IndexOf finds the pair by equality, so with two equal pairs the first one's path is
            // returned. A pair missing from the list gives -1 and the indexer throws.
            return collectedShuffledPaths[collectedShuffled.IndexOf(shuffled)];
        }

        public static XmlDocument CreateXmlFromScopes(List<Scope> scopes)
        {
            var result = new XmlDocument();
            var root = result.CreateElement("shuffled-tags");
            result.AppendChild(root);
            foreach (var scope in scopes)
            {
                var newScope = result.CreateElement("shuffled-tag");
                // One element per scope; the flattened report text goes into a CDATA section so
                // markup inside it is not parsed as XML.
                newScope.SetAttribute("message", "Shuffled Tags: Closing Tag out of DOM structure");
                var sb = new StringBuilder();
                foreach (var p in scope.FlattenScope)
                    sb.Append(p.ReportFlatten());
                var cdata = result.CreateCDataSection(sb.ToString());
                newScope.AppendChild(cdata);
                root.AppendChild(newScope);
            }
            return result;
        }
    }
}
