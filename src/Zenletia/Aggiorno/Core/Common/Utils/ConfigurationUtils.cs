/*
 * Builds one XML configuration document by scanning a directory for plug-in DLLs and merging the
 * XML each one embeds. Each *.dll is loaded reflection-only. It is skipped if it references an
 * assembly listed in ignorableAssemblies or is an XmlSerializers companion. Otherwise its sibling
 * dependencies are preloaded so its assembly attributes can be read as CustomAttributeData. An
 * assembly-level attribute with a single string argument names a manifest resource, and the
 * children of that resource's root element are copied under a shared TransformationList root.
 * Files that fail to load are skipped silently, while a named resource that is missing stops the
 * whole scan with an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Reflection;

namespace Zenletia.Aggiorno.Core.Common.Utils
{

    public static class ConfigurationUtils
    {

        /// <summary>
        /// Used as a set of assembly simple names; keys and values are equal and only the keys are
        /// read. Lookups are case-sensitive.
        /// </summary>
        private static Dictionary<string, string> ignorableAssemblies
            = new Dictionary<string, string>();

        static ConfigurationUtils()
        {
            ignorableAssemblies["kowtowRuntime"] = "kowtowRuntime";
        }


        public static XmlDocument CreateConfigurationFileFromDirectory(string directoryName)
        {

            DirectoryInfo directoryInfo = new DirectoryInfo(directoryName);


            if (directoryInfo.Exists)
            {
                return CreateConfigurationFileFromDirectory(directoryInfo);
            }
            else
            {
                throw new DirectoryNotFoundException(directoryName);
            }


        }

        public static XmlDocument CreateConfigurationFileFromDirectory(DirectoryInfo directoryInfo)
        {

            XmlDocument doc = new XmlDocument();

            // The root carries the configuration namespace, but imported children keep whatever
            // namespace they had in their own resource.
            XmlElement transformationListElement = doc.CreateElement("TransformationList", "http://zenletia.com/aggiorno/config");

            doc.AppendChild(transformationListElement);


            // Files are processed in the order GetFiles returns them, and that order becomes the
            // order of entries in the result.
            foreach (FileInfo file in directoryInfo.GetFiles("*.dll"))
            {

                try
                {
                    // Reflection-only loading reads metadata without running any code from the
                    // file; attributes in that context can be read only through
                    // CustomAttributeData, not instantiated.
                    Assembly assembly = Assembly.ReflectionOnlyLoadFrom(file.FullName);
                    AssemblyName[] referencedNames = assembly.GetReferencedAssemblies();



                    // The suffix test ignores case; the ignore check matches referenced simple
                    // names through ContainsIgnorableReferences.
                    if (!ContainsIgnorableReferences(referencedNames) && !file.FullName.EndsWith(".XmlSerializers.dll", true, CultureInfo.InvariantCulture))
                    {

                        // Dependencies must already be in the reflection-only context before
                        // attribute data is read, since that context does not resolve references
                        // by itself.
                        LoadReferencedAssemblies(referencedNames, directoryInfo);


                        IList<CustomAttributeData> attributes = CustomAttributeData.GetCustomAttributes(assembly);
                        // The attribute is matched by its full type name rather than by type,
                        // because inside a reflection-only assembly its type is not the same Type
                        // object as a loaded one.
                        string resourceReference = GetStringAssemblyAttribute(attributes, "Zenletia.Aggiorno.Core.Common.Adapters.AggiornoTransformationAttribute");

                        if (resourceReference != null)
                        {

                            Stream resourceStream = assembly.GetManifestResourceStream(resourceReference);

                            // This exception is not among those caught below, so a single plug-in
                            // that names a missing resource aborts the whole directory scan.
                            if (resourceStream == null)
                            {
                                throw new InvalidOperationException(String.Format("Manifest resource stream not found: {0} in {1}", resourceReference, file.FullName));
                            }

                            XmlReader reader = XmlReader.Create(resourceStream);

                            XmlDocument currentDoc = new XmlDocument();

                            currentDoc.Load(reader);

                            // ImportNode with deep = true copies each child and its subtree into
                            // doc; comment nodes among the children are copied as well.
                            foreach (XmlNode node in currentDoc.DocumentElement.ChildNodes)
                            {

                                doc.DocumentElement.AppendChild(doc.ImportNode(node, true));

                            }

                            reader.Close();
                            resourceStream.Close();
                        }
                    }



                }
                catch (BadImageFormatException)
                {
                }
                catch (FileLoadException)
                { 
                
                }
                // An assembly whose dependencies cannot be found (none beside it, nor in the
                // framework) is no plug-in either.
                catch (FileNotFoundException)
                {
                }


            }


            return doc;

        }

        private static void LoadReferencedAssemblies(AssemblyName[] referencedNames, DirectoryInfo directoryInfo)
        {

            foreach (AssemblyName name in referencedNames)
            {


                // Only dependencies that sit beside the plug-in as "<simple name>.dll" are
                // preloaded.
                FileInfo dependency = new FileInfo(Path.Combine(directoryInfo.FullName, name.Name + ".dll"));

                if (dependency.Exists)
                {
                    Assembly.ReflectionOnlyLoadFrom(dependency.FullName);
                }

            }
        }

        private static bool ContainsIgnorableReferences(AssemblyName[] referencedNames)
        {
            bool result = false;
            foreach (AssemblyName name in referencedNames)
            {
                // Stops at the first referenced name found in the ignore set.
                if (ignorableAssemblies.ContainsKey(name.Name))
                {

                    result = true;
                    break;
                }
            }

            return result;

        }

        private static string GetStringAssemblyAttribute(IList<CustomAttributeData> attributes, string attributeName)
        {
            string result = null;
            foreach (CustomAttributeData attributeData in attributes)
            {

                // The first attribute with this full type name and exactly one string constructor
                // argument wins; a null result makes the caller skip the file.
                if (attributeData.Constructor.DeclaringType.FullName == attributeName
                    && attributeData.ConstructorArguments.Count == 1
                    )
                {

                    CustomAttributeTypedArgument valueHolder = attributeData.ConstructorArguments[0];


                    // An attribute with the right name whose single argument is not a string is
                    // passed over, and the search goes on.
                    if (valueHolder.ArgumentType == typeof(String))
                    {

                        result = (string)attributeData.ConstructorArguments[0].Value;
                        break;

                    }
                }

            }

            return result;


        }
    }
}
