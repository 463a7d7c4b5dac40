namespace Zenletia.Aggiorno.Core.Common.Utils
{
    /// <summary>
    /// The result of a search: whether something was found, and what.
    /// </summary>
    public class SearchResult<T>
    {
        /// <summary>
        /// A search that found nothing.
        /// </summary>
        public SearchResult()
        {
        }

        /// <summary>
        /// A search that found element.
        /// </summary>
        public SearchResult(T element)
        {
            Found = true;
            Element = element;
        }

        public bool Found { get; private set; }

        public T Element { get; private set; }
    }
}
