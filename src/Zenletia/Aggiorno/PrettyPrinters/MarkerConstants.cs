/*
 * Paired start and end markers that wrap replaced, removed and inserted text in terminal escape
 * sequences; the replacement and insertion end tags also carry readable labels.
 */
namespace Zenletia.Aggiorno.PrettyPrinters
{
    public static class MarkerConstants
    {
        public const string AggiornoChangeReplacementStartTag = "\x1B[92m";
        public const string AggiornoChangeReplacementEndTag = "\x1B[92m<-(Replaced By)-<\x1B[0m";
        public const string AggiornoChangeRemovalStartTag = "\x1B[93m";
        public const string AggiornoChangeRemovalEndTag = "\x1B[0m";
        public const string AggiornoChangeInsertionStartTag = "\x1B[94m";
        public const string AggiornoChangeInsertionEndTag = "\x1B[94m{+(Inserted)+}\x1B[0m";
    }
}
