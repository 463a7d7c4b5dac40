/*
 * Splits an element after its leading run of valid children, as the base solver does, but also
 * hands the given tag names to the split so those tags are propagated into the parts; matching and
 * the id check are inherited.
 */
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    /// <summary>
    /// Same split as the base solver, but the listed tags are also propagated into the split parts.
    /// </summary>
    public class SplitBadContainmentWithPropagationExceptionsSolver : SplitBadContainmentSolver
    {
        string tagName;
        /// <summary>
        /// With no tags given, params yields an empty array rather than null.
        /// </summary>
        string[] tagsToPropagate;
        public SplitBadContainmentWithPropagationExceptionsSolver(string tagName, TagContainmentInformationHelper containmentHelper, MessageLoggingHelper messageLoggingHelper, params string[] tagsToPropagate)
            : base(tagName, containmentHelper, messageLoggingHelper) 
        {
            this.tagName = tagName;
            this.tagsToPropagate = tagsToPropagate;
        }

        public override bool Solve(HtmlElement parent)
        {
            // The inherited predicate counts text as valid and checks elements against the tag
            // name given to the constructor.
            PropagationUtilities.SplitTagWithInitialValidElementsAndPropagate(parent, ValidElementsPredicate, tagsToPropagate);
            return true;
        }
    }
}
