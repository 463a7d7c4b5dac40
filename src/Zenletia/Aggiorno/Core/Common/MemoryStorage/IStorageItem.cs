/*
 * Common contract for storage entries: name, full path, settable parent folder, and deletion.
 */
namespace Zenletia.Aggiorno.Core.Common.MemoryStorage
{
    public interface IStorageItem
    {
        string Name { get; }
        string FullPath { get; }

        IStorageFolder Parent { get; set; }

        void Delete();
    }


}
