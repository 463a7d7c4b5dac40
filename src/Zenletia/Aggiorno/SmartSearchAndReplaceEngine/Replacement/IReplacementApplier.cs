/*
 * Produces replacement text as a string from a set of match bindings.
 */
namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Replacement
{
	public interface IReplacementApplier
	{
		string ApplyChanges(Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils.IBindingSet bindings);
	}
}
