/*
 * Abstract base class with no members, state or behavior of its own.
 */
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Katalight;

namespace Zenletia.Aggiorno.Core.Common.AdaptersCommon
{
    public abstract class BaseAstTransformation
    {
    }
}
