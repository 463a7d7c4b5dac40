using Zenletia.Aggiorno.Core.Common.MemoryStorage;

namespace Zenletia.Aggiorno.PrettyPrinters
{
  /// <summary>
  /// Gives a printer the text of the files its original fragments point into, when the printer
  /// was not handed the original document content.
  /// </summary>
  public abstract class PrettyPrintingFileSolver
  {
    public abstract string GetFileContent(string fileName);
  }

  /// <summary>
  /// Reads the files from the workflow's memory storage.
  /// </summary>
  public class MemoryStorageFileSolver : PrettyPrintingFileSolver
  {
    public IMemoryStorage Storage { get; set; }

    public override string GetFileContent(string fileName)
    {
      return ((IContentItem<string>)Storage.RetrieveRequired(fileName)).Content;
    }
  }
}
