/*
 * Builds a change set between two strings by replacing the whole original with the target when
 * they differ, and keeps it together with a reader over the original text.
 */
using System.IO;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public class NaiveChangesCalculator: BaseTextUpdate
    {
        public NaiveChangesCalculator(string original, string target)
        {
            originalText = new StringReader(original);
            changeSet = CalculateChanges(original, target);
        }

        /// <summary>
        /// the algorithm is simple and not nearly optimal
        /// </summary>
        private TextChangeSet CalculateChanges(string original, string target)
        {
            var result = new TextChangeSet();
            if (original != target)
            {
                var replaceChange = new ReplaceChange(target);
                var originalEnd = LineColumnMapper.CoordinatesOfLastChar(original);
                replaceChange.StartLine = 1;
                replaceChange.StartColumn = 1;
                replaceChange.EndLine = originalEnd.First;
                replaceChange.EndColumn = originalEnd.Second;
                result.Changes.Add(replaceChange);
            }
            return result;
        }
    }
}
