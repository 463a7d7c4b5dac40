/*
 * Reads assembly, class and method names from the first child of its configuration node. It
 * resolves that method through AssemblyUtils and binds it to a delegate once, in Load. Detect then
 * only calls the delegate with the set of files. The method must be static, return bool and take
 * one FileInfo[]; any other method makes Load throw an ArgumentException.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    /// <summary>
    /// Detects sets of files through a static method that the configuration XML names by assembly,
    /// class and method, the same way CustomSingleFileDetection does for one file.
    /// </summary>
    class CustomMultipleFileDetection : MultipleFileDetection
    {
        private delegate bool CustomDetectionFunctionDelegate(FileInfo[] files);

        private string className;
        private string methodName;
        private string assemblyName;

        private CustomDetectionFunctionDelegate function;

        public override bool Detect(FileInfo[] files)
        {
            // Before Load has bound a function, Detect returns false.
            return (this.function != null) && this.function(files);
        }

        /// <summary>
        /// Nothing to prepare, because Load already binds the function.
        /// </summary>
        public override void Init()
        {
        }

        public override void Load(XmlNode fNode)
        {
            // Only the first child node is read. It must carry class, method and assembly
            // attributes, and a missing one throws a NullReferenceException.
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
                return (CustomDetectionFunctionDelegate)Delegate.CreateDelegate(typeof(CustomDetectionFunctionDelegate), functionMethodInfo);
            }

            throw new ArgumentException("Invalid detection function specified");
        }

        private static bool IsValidDetectionFunction(MethodInfo functionInfo)
        {
            var parameters = functionInfo.GetParameters();
            // Checked before CreateDelegate, so any signature mismatch ends in the
            // ArgumentException above.
            return functionInfo.IsStatic
                && functionInfo.ReturnType == typeof(bool)
                && parameters.Length == 1
                && parameters[0].ParameterType == typeof(FileInfo[]);
        }
    }
}
