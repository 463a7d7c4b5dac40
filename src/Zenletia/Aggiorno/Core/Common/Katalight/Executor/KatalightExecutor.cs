/*
 * Declares an assembly-internal executor class whose only member is an empty parameterless
 * constructor.
 */
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Core.Common.Katalight.Executor
{
    class KatalightExecutor
    {
        public KatalightExecutor()
        {

        }

    }
}
