using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Compiler
{
	/// <summary>
	/// Represents an element with a maximum rank of 1, of the pattern with a name. The name is optional
	/// </summary>
	public class PatternCompilerSingleElement : BasePatternCompilerElement
	{
		public PatternCompilerSingleElement()
		{
			this.name = null;
			this.hasName = false;
		}
		public PatternCompilerSingleElement(string name)
		{
			this.name = name;
			this.hasName = true;
		}
		/// <summary>
		/// This ignores the hasName field. Only the "$_" wildcard counts as unnamed, so the
		/// parameterless constructor, whose name is null, reports true.
		/// </summary>
		public bool HasName{get{return !SearchReplaceVariableUtils.IsSingleNodeWildcard(name);}}
	}
}
