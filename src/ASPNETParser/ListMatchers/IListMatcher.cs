/*
 * Holds a string pattern and compiles it into a matcher for element lists.
 */
namespace ASPNETParser.ListMatchers
{
	public interface IListMatcher
	{
		string[] Pattern{get;}

		ICompiledMatcher Compile(); 
	}
}
