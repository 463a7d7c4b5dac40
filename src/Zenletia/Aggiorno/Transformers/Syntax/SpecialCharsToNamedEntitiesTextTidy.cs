using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
    /// <summary>
    /// Literal text node tiding that replaces every instance of a special character 
    /// with it's corresponding named character entity.
    /// </summary>
    public class SpecialCharsToNamedEntitiesTextTidy : LiteralTextNodeTidy
    {
        /// <summary>
        /// Entity identification helper.
        /// </summary>
        private EntityIdentificationHelper helper =
            new EntityIdentificationHelper();

        /// <summary>
        /// Checks whether the text contains any special character.
        /// </summary>
        /// <param name="text">The text to analyze.</param>
        /// <returns>true if the text contains a special character.</returns>
        public override bool applies(string text)
        {
            // Acts as a guard so apply runs only on text the helper reports as holding a special
            // character, leaving other nodes unchanged.
            return helper.ContainsSpecialCharacter(text);
        }

        /// <summary>
        /// Replace the special characters in text with their equivalent named entities.
        /// </summary>
        /// <param name="text">The text containing the special characters.</param>
        /// <returns>The text containing the named entities.</returns>
        public override string apply(string text)
        {
            // Uses named entities; the numbered-entity tidy is a separate operation, and the
            // adapter adds at most one of the two.
            return helper.ReplaceSpecialCharacters(text);
        }
    }
}
