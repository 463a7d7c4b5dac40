using System.Collections.Generic;
using System.IO;
using Zenletia.Aggiorno.SharedCommon.Logging;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    /// <summary>
    /// Represents a smells detector
    /// </summary>
    public interface ISmellDetector
    {
        /// <summary>
        /// Enumerate possible smells in string content
        /// </summary>
        IEnumerable<ISmellPositionInfo> CollectSmellPositions(string fileName, MessagingManager messagingManager);

        /// <summary>
        /// Enumerate possible smells in stream content
        /// </summary>
        IEnumerable<ISmellPositionInfo> CollectSmellPositions(Stream fInfo, string fileName, MessagingManager messagingManager);

        /// <summary>
        /// Enumerate possible smells in a file
        /// </summary>
        IEnumerable<ISmellPositionInfo> CollectSmellPositions(FileInfo fInfo, MessagingManager messagingManager);
    }
}
