/*
 * An IAggiorning that also detects smells and returns the positions found in each file, in the
 * same dictionary type that IAggiornoIDE.NotifySmellResults takes.
 */
using System.Collections.Generic;
using System.IO;
using System.Resources;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface ISmell : IAggiorning
    {
        Dictionary<FileInfo, IEnumerable<ISmellPositionInfo>> StartSmellDetection(MessagingManager messagingManager);
    }
}
