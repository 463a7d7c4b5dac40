namespace Zenletia.Aggiorno.Transformers.Syntax
{
    /// <summary>
    /// Base class of operations that apply to literal (text) nodes.
    /// </summary>
    public abstract class LiteralTextNodeTidy
    {
        /// <summary>
        /// Defines if an operation applies an a text, so it may modify it.
        /// </summary>
        /// <param name="text">The text to analyze.</param>
        /// <returns>a boolean indicating if the operation applies.</returns>
        public abstract bool applies(string text);

        /// <summary>
        /// Apply the operation to the text.
        /// </summary>
        /// <param name="text">The text to modify.</param>
        /// <returns>the modified text.</returns>
        public abstract string apply(string text);
    }
}
