/*
 * Declares a serializable class with no state, holding only a public parameterless constructor.
 */
using System;

namespace Zenletia.Aggiorno.Adapters
{
	[Serializable]
	public class AspxFileMergerImporter
	{
		public AspxFileMergerImporter ()
		{
		}
	}
}
