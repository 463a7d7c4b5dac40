using System.IO;
using Microsoft.VisualStudio.Shell.Interop;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;

namespace Zenletia.UI.Graphics.Classes
{
    /// <summary>
    /// What VSSolutionExplorer offers beyond ISolutionExplorer: the solution hierarchy and the
    /// tracking of the items selected in the IDE's Solution Explorer.
    /// </summary>
    public interface IVSSolutionExplorer
    {
        IVsHierarchy SolutionHierarchy { get; set; }
        uint SolutionItemId { get; }
        bool SelectFile(string path);
        void AddSelectedFile(IVsHierarchy hierarchy, uint itemId);
        void AddSelectedFiles(VSITEMSELECTION[] selectedItems);
        void RemoveUnselectedFiles(VSITEMSELECTION[] selectedItems);
        void RemoveSelectedFile(uint itemId);
        void RemoveSelectedFiles();
        bool IsValidSelection { get; }
        void CloseFile(string path);
        void UpdateFile(string newFile, string oldFile, IMemoryStorage storage);
        void CreateFileFromMemoryStorage(string itemName, IMemoryStorage storage);
    }
}
