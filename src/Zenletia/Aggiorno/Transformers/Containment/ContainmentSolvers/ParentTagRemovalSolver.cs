using System;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SimpleHtml;

namespace Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers
{
    /// <summary>
    /// <para>
    /// For certain set of tag names (input depends on predicate):
    /// Remove parent tag and solve containment issues by moving its {text and tag} descendants one level up (child of grandparent).
    /// 
    /// NOTE: Does not solve the containment issues with immediate siblings.
    /// </para>
    /// </summary>
    public class ParentTagRemovalSolver : ContainmentSolver
    {
        /// <summary>
        /// Decides which parents this solver handles; the rule for the tag names comes entirely
        /// from the caller.
        /// </summary>
        private readonly Predicate<HtmlElement> predicate;

        public ParentTagRemovalSolver(Predicate<HtmlElement> predicate, TagContainmentInformationHelper containmentHelper)
            : base(containmentHelper)
        {
            this.predicate = predicate;
        }

        public override bool Match(HtmlElement parent) 
        {
            return predicate(parent);
        }

        /// <summary>
        /// Only tags the parent with a RemovedDecoration; moving its children up is left to
        /// whatever later processes that decoration. Always reports success.
        /// </summary>
        public override bool Solve(HtmlElement parent)
        {
            parent.Decorations.Add(new RemovedDecoration());
            return true;
        }
    }
}
