namespace Zenletia.Aggiorno.Transformers
{
    /// <summary>
    /// Storage folders of the selection pipeline, one per step: the selected ranges, the parsed
    /// selection fragments, the change set of each fragment and the change sets merged per page.
    /// </summary>
    public static class PackageManager
    {
        public const string SelectionFragmentsSpliterStepPersistenceDir = "/Ranges/";
        public const string MicroformatInsertionStepPersistenceDir = "/intermediate/selection/";
        public const string MicroformatMergingStepPersistenceDir = "/intermediate/changes/";
        public const string TextReplacementSetPersistenceDir = "/MergedDocuments";
    }
}
