using System;
using System.Collections.Generic;
using System.IO;
using Zenletia.Aggiorno.Services.Interaction;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationSmells;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// An aggiorning that looks for the smells of every transformation with a smell detection in
    /// its items.
    /// </summary>
    public class SmellAggiorning : Aggiorning, ISmell
    {
        public SmellAggiorning(IAggiornoIDE ide, ITransformationRegistry registry, IEnumerable<ITransformationItem> items)
            : base(ide, registry, items)
        {
        }

        /// <summary>
        /// Each file is searched by the detections whose extensions include its own; every smell
        /// found keeps the transformation that fixes it.
        /// </summary>
        public Dictionary<FileInfo, IEnumerable<ISmellPositionInfo>> StartSmellDetection(MessagingManager messagingManager)
        {
            Dictionary<FileInfo, IEnumerable<ISmellPositionInfo>> detectedSmells = new Dictionary<FileInfo, IEnumerable<ISmellPositionInfo>>();
            foreach (ITransformationItem item in Items)
            {
                List<ISmellPositionInfo> smells = new List<ISmellPositionInfo>();
                string extension = item.InputFileInfo.Extension.TrimStart('.');
                foreach (ITransformation transformation in registry.GetTransformationsWithSmell())
                {
                    if (Array.Exists(transformation.SmellDetection.Extensions, e => string.Compare(e, extension, true) == 0))
                    {
                        messagingManager.CurrentFilePath = item.InputFile;
                        foreach (ISmellPositionInfo position in transformation.SmellDetection.CreateDetector().CollectSmellPositions(item.InputFileInfo, messagingManager))
                        {
                            smells.Add(new TransformationSmellPositionInfo(position, transformation));
                        }
                    }
                }
                detectedSmells.Add(item.InputFileInfo, smells);
            }
            return detectedSmells;
        }
    }
}
