namespace Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationSmells
{
    /// <summary>
    /// Reports the elements of a page that have the tag name of its function.
    /// </summary>
    public class TagSmellDetector : BaseSmellDetector
    {
        public TagSmellDetector(TagNameSmellDetectionFunction function)
            : base(function)
        {
        }
    }
}
