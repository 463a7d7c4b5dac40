/*
 * Creates an ISolutionFile for a path, which gives access to its contents.
 */
namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface ISolutionFileProvider
    {
        ISolutionFile CreateSolutionFile(string path);
    }
}
