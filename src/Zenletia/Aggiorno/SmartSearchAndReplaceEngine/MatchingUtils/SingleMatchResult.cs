/*
 * Successful single-element match that carries its bindings; Matched is hard-wired to true.
 */
namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
	public class SingleMatchResult : ISingleMatchResult
	{
		private readonly IBindingSet bindings;

		public SingleMatchResult(IBindingSet bindings)
		{
			this.bindings = bindings;
		}

		public IBindingSet Bindings
		{
			get { return bindings; }
		}

		public bool Matched
		{
			get { return true; }
		}
	}
}
