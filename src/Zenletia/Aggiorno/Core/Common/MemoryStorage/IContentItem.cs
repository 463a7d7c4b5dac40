using Zenletia.Aggiorno.Core.Common.MemoryStorage;

namespace Zenletia.Aggiorno.Core.Common.MemoryStorage
{

    /// <summary>
    /// An IStorageItem that holds a Content
    /// </summary>
    public interface IContentItem<T> : IStorageItem
    {

        /// <summary>
        /// Settable, so content can be replaced without recreating the item.
        /// </summary>
        T Content { get; set; }

    }


}
