using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.SpecialNodes;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Compiler
{
	public class PatternCompilerSequenceElement : BasePatternCompilerElement
	{
		public PatternCompilerSequenceElement(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// This can be false only for $... and $[...]
		/// </summary>
		public bool HasName
		{ 
			get
			{
				// Both unnamed forms "$..." and "$[...]" report false.
				return name != "$..." && name != "$[...]";	
			}
		}
	}
}
