/*
 * Wraps a static predicate over XmlNode, named by the assembly, class and method attributes of a
 * configuration node, as a smell detection function. Load reads the three names and binds the
 * delegate once. After that, apply calls the delegate for each selection, and CreateDetector hands
 * this object to a DotNetSmellDetector.
 */
using System;
using System.Xml;
using System.Reflection;
using Zenletia.Aggiorno.Core.Common.Utils;
using System.Linq.Expressions;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationSmells
{
    public class SmellDetectionFunction : AbstractSmellDetectionFunction
    {
        private delegate bool CustomDetectionFunctionDelegate(XmlNode n);

        private string className;
        private string methodName;
        private string assemblyName;
        private CustomDetectionFunctionDelegate function;

        public void Load(XmlNode n)
        {
            // A missing attribute makes the indexer return null, so .Value throws here.
            className = n.Attributes["class"].Value;
            methodName = n.Attributes["method"].Value;
            assemblyName = n.Attributes["assembly"].Value;
            // Binding happens during Load, so apply must not be called before Load has run.
            function = GetCustomFunction();
        }

        private CustomDetectionFunctionDelegate GetCustomFunction()
        {
			MethodInfo method = AssemblyUtils.ResolveMethodReference(assemblyName, className, methodName);
            // CreateDelegate with no target binds a static method whose signature must fit
            // bool(XmlNode); otherwise it throws ArgumentException.
            if (IsValidDetectionFunction(method))
                return (CustomDetectionFunctionDelegate)Delegate.CreateDelegate(
                    typeof(CustomDetectionFunctionDelegate), method);
            else
                throw new ArgumentException("Invalid detection function specified");
        }

        private bool IsValidDetectionFunction(MethodInfo functionInfo)
        {
            return true;
        }

        public override bool apply(XmlNode selection)
        {
            // The result of the bound method is returned unchanged as the smell verdict for the
            // selected node.
            return function(selection);
        }

        internal override ISmellDetector CreateDetector()
        {
            return new DotNetSmellDetector(this);
        }




    }
}
