using System.Collections.Generic;
using System.IO;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    /// <summary>
    /// One file to transform, with its working directories and intermediate files.
    /// </summary>
    public interface ITransformationItem
    {
        /// <summary>
        /// Full path de la Carpeta que contiene el archivo en el que se aplican las transformaciones
        /// </summary>
        string ContextFullPath { get; }

        /// <summary>
        /// Crea la jerarquía de directorios {context}\{inputDir}\{outputDir}
        /// </summary>
        void CreateDirs();

        /// <summary>
        /// InputDir and OutDir live under ContextFullPath; call CreateDirs before writing any files
        /// there.
        /// </summary>
        string InputDir { get; }

        /// <summary>
        /// Full path del archivo que se transforma
        /// </summary>
        string InputFile { get; }

        FileInfo InputFileInfo { get; }

        string OutDir { get; }

        string OutputFile { get; }

        /// <summary>
        /// Full path del Archivo temporal de entrada a las transformaciones si existe
        /// </summary>
        string TempInputFile { get; }

        /// <summary>
        /// Full path del Archivo RTF que se crea para realizar el análisis de la transformación
        /// </summary>
        string RtfInFile { get; }
        /// <summary>
        /// Full path del Archivo RTF que se crea para realizar el análisis de la transformación
        /// </summary>
        string RtfOutFile { get; }
        /// <summary>
        /// Full path del Archivo con información de navegación que se crea para realizar el análisis de la transformación
        /// </summary>
        string ChangesNavFile { get; }

        /// <summary>
        /// StorageId is the key under which WriteData stores this item's data in memory storage.
        /// </summary>
        string StorageId { get; }

        void WriteData(IMemoryStorage inputStorage);

        IList<ISelection> Selections { get; }
        /// <summary>
        /// Indica si el item es un MasterPage.
        /// </summary>
        bool MasterPage { get; }
        /// <summary>
        /// Indica si el item es un UserControl.
        /// </summary>
        bool UserControl { get; }
        /// <summary>
        /// Indica si el item es un ContentPage.
        /// </summary>
        bool ContentPage { get; }
        /// <summary>
        /// Indica si el código en cuestión tiene sección head.
        /// </summary>
        bool HasHeadSection { get; }
    }
}
