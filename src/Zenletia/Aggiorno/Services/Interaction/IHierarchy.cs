/*
 * Reads properties and canonical names of items addressed by a uint id, the type of
 * ISolutionItem.Id.
 */
namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IHierarchy
    {
        object GetProperty(uint itemId, int propId);
        string GetCanonicalName(uint itemId);
    }
}
