/*
 * Returned by ApplySmells; gives the changes for each file name and says whether the run was
 * canceled.
 */
using System;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    public interface ITransformationResults
    {
        IChange[] GetChanges(string fileName);
        Boolean Canceled { get; }
    }
}
