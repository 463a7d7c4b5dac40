using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Services.Interaction.UI;

namespace Zenletia.UI.Graphics.Controls
{
    /// <summary>
    /// Dialog where the user picks one transformation, with its arguments, out of a list.
    /// </summary>
    public abstract class SelectionDialog : UIBaseDialog, ISelectionDialog
    {
        /// <summary>
        /// Number of transformations listed.
        /// </summary>
        public abstract int Count { get; }

        public abstract ITransformation SelectedItem { get; set; }

        public abstract ITransformationArgs TransformationArgs { get; }

        public abstract void SetItems(IList<ITransformation> availableTransformations, IList<ITransformation> transformationList);

        /// <summary>
        /// A double click on an item accepts it and closes the dialog, as the OK button does.
        /// </summary>
        protected void objectList_DoubleClick(object sender, EventArgs e)
        {
            PerformOKClick();
        }
    }
}
