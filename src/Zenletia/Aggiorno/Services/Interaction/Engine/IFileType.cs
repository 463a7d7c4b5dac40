/*
 * One file entry in a selected-fragments document, with its current name, its original name and
 * the selections made in it.
 */
using System.Collections.Generic;
using System.IO;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    /// <summary>
    /// Interface for File class
    /// </summary>
    public interface IFileType
    {
        string Name
        {
            get;
            set;
        }

        string OriginalName
        {
            get;
            set;
        }

        IList<ISelection> SelectionsList
        {
            get;
        }
    }
}
