/*
 * Editable parameter field: the offsets it affects, a linked ISynchronizedControl, a background
 * color and a write-only Enabled flag.
 */
using System;
using System.Drawing;

namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface IParameterControl
    {
        Int32[] AffectedOffsets { get; set; }
        ISynchronizedControl SynchronizedControl { get; set; }
        Color ParameterBackgroundColor { get; set; }
        Boolean Enabled { set; }
    }
}
