/*
 * Disposable form for a search pattern and a replacement text; InitializeSearch sets the starting
 * values, and the two text properties hold the current ones.
 */
using System;
using System.Windows.Forms;

namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface ISearchPatternForm : IDisposable
    {
        DialogResult ShowDialog();
        void InitializeSearch(string initialSearchPattern, string initialReplacementText);
         String SearchPatternText { get; set; }
         String ReplacePatternText { get; set; }
    }
}
