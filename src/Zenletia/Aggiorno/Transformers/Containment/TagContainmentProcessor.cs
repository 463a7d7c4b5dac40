/*
 * Repairs invalid tag nesting in a parsed ASP.NET document tree by walking it repeatedly and
 * letting the first matching solver rewrite each HTML element. Process starts a fresh
 * DocumentProcessorContext for each pass and repeats while a pass reports a change, up to a fixed
 * cap. ProcessElement dispatches on the kind of node, and ProcessHtmlElement applies a solver
 * before descending into the element's children. The solvers share one containment helper and one
 * message logging helper, whose pending messages are reported once after the loop ends.
 */
using System;
using Zenletia.Aggiorno.XHtml;
using System.Diagnostics;
using Zenletia.Aggiorno.Transformers.Containment.ContainmentSolvers;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.Core.Common.Utils;
using System.Collections.Generic;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.Transformers;

namespace Zenletia.Aggiorno.Transformers.Containment
{
    public class TagContainmentProcessor : BaseContaintmentProcessor
    {
        /// <summary>
        /// Ordered by precedence: GetSolverForElement takes the first solver whose Match succeeds,
        /// so at most one solver acts on an element in each pass.
        /// </summary>
        private List<ContainmentSolver> solvers;
               
        protected List<ContainmentSolver> Solvers
        {
            get { return solvers; }
        }

        /// <summary>
        /// Caps the repeat passes in Process, so solvers that keep reporting changes cannot loop
        /// forever.
        /// </summary>
        readonly int MaxIterations = 100;

        private MessageLoggingHelper messageLoggingHelper;

        private readonly TagContainmentInformationHelper containmentHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="TagContainmentProcessor"/> and creates a new 
        /// <see cref="TagContainmentInformationHelper"/> that is loaded with the default information
        /// </summary>
        public TagContainmentProcessor(MessagingManager messagingManager) : base(messagingManager)
        {
            // Both helpers must exist before InitializeSolvers runs, because each solver receives
            // them when it is constructed; moving that call earlier would hand the solvers null.
            containmentHelper = TagContainmentInformationHelper.CreateInstance();
            messageLoggingHelper = new MessageLoggingHelper(messagingManager);

            InitializeSolvers();
        }
        
        #region Solver Search

        

        private void InitializeSolvers()
        {
            // Registration order decides which solver wins when several match the same element, so
            // inserting a solver here changes precedence for every solver after it.
            solvers = new List<ContainmentSolver>();
            solvers.Add(new InlineTagAppliedToInvalidElement(containmentHelper, messageLoggingHelper));
            solvers.Add(new BadTdThContainment(containmentHelper));
            solvers.Add(new BadHeaderContainmentSolver(containmentHelper));
            solvers.Add(new SelfClosingTagWithChildsSolver(containmentHelper));
            solvers.Add(new SimpleListContainmentSolver(containmentHelper, messageLoggingHelper));
            
            solvers.Add(new SimpleNestingInvalidContainmentSolver(containmentHelper));
            solvers.Add(new SameTagContainmentSolver(containmentHelper));

            // Splits bad containment for "a" elements, with h1 to h6 passed as exceptions; it sits
            // ahead of the inline propagation solver, so it is tried first.
            solvers.Add(new SplitBadContainmentWithPropagationExceptionsSolver("a", containmentHelper, messageLoggingHelper,
                new string[]{"h1","h2","h3"
                    ,"h4","h5","h6"}));
            solvers.Add(new InlineTagPropagationSolver(containmentHelper, messageLoggingHelper));

            solvers.Add(new SplitBadContainmentSolver("p", containmentHelper, messageLoggingHelper));
            solvers.Add(new SplitBadTableVsTableContainmentSolver(containmentHelper));
            solvers.Add(new SplitBadContainmentSolver("dt", containmentHelper, messageLoggingHelper));
            solvers.Add(new BadTrContainmentSolver(containmentHelper));
            
            
            solvers.Add(new UselessBodyElementSolver(containmentHelper));
            solvers.Add(new UselessHtmlElementSolver(containmentHelper));
            solvers.Add(new InvalidTableChildSolver(containmentHelper));
            solvers.Add(new DefinitionTermContainmentSolver(containmentHelper));
            solvers.Add(new LiInsideLiSolver(containmentHelper));
        }
        private ContainmentSolver GetSolverForElement(HtmlElement element)
        {
            // List.Find returns null when no solver matches, and the caller then only cleans and
            // recurses.
            return solvers.Find(solver => solver.Match(element));
        }
        #endregion

