/*
 * Extends the task contract with a settable complete match result and a read-only same-position
 * flag.
 */
using Zenletia.Aggiorno;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;

namespace Zenletia.Aggiorno.Services.Interaction
{
	/// <summary>
	/// Search and replace task
	/// </summary>
	public interface ISearchAndReplaceTask : IAggiornoTask
	{				
		CompleteMatchResultInformation MatchResultInformation { get; set; }
        bool HasSamePosition { get; }        
	}
}
