/*
 * Node matcher that accepts any Tag or EndTag the base check lets through and then continues the
 * chain.
 */
using ASPNETParser.HtmlDom.HtmlStructure;

namespace ASPNETParser.ListMatchers.Impl
{
	/// <summary>
	/// Matches every node.
	/// </summary>
	class TrueMatcher : BaseNodeMatcher
	{

		public TrueMatcher(IMatcher nextMatcher) : base(nextMatcher)
		{
		}

		protected override bool MatchCurrent(HtmlElement current)
		{
            return true;
        }
	}
}
