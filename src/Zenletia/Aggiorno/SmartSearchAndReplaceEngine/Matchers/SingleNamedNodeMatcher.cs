using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers
{
	public class SingleNamedNodeMatcher : SingleAstNodeMatcher
	{
		private readonly string name;

		/// <param name="name">A name cannot start with a $ sign for Single node matches. use AnyNodeMatcher instead</param>
		public SingleNamedNodeMatcher(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get
			{
				return name;
			}
		}
		public override  ISingleMatchResult Match(BaseHtmlElement element)
		{
			// Always matches and binds the whole node under the given name.
			return new SingleMatchResult(new BindingSet(name,element,NullBindingSet.Instance));
		}


	}
}
