/*
 * Declares a serializable, non-public class with no fields, methods or base type other than
 * object, so nothing here holds or changes state.
 */
using System;
using Zenletia.Aggiorno.Core.Common;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SharedCommon.DesignPatterns;

namespace Zenletia.Aggiorno.Adapters
{
    [Serializable]
    class PartialResultsMergerAdapter
    {        
    }
}
