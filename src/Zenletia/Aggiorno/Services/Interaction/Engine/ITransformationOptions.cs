/*
 * Adds to ITransformationArgs a lookup of one option by name, returned as object.
 */
namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    public interface ITransformationOptions : ITransformationArgs
    {
        object GetOption(string optionName);
    }
}
