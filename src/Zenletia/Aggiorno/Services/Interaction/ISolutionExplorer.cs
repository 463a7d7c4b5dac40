/*
 * Operations on the host solution: adding, creating, opening and replacing files, checking whether
 * a path is in the project or open, and reading the current selection, the active document and the
 * solution path.
 */
using System;
using System.IO;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface ISolutionExplorer
    {
        void AddFile(string path, bool forceOpen);
        void CreateFile(String path, String contents);
        Boolean IsDocumentInProject(String path);
        object OpenDocument(String source);
        void ReplaceFile(string source, string target, IMemoryStorage storage);
        int SelectedCount { get; }
        FileInfo[] SelectedFiles { get; }
        String ActiveDocumentFileName { get; }
        String Path { get; }
        Boolean IsActiveWindow { get; }

        Boolean IsDocumentOpen(String path);
    }
}
