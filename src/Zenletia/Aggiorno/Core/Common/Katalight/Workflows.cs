/*
 * Runs child combinators in order against one shared state, and declares an empty abstract action
 * base.
 */
namespace Zenletia.Aggiorno.Core.Common.Katalight
{
	public class SequenceCombinator : IWorkflowCombinator
	{
		private readonly IWorkflowCombinator[] sequenceActions;

		public SequenceCombinator(params IWorkflowCombinator[] sequenceActions)
		{
			this.sequenceActions = sequenceActions;
		}

		public void Execute(ExecutionState state)
		{
			// Steps run in array order, and an exception from one step stops all the steps after
			// it.
			foreach (IWorkflowCombinator workflow in this.sequenceActions)
			{
				workflow.Execute(state);
			}
		}
	}

    internal abstract class Adapter : WorkflowAction
    {

    }
}
