/*
 * Exposes the folders of an input-versus-expected test and the name of the calling test method.
 */
using System.IO;

namespace Zenletia.Aggiorno.Tests
{
    public interface IInputAndExpectedOutputInfo
    {
        DirectoryInfo SourceDirectory { get;}
        DirectoryInfo ExpectedDirectory { get;}
        DirectoryInfo OutputDirectory { get;}
        DirectoryInfo TemporalDirectory { get;}
        string CallingMethodName { get; }
    }
}
