/*
 * Finds a tool window by its Type and returns it as object.
 */
using System;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IToolWindowService
    {
        object FindToolWindow(Type type);
    }
}
