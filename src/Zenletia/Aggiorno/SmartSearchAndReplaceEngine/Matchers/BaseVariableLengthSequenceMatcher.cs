/*
 * Matches a run of zero or more elements of any kind, whose length is set by what follows it in
 * the pattern. When it ends the pattern, it takes every element from the start position to the end
 * of the list. Otherwise it tries the rest of the pattern at each position in turn and takes the
 * elements it skipped over. Subclasses turn the taken elements into bindings.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
    /// <summary>
    /// This class matches a variable length sequences of nodes
    /// </summary>
    public abstract class BaseVariableLengthSequenceMatcher<T> : BaseSequenceMatcher<T>
    {
        /// <summary>
        /// True when no rest matcher follows, which selects the take-all path. Subclasses can
        /// change it through the protected setter.
        /// </summary>
        private bool isEndSequence;

        protected BaseVariableLengthSequenceMatcher(ISequenceMatcher<T> sequenceMatcher)
            : base(sequenceMatcher)
        {
            isEndSequence = (sequenceMatcher == null);
        }

        protected BaseVariableLengthSequenceMatcher()
            : this(null)
        {
            isEndSequence = true;
        }

        public bool IsEndSequence
        {
            get { return isEndSequence; }
            protected set { isEndSequence = value; }
        }

        public override ISequenceMatchResult<T> Match(IList<T> elements, int position)
        {
            if (!isEndSequence)
            {
                return MatchNotLast(elements, position);
            }
            return MatchWhenLast(elements, position);
        }

        /// <summary>
        /// Takes every remaining element. For example, five elements from position 2 yields
        /// elements 2, 3 and 4 with a next index of 5; a position at or past the end gives an empty
        /// run.
        /// </summary>
        private ISequenceMatchResult<T> MatchWhenLast(IList<T> elements, int position)
        {
            List<T> matchedNodes = new List<T>();
            int index = position;
            for(;index < elements.Count ;index++)
            {
                matchedNodes.Add(elements[index]);
            }
            return new SequenceMatchResult<T>(GenerateBindings(matchedNodes), matchedNodes, index); 
        }

        private ISequenceMatchResult<T> MatchNotLast(IList<T> elements, int position)
        {
            int index = position;
            List<T> unMatchedNodes = new List<T>();
            bool matched = false;
            ISequenceMatchResult<T> matchable = null;
            // The bound includes elements.Count, so the rest of the pattern is also tried at the
            // end of the list, where it may match empty. The shortest skipped run wins: starting
            // at 1 with the rest matching at 3, elements 1 and 2 are skipped.
            for (;index <= elements.Count && !matched;index++)
            {                                                                   
                matchable = RestMatcher.Match(elements, index);                
                matched = matchable.Matched;
                // At index equal to Count there is no element to record, and this guard keeps the
                // list access in range.
                if (!matched && index < elements.Count)
                {
                    unMatchedNodes.Add(elements[index]);
                }
            }
            if (matched)
            {
                // The skipped nodes come before the ones the rest of the pattern matched, and
                // their bindings are appended after its own.
                List<T> matchedNodes = new List<T>(unMatchedNodes);
                matchedNodes.AddRange(matchable.MatchedNodes);
                return new SequenceMatchResult<T>(
                             matchable.Bindings.Append(GenerateBindings(unMatchedNodes)),
                                 matchedNodes,
                                     matchable.NextIndex
                           );
            }
            // Reached only when no position, including the end of the list, lets the rest of the
            // pattern match.
            return FailedMatchResult<T>.Instance;
        }

        /// <summary>
        /// May be called with an empty list when nothing was taken.
        /// </summary>
        protected abstract IBindingSet GenerateBindings(List<T> elements);           
    }
}
