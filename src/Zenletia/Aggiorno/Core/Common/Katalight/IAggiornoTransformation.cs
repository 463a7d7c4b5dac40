/*
 * Transformations build a workflow combinator, which runs against an execution state.
 */
namespace Zenletia.Aggiorno.Core.Common.Katalight
{
    public interface IAggiornoTransformation
	{
		IWorkflowCombinator CreateWorkflow();
	}

	public interface IWorkflowCombinator
	{
		void Execute(ExecutionState state);
	}
}
