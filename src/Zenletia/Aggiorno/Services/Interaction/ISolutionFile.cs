/*
 * Read-only contents of a solution file made by ISolutionFileProvider.
 */
namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface ISolutionFile
    {
        string Contents { get; }
    }
}