        private bool ProcessElement(AbstractSyntaxNode node, DocumentProcessorContext context)
        {
            bool hasChanges = false;
            // Start and end notifications bracket every node, whatever its kind, so the context's
            // depth follows the recursion; an exception below skips the end call, but the context
            // is dropped with its pass.
            context.NotifyStartProcessingElement(node);
            //----Patterns matching
            if (node is AspNetElement)
            {
                foreach (BaseHtmlElement item in ((AspNetElement)node).Content)
                {
                    hasChanges |= ProcessElement(item, context);
                }
            }
            else if (node is HtmlElement)
            {
                // Plain assignment is enough here because hasChanges is still false.
                hasChanges = ProcessHtmlElement((HtmlElement)node, context);
            }
            else if (node is UnknownTag)
            {
                UnknownTag uElement = (UnknownTag)node;
                // A cleanup result counts as a change, so cleanup alone makes Process run another
                // pass.
                hasChanges |= ContainmentUtils.CleanRemoved(uElement);
                foreach (BaseHtmlElement item in uElement.BaseHtmlElement)
                {
                    hasChanges |= ProcessElement(item, context);
                }
            }
            else if (node is AspNetControl)
            {
                AspNetControl control = (AspNetControl)node;
                // A control that fails this check is skipped together with its whole subtree.
                if (ContainmentUtils.AspControlCouldBeProcessed(control))
                {
                    hasChanges |= ContainmentUtils.CleanRemoved(control);
                    foreach (BaseHtmlElement item in control.Content)
                    {
                        hasChanges |= ProcessElement(item, context);
                    }
                }
                
            }
            else
            {
                Debug.WriteLine(string.Format("Ignoring element {0}", node.GetType()));
            }
            context.NotifyEndProcessingElement(node);
            return hasChanges;
        }

        private bool ProcessHtmlElement(HtmlElement node, DocumentProcessorContext context)
        {
            // Depth was already incremented for this node, so an element at nesting depth 1001
            // throws, which ends the recursion when the tree grows too deep.
            if (context.CurrentLevel > DocumentProcessorContext.MaxLevel)
            {
                throw new InvalidOperationException(string.Format("An internal problem occurred while processing an \"{0}\" element", node.Name));
            }
            bool hasChanges = false;
            hasChanges |= ContainmentUtils.CleanRemoved(node);
            // The solver runs before the children are visited, so the loop below iterates the
            // children as they stand after the solver's rewrite.
            ContainmentSolver solver = GetSolverForElement(node);
            if(solver != null)
            {
                hasChanges |= solver.Solve(node);
            }
            foreach (BaseHtmlElement item in node.ChildNodes)
            {
                hasChanges |= ProcessElement(item, context);
            }
            return hasChanges;
        }


        public virtual AspNetElement Process(AspNetElement element)
        {
            int iterations = 0;
            // The pass runs before the cap is tested, so up to 101 passes occur: with iterations
            // at 100, one more ProcessElement call is made and the loop then ends whatever it
            // returns. Each pass gets a new context, so depth starts at zero.
            while (ProcessElement(element, new DocumentProcessorContext()) && iterations < MaxIterations)
            {
                ContainmentUtils.CleanRemoved(element);
                Debug.WriteLine(string.Format("Containment Iteration {0}", iterations));
                iterations++;
            }
            // Reached after 100 looping passes; the message is written even when that last extra
            // pass changed nothing.
            if (iterations >= MaxIterations)
            {
                MsgManager.WriteUserMessage("SomeContainmentProblemsNotSolved");
            }

            // Messages collected by the shared helper during all passes are reported here, once.
            messageLoggingHelper.ReportPendingMessages();
            return element;
        }

    }
}
