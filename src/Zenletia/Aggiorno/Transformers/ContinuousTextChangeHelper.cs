/*
 * Declares an empty helper class that has only a parameterless constructor and no state.
 */
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.Transformers
{
    public class ContinuousTextChangeHelper
    {
        public ContinuousTextChangeHelper()
        {
        }
    }
}
