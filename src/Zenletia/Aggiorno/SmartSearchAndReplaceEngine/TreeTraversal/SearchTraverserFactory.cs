/*
 * Chooses the tree traverser for a search strategy and hands it the pattern matcher and the
 * referent tree unchanged.
 */
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.TreeTraversal
{
    public static class SearchTraverserFactory
    {
        /// <summary>
        /// Creating a traverser runs no matching. Match on the result is an iterator, so the search
        /// runs only as its results are enumerated.
        /// </summary>
        public static SearchTreeTraverser Create
        (
            TraverseStrategy strategy,
            ISequenceMatcher<BaseHtmlElement> matcher,
            AspNetElement referent
        )
        {            
            // Any strategy other than BreadthFirst or Preorder yields null, so callers must check
            // the result before use.
            switch (strategy)
            {
                // Breadth-first searches a whole sibling sequence before going down to children,
                // and never searches inside a matched run.
                case TraverseStrategy.BreadthFirst:
                    return new BreadthFirstTreeTraverser(matcher,referent);
                case TraverseStrategy.Preorder:
                    return new PreorderTreeTraverser(matcher, referent);
                default:
                    return null;                
            }
        }
    }
}
