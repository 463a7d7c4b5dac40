/*
 * Declares an empty serializable class with no state and one public parameterless constructor.
 */
using System;

namespace Zenletia.Aggiorno.Adapters
{
	[Serializable]
	public class CSSParserAdapter
	{
		public CSSParserAdapter()
		{
		}
	}
}
