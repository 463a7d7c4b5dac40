/*
 * Literal-text tidy whose applies and apply both delegate to one EntityIdentificationHelper:
 * applies detects special characters, and apply replaces them with numbered entities.
 */
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
    public class SpecialCharsToNumberedEntitiesTextTidy : LiteralTextNodeTidy
    {
        private EntityIdentificationHelper helper = new EntityIdentificationHelper();

        public override  bool applies(string text)
        {
            return helper.ContainsSpecialCharacter(text);
        }

        public override string apply(string text)
        {
            return helper.ReplaceSpecialCharacterWithNumbers(text);
        }
    }
}
