/*
 * Dialog for picking a transformation: SetItems takes the available ones and a full list, and
 * SelectedItem and TransformationArgs give the choice and its arguments.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface ISelectionDialog : IBaseDialog
    {
        int Count { get; }
        ITransformation SelectedItem { get; }
        ITransformationArgs TransformationArgs { get; }
        void SetItems(IList<ITransformation> availableTransformations, IList<ITransformation> transformationList);
    }
}
