using System;

namespace Zenletia.Aggiorno.Services.Interaction
{
    /// <summary>
    /// Editing operations on documents open in the IDE, together with font, colour and selection
    /// helpers.
    /// </summary>
    public interface ITextEditor
    {
        void RefreshFontAndColorCache();
        Int32 SelectedTextBackColor { get; set; }
        Int32 SelectedTextForeColor { get; set; }
        /// <summary>
        /// These colour accessors are looked up by the name of an editor property.
        /// </summary>
        Int32 GetBackgroundColorProperty(string property);
        void SetBackgroundColorProperty(string property, Int32 color);
        Int32 GetForegroundColorProperty(string property);
        void SetForegroundColorProperty(string property, Int32 color);
        /// <summary>
        /// Agrega el papametro en la posición donde esté posicionado el cursor
        /// </summary>
        void Append(string fileName, string newText);
        /// <summary>
        /// Replaces the current selection in the named file with the given text.
        /// </summary>
        void ReplaceSelection(string fileName, string newText);
        /// <summary>
        /// Inserta una referencia de css dentro del archivo <paramref name="fileName"/>. Se basa en la convención de nombres en los master pages ó en la región de cliente en ASPX
        /// </summary>
        void InsertCssLink(string fileName, string reference);
        /// <summary>
        /// Agrega el <paramref name="text"/> dentro del tag HEAD cuando se está programando un archivo aspx
        /// </summary>
        void InsertAtHead(string text);
        void CloseFile(string fileName);

        String CurrentFilePath { get; }
        ITextSpan SelectionSpan { get; }
        void CleanSelectedCode();
        String SelectedCode { get; }
        /// <summary>
        /// The selection position given as an array of integers.
        /// </summary>
        Int32[] SelectionCoordinates { get; }
        void NavigateTo(String fileName, Int32 startLine, Int32 startColumn, Int32 endLine, Int32 endColumn);
        /// <summary>
        /// Activates the editor window of the given file.
        /// </summary>
        void ActivateFile(string fileName);
        bool IsActiveWindow { get; }
    }
}
