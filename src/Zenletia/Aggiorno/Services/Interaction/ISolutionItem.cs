/*
 * One node of the solution explorer: its hierarchy and Id, caption and name, file info and full
 * path, child files, and flags for root, directory and valid extension. Id is a uint, the type
 * IHierarchy takes as itemId.
 */
using System.Collections.Generic;
using System.IO;

namespace Zenletia.Aggiorno.Services.Interaction
{

    /// <summary>
    /// Represents an item in the solution explorer
    /// </summary>
    public interface ISolutionItem
    {
        IHierarchy Hierarchy { get; }

        uint Id { get; }

        IEnumerable<FileInfo> Children { get; }

        string Caption { get; }

        string Name { get; }

        FileInfo FileInfo { get; }

        bool IsRoot { get; }

        bool IsDirectory { get; }

        string FullPath { get; }

        bool HasValidExtension { get; }
    }
}
