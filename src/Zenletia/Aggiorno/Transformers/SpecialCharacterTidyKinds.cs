/*
 * Ways to tidy special characters: none, named entities or numbered entities.
 */
namespace Zenletia.Aggiorno.Transformers
{
    public enum SpecialCharacterTidyKinds
    {
        None,
        NamedEntities,
        NumberedEntities
    }
}
