// Stands in for the IDE's documents (the text of a solution file, from its editor buffer when
// open): here the text of the file on disk.
using System.IO;
using Zenletia.Aggiorno.Services.Interaction;

namespace VisualStudio.StandIn
{
    public class SolutionFileProvider : ISolutionFileProvider
    {
        public ISolutionFile CreateSolutionFile(string path)
        {
            return new SolutionFile(path);
        }
    }

    public class SolutionFile : ISolutionFile
    {
        private readonly string path;

        public SolutionFile(string path)
        {
            this.path = path;
        }

        public string Contents
        {
            get { return File.ReadAllText(path); }
        }
    }
}
