namespace Zenletia.Aggiorno.Transformers
{
    /// <summary>
    /// Storage folders of the whole-file pipeline: the pages given by the caller, the ASTs written
    /// by AstGenerationAction and the change sets written by the transformation adapters.
    /// </summary>
    public static class SourceHandler
    {
        public const string SOURCE_PATH = "/Source/";
        public const string INTERMEDIATE_INPUT_PATH = "/intermediate/input/";
        public const string INTERMEDIATE_CHANGES_PATH = "/intermediate/changes/";
    }
}
