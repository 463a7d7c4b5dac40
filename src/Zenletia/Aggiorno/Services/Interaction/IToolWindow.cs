/*
 * Host tool window holding an IToolWindowControl, with show, hide, visibility, title and placement
 * mode.
 */
using System;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IToolWindow
    {
        IToolWindowControl Control { get; set; }
        void Show();
        void Hide();
        Boolean Visible { get; }
        string Title { get; set; }
        TaskControlShowMode ShowMode { get; }
    }
}
