namespace Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationSmells
{
    /// <summary>
    /// Reports the elements of a page that the static .NET method of its function accepts.
    /// </summary>
    public class DotNetSmellDetector : BaseSmellDetector
    {
        public DotNetSmellDetector(SmellDetectionFunction function)
            : base(function)
        {
        }
    }
}
