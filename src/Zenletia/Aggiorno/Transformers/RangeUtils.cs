namespace Zenletia.Aggiorno.Transformers
{
    /// <summary>
    /// Storage folders of the selection pipeline: the selected ranges given by the caller, the
    /// fragments cut by SelectionFragmentsSpliterAction, the change sets written per fragment and
    /// the change sets merged per document.
    /// </summary>
    public static class RangeUtils
    {
        public const string AstRangesLocationNode = "/Ranges/";
        public const string IntermediateAstSelectionLocationNode = "/intermediate/selection/";
        public const string IntermediateAstChangesLocationNode = "/intermediate/changes/";
        public const string MergedDocumentsLocationNode = "/MergedDocuments";
    }
}
