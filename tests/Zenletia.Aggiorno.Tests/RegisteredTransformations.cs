using System.IO;
using Zenletia.UI.Graphics.Classes.TransformationDetection;

namespace Zenletia.Aggiorno.Tests
{
    /// <summary>
    /// The registry over the transformation list embedded in the assembly, the one the package
    /// gathers through ConfigurationUtils.
    /// </summary>
    internal static class RegisteredTransformations
    {
        public static TransformationRegistry Load()
        {
            TransformationRegistry registry = new TransformationRegistry();
            using (Stream stream = typeof(TransformationRegistry).Assembly.GetManifestResourceStream("Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationList.xml"))
            {
                registry.Load(new StreamReader(stream));
            }
            return registry;
        }
    }
}
