/*
 * Accepts a value only when it holds something other than whitespace. It gives an empty message
 * key and null format parameters.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss.Constraints
{
    class EmptyValueConstraint : BaseConstraint
    {
        public override bool IsCompliant(string attrValue)
        {
            bool success = false;
            // Trimming first makes "   " fail just as "" does, while " 5 " passes.
            if (!attrValue.Trim().Equals(string.Empty))
            {
                success = true;
            }

            return success;
        }

        public override string[] MessageFormatParams
        {
            get { return null; }
        }

        public override string MessageKeyOnFailure
        {
            get { return string.Empty; }
        }
    }
}
