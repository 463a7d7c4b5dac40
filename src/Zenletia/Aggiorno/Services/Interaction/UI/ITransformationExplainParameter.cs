/*
 * One explained parameter: its id, its value and a list of Int32 offsets.
 */
using System;
using System.Collections.Generic;
namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface ITransformationExplainParameter
    {
        string Id { get; }
        string Value { get; }
        IList<Int32> Offsets { get; }
    }
}
