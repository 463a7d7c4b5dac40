using Zenletia.Aggiorno.Services.Interaction;

namespace Zenletia.UI.AggiornoPkg
{
    /// <summary>
    /// Gives the task window the results of a search are listed in.
    /// </summary>
    public delegate ITaskWindowProvider TaskWindowCreatorFunction();
}
