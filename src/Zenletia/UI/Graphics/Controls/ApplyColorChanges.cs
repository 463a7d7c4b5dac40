using System.Text.RegularExpressions;

namespace Zenletia.UI.Graphics.Controls
{
    /// <summary>
    /// Class that create specific string using the internal classes to generate a specified text
    /// </summary>
    public static class ApplyColorChanges
    {
        /// <summary>
        /// Global Variable to store a simbolic name
        /// </summary>
        static string _Single_Pattern = "(SPECIAL_VALUE_TO_REFERENCE_{0})(\\s)";

        /// <summary>
        /// Method to reaplce strings in this class
        /// </summary>
        public static string ApplySustitution(string input1, string input2, string text)
        {
            // input1 is inserted into the pattern unescaped, so regex metacharacters in it change
            // the match.
            Regex dr = new Regex(string.Format(_Single_Pattern, input1));
            MatchEvaluator _single_evaluator = new MatchEvaluator(new ReplaceMethods(input2).Replace);

            return dr.Replace(text, _single_evaluator);

        }

        /// <summary>
        /// Static method in charge to prepare the new colors associated to those 
        /// variables encountered in the text
        /// </summary>
        /// <param name="values">number of variables reference</param>
        /// <param name="text">base text where the transformation should occur</param>
        /// <returns>new string replaced with the reference variables</returns>
        public static string PrepareTemporalVariables(int values, string text)
        {
            // Replaces every \cfN from 1 to values with a numbered marker so the colors can be
            // substituted later by ApplySustitution. The trailing whitespace must be present for a
            // match, which keeps \cf1 from matching inside \cf10.
            for (int index = 1; index <= values; index++)
            {
                string values_name = string.Format("SPECIAL_VALUE_TO_REFERENCE_{0}", index);

                Regex dr = new Regex(string.Format("(\\\\cf{0})(\\s)", index));
                MatchEvaluator _single_evaluator = new MatchEvaluator(new ReplaceMethods(values_name).Replace);

                text = dr.Replace(text, _single_evaluator);
            }

            return text;
        }

    }
}
