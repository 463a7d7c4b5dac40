/*
 * Detects whether a file matches by calling a static method named in configuration XML. Load reads
 * the class, method and assembly names from the first child of the given node. It resolves that
 * method through AssemblyUtils and binds it to a delegate that takes a FileInfo and returns bool.
 * Detect then passes each file to that delegate. Load must run before Detect, since until then the
 * delegate is null and Detect returns false.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Utils;
using System;
using Zenletia.Aggiorno.Core.Common;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    class CustomSingleFileDetection : SingleFileDetection
    {
        /// <summary>
        /// Signature the configured method must have; IsValidDetectionFunction checks it before
        /// binding.
        /// </summary>
        private delegate bool CustomDetectionFunctionDelegate(FileInfo file);

        private string className;
        private string methodName;
        private string assemblyName;

        private CustomDetectionFunctionDelegate function;

        public override bool Detect(FileInfo file)
        {
            // Returns false when Load has not yet bound a method.
            return (this.function != null) && this.function(file);
        }

        public override void Init()
        {
            // Nothing to prepare here, because all setup happens in Load.
            return;        
        }

        public override void Load(XmlNode fNode)
        {
            // Only the first child node is read, and it must carry class, method and assembly
            // attributes.
            var configuration = fNode.ChildNodes[0];

            this.className    = configuration.Attributes["class"].Value;
            this.methodName   = configuration.Attributes["method"].Value;
            this.assemblyName = configuration.Attributes["assembly"].Value;

            this.function = GetCustomFunction();
        }

        private CustomDetectionFunctionDelegate GetCustomFunction()
        {
            var functionMethodInfo = AssemblyUtils.ResolveMethodReference(this.assemblyName, this.className, this.methodName);
            
            if (IsValidDetectionFunction(functionMethodInfo))
            {
                // The method is static, so it is bound without a target object.
                return (CustomDetectionFunctionDelegate)Delegate.CreateDelegate(typeof(CustomDetectionFunctionDelegate), functionMethodInfo);
            }

            // A resolved method that fails any check makes Load throw instead of storing a
            // delegate.
            throw new ArgumentException("Invalid detection function specified");
        }

        private static bool IsValidDetectionFunction(MethodInfo functionInfo)
        {
            var parameters = functionInfo.GetParameters();
            // All four conditions must hold. For example, static bool IsX(FileInfo f) passes,
            // while an instance method or one taking a string fails.
            return functionInfo.IsStatic                                 // is static
                && functionInfo.ReturnType == typeof(bool)               // returns bool
                && parameters.Length == 1                                // accepts one parameter
                && parameters[0].ParameterType == typeof(FileInfo);       // that parameter is FileInfo
        }
    }
}
