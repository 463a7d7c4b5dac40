using System;
using System.Reflection;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    /// <summary>
    /// A transformation applied to the selected code. Its SelectionDetection child names a static
    /// bool method taking the parsed selection nodes (class, method and assembly attributes), and
    /// the batch attribute tells whether it can run over several files at once.
    /// </summary>
    public class SelectionTransformation : Transformation, ISelectionTransformation
    {
        private delegate bool SelectionDetectionFunctionDelegate(XmlNode[] selection);

        private SelectionDetectionFunctionDelegate detection;
        private bool couldBeAppliedInBatch;

        public override void Load(XmlNode e)
        {
            base.Load(e);
            couldBeAppliedInBatch = e.Attributes["batch"] != null && bool.Parse(e.Attributes["batch"].Value);
            foreach (XmlNode node in e.ChildNodes)
            {
                if (node.LocalName == "SelectionDetection")
                {
                    MethodInfo method = AssemblyUtils.ResolveMethodReference(
                        node.Attributes["assembly"].Value, node.Attributes["class"].Value, node.Attributes["method"].Value);
                    detection = (SelectionDetectionFunctionDelegate)Delegate.CreateDelegate(typeof(SelectionDetectionFunctionDelegate), method);
                }
            }
        }

        /// <summary>
        /// False when the configuration names no selection detection.
        /// </summary>
        public bool Detect(XmlNode[] selection)
        {
            return detection != null && detection(selection);
        }

        public bool CouldBeAppliedInBatch
        {
            get { return couldBeAppliedInBatch; }
        }
    }
}
