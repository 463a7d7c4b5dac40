namespace Zenletia.Aggiorno.Core.Common.MemoryStorage
{
    /// <summary>
    /// The three storages a test run works with: the input pages, the output of the workflow and
    /// the repository of expected results.
    /// </summary>
    public static class TestingStorage
    {
        static TestingStorage()
        {
            Reset();
        }

        public static IMemoryStorage Input { get; private set; }

        public static IMemoryStorage Output { get; private set; }

        public static IMemoryStorage Repository { get; private set; }

        /// <summary>
        /// Starts again with three empty storages.
        /// </summary>
        public static void Reset()
        {
            Input = new MemoryStorage();
            Output = new MemoryStorage();
            Repository = new MemoryStorage();
        }
    }
}
