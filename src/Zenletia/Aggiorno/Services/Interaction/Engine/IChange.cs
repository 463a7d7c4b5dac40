/*
 * Pairs a range in the input with a range in the output; ITransformationResults.GetChanges returns
 * an array of these for each file.
 */
namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    public interface IChange
    {
        IRangeType Input { get; }
        IRangeType Output { get; }
    }
}
