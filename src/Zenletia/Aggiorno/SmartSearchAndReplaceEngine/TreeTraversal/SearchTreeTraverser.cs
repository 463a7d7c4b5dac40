/*
 * Holds a sequence pattern and an ASP.NET element to search in. Match starts the search at the
 * element's content from position 0, and subclasses decide the traversal order in GetMatchesRec
 * and yield each match. GetChildNodes gives subclasses one way to descend into HTML elements,
 * ASP.NET controls and unknown tags.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.TreeTraversal
{
    public abstract class SearchTreeTraverser
    {
        private readonly ISequenceMatcher<BaseHtmlElement> matcher;

        private readonly AspNetElement referent;

        /// <summary>
        /// Receives the sequence to search and the position to start from.
        /// </summary>
        protected abstract IEnumerable<ISequenceMatchResult<BaseHtmlElement>> GetMatchesRec
        (
            IList<BaseHtmlElement> content,
            int index
        );

        protected SearchTreeTraverser(ISequenceMatcher<BaseHtmlElement> matcher, AspNetElement referent)
        {
            this.matcher = matcher;
            this.referent = referent;
        }

        protected ISequenceMatcher<BaseHtmlElement> Matcher
        {
            get { return matcher; }
        }

        protected AspNetElement Referent
        {
            get { return referent; }
        }

        protected static IList<BaseHtmlElement> GetChildNodes(BaseHtmlElement node)
        {
            if (node is HtmlElement) return (node as HtmlElement).ChildNodes;
            if (node is AspNetControl) return (node as AspNetControl).Content;
            if (node is UnknownTag) return (node as UnknownTag).BaseHtmlElement;
            // Any other node kind yields a new empty list, so traversal ends there without a null
            // check.
            return new List<BaseHtmlElement>();
        }

        /// <summary>
        /// Evaluated lazily: nothing is searched until the caller enumerates, and each match is
        /// passed on as soon as it is found.
        /// </summary>
        public IEnumerable<IMatchResult<BaseHtmlElement>> Match()
        {
            foreach (ISequenceMatchResult<BaseHtmlElement> matchResult in GetMatchesRec(Referent.Content, 0))
            {
                yield return matchResult;
            }
        }
    }
}
