namespace Zenletia.UI.Graphics.Classes
{
    /// <summary>
    /// Tool tips of the OptionDialog buttons that tell where the action started.
    /// </summary>
    public static class ToolTipTextMessages
    {
        public const string SelectedTextButtonToolTip = "Transformations available for the text selected in the editor";
        public const string CurrentDocumentButtonTooTip = "Transformations available for the current document";
        public const string SelectedFilesButtonToolTip = "Transformations available for the files selected in the Solution Explorer";
    }
}
