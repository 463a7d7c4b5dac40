using System.Collections.Generic;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
    /// <summary>
    /// Represents a sequence matcher that will be used to refer fixed length and any lenght
    /// sequences
    /// </summary>
    public abstract class BaseSequenceMatcher<T> : ISequenceMatcher<T>
    {
        /// <summary>
        /// The matcher for whatever follows this part of the pattern; null when this is the last
        /// part.
        /// </summary>
        private readonly ISequenceMatcher<T> restMatcher;

        public abstract ISequenceMatchResult<T> Match(IList<T> elements, int position);

        public ISequenceMatcher<T> RestMatcher
        {
            get { return restMatcher; }
        }

        protected BaseSequenceMatcher(ISequenceMatcher<T> sequenceMatcher)
        {
            this.restMatcher = sequenceMatcher;
        }
    }
}
