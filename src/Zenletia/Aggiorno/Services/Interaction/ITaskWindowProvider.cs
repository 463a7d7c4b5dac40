/*
 * Window that lists tasks; Show takes the callback and storage used to apply them, and ShowMode
 * reports how the window is placed.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.MemoryStorage;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface ITaskWindowProvider
    {
        void Hide();
        void Show(ApplySmellDelegate executionDelegate, IMemoryStorage storage);
        void AddTasks(IEnumerable<IAggiornoTask> tasks);
        void Clear();

        TaskControlShowMode ShowMode { get; }
        bool WindowIsVisible { get; }
    }

    /// <summary>
    /// Placement modes for a tool window; Unknown is 0, so it is the default value of the enum.
    /// </summary>
    public enum TaskControlShowMode
    {
        Unknown,
        TabbedDocument,
        Floating,
        DockableStacked,
        DockableAutoHide
    }
}
