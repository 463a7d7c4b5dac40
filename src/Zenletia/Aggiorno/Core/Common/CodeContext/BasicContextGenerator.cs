using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context;
using System.IO;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;

namespace Zenletia.Aggiorno.Core.Common.CodeContext
{
    public class BasicContextGenerator : IContextGenerator
    {
        /// <summary>
        /// The name, CSS stream, file name and messaging manager are all ignored. The new context
        /// has an empty name and only the given parent.
        /// </summary>
        public IContext GenerateContext(string contextName, IContext contextParent, Stream externalCssFile, string externalCssFileName, MessagingManager messagingManager)
        {
	        // This is a very simple context that has no information about the files it will translate.
	        return new global::Zenletia.Aggiorno.Core.Common.GlobalState.Context("",contextParent);
        }
    }
}
