/*
 * Combines changes made on a previous version and on the current version into one value of type T.
 */
namespace Zenletia.Aggiorno.PrettyPrinters
{
    public interface IContinuosChangeSetsFlatter<T>
    {
        T Flatten(T changesOnPreviousVersion, T changesOnCurrentVersion);
    }
}
