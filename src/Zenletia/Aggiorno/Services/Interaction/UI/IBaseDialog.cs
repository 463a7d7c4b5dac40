using System;
using System.Windows.Forms;

namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    /// <summary>
    /// interfaz que deben de implementar todos los dialog de Aggiorno
    /// </summary>
    public interface IBaseDialog : IDisposable
    {
        /// <summary>
        /// Shows another Aggiorno dialog from this one. PerformOKClick and PerformCancelClick
        /// simulate the buttons.
        /// </summary>
        DialogResult ShowAggiornoDialog(IBaseDialog aggiornoDialog);
        void PerformCancelClick();
        void PerformOKClick();
    }
}
