using System;
using Zenletia.Syrinex.Core.Common;
using Zenletia.Syrinex.Core.Common.Katalight;
using Zenletia.Syrinex.Core.Common.MemoryStorage;
using Zenletia.Syrinex.Core.Common.Utils;
using Zenletia.Syrinex.Navigation;
using Zenletia.Syrinex.PrettyPrinters;
using Zenletia.Syrinex.Services.Interaction.Engine;
using Zenletia.Syrinex.SharedCommon.DesignPatterns;

namespace Zenletia.Syrinex.Adapters
{
    /// <summary>
    /// Marked serializable with no members.
    /// </summary>
    [Serializable]
    class PartialResultsMergerAdapter
    {        
    }
}
