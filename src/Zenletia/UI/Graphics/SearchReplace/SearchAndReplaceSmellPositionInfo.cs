using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationSmells;

namespace Zenletia.UI.Graphics.SearchReplace
{
    /// <summary>
    /// Allows to define SmellPositionInfo encapsulating CompleteMatchResultInformation
    /// this allows to replace when Search and Replace transformation is selected
    /// </summary>
    public class SearchAndReplaceSmellPositionInfo : SmellPositionInfo
    {
        /// <summary>
        /// Set only through the constructor, since the property has no setter.
        /// </summary>
        private CompleteMatchResultInformation completeMatchInformation;

        public CompleteMatchResultInformation CompleteMatchInformation
        {
            get { return completeMatchInformation; }
        }
        
        /// <summary>
        /// The row and column bounds go to the base position info unchanged. The match result is
        /// kept with them so the replace step can work from this match.
        /// </summary>
        internal SearchAndReplaceSmellPositionInfo(int initialRow, int initialColumn, int finalRow, int finalColumn, CompleteMatchResultInformation completeMatchInformation)
            : base(initialRow, initialColumn, finalRow, finalColumn)
        {
            this.completeMatchInformation = completeMatchInformation;
        }
    }
}
