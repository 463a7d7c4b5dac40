/*
 * Declares one factory that builds an IContext from a name, a parent context, an external CSS
 * stream and name, and a messaging manager.
 */
using System.IO;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context
{
    public interface IContextGenerator
    {
        IContext GenerateContext(string contextName, IContext contextParent, Stream externalCssFile,
            string externalCssFileName, MessagingManager messagingManager);
    }
}
