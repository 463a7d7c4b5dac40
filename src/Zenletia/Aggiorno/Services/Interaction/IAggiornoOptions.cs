/*
 * User options for CSS placement and editor colors, with CopyFrom to take the values of another
 * options object.
 */
using System;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface IAggiornoOptions
    {
        void CopyFrom(IAggiornoOptions options);
        Boolean CssExternal { get; set; }
        String CssExternalFile { get; set; }
        Boolean CssInLine { get; set; }
        /// <summary>
        /// Colors are kept as Int32, the same type ITextEditor uses for its selection colors.
        /// </summary>
        Int32 TextMarkerBckGrnd { get; set; }
        Int32 SelectedTextBackColor { get; set; }
        Int32 SelectedTextForeColor { get; set; }
        Boolean Loaded { get; }
    }
}
