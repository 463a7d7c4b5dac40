/*
 * Builds the XML configuration for an adapter run from a list of adapter references and a set of
 * defaults embedded in the assembly. Load collects the references. CreateKatalyzerConfiguration
 * then produces a new document holding the iteration property, the default document providers, the
 * repository configuration and one adapter element for each reference. Each adapter's class and
 * properties come either from the reference itself or from a named entry in the defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Reflection;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    public class AdaptersConfiguration : IAdaptersConfiguration
    {
        /// <summary>
        /// Accumulates across Load calls; nothing here clears it.
        /// </summary>
        private List<AdapterReference> adapters;

        public AdaptersConfiguration()
        {
            this.adapters = new List<AdapterReference>();
        }

        public void Load(XmlNode e)
        {
            // Only direct children named Adapter are read, each into its own reference, in
            // document order.
            foreach (XmlElement node in e.SelectNodes("./*[name()='Adapter']"))
            {
                AdapterReference adapterReference = new AdapterReference();
                adapterReference.Load(node);
                adapters.Add(adapterReference);
            }
        }

        private XmlDocument GetInternalBaseConfiguration()
        {
            var configuration = new XmlDocument();
            // The defaults come from an embedded resource, so this manifest name must match the
            // name the XML file is embedded under in this assembly.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Zenletia.UI.Graphics.Classes.TransformationDetection.AdapterConfigurationDefaults.xml");
            configuration.Load(stream);
            stream.Close();
            return configuration;
        }

        public XmlDocument CreateKatalyzerConfiguration()
        {
            XmlDocument internalConfiguration = GetInternalBaseConfiguration();
            XmlDocument resultConfiguration = new XmlDocument();
            XmlElement root = resultConfiguration.CreateElement("config");
            resultConfiguration.AppendChild(root);
            // This will identify the generated file as a config file
            root.SetAttribute("name", "aggiornoGeneratedConfig");

            // This will set the iteration state to 1 for all configurations
            XmlElement iteration = resultConfiguration.CreateElement("property");
            iteration.SetAttribute("name", "execution.iteration");
            iteration.SetAttribute("value", "1");
            root.AppendChild(iteration);
            AddDefaultDocumentProviders(internalConfiguration, resultConfiguration, root);

            // Nodes taken from the defaults document are imported before appending, because
            // XmlDocument doesn't accept nodes owned by another document.
            root.AppendChild(resultConfiguration.ImportNode(
                internalConfiguration.SelectSingleNode("/adaptersConfigurationDefaults/repository/repositoryConfig"),
                true));
            // Attributes are set in the order name, class, enabled, repositoryConfig, and the
            // reference's own properties are appended after the defaults copied in by
            // AddAdapterReference.
            foreach (var reference in adapters )
            {
                XmlElement adapter = resultConfiguration.CreateElement("adapter");
                root.AppendChild(adapter);
                adapter.SetAttribute("name", reference.AdapterName);
                AddAdapterReference(internalConfiguration, resultConfiguration, reference, adapter);
                adapter.SetAttribute("enabled", "true");
                adapter.SetAttribute("repositoryConfig", "myRepository");
                foreach (XmlElement property in reference.Properties)
                {
                    adapter.AppendChild(resultConfiguration.ImportNode(property, true));
                }
            }
            return resultConfiguration;
        }

        private static void AddAdapterReference(XmlDocument internalConfiguration,
            XmlDocument resultConfiguration, AdapterReference adapterReference, XmlElement adapter)
        {
            // With an explicit class name, the adapter takes that class plus the global default
            // properties. Without one, the adapter name must name an adapterConfiguration in the
            // defaults, whose class and properties are copied, and an unknown name throws. For a
            // reference named X with no class, the lookup is adapterConfiguration[@name='X'].
            if (adapterReference.ClassName != null)
            {
                adapter.SetAttribute("class", adapterReference.ClassName);
                foreach (XmlElement defaultProperty in
                    internalConfiguration.SelectNodes("/adaptersConfigurationDefaults/*[name()='defaultproperties']/*[name()='property']"))
                {
                    adapter.AppendChild(resultConfiguration.ImportNode(defaultProperty, true));
                }
            }
            else
            {
                XmlElement realAdapter =
                    (XmlElement)
                        internalConfiguration.SelectSingleNode(
                            string.Format("/adaptersConfigurationDefaults/adapters/adapterConfiguration[@name='{0}']",
                                          adapterReference.AdapterName));
                if (realAdapter == null)
                {
                    throw new InvalidOperationException(
                        string.Format("Referenced adapter does not exist {0}", adapterReference.AdapterName));
                }
                adapter.SetAttribute("class", realAdapter.Attributes["class"].Value);
                foreach (XmlElement defaultProperty in realAdapter.SelectNodes("./*[name()='property']"))
                {
                    adapter.AppendChild(resultConfiguration.ImportNode(defaultProperty, true));
                }
            }
        }

        private static void AddDefaultDocumentProviders(XmlDocument internalConfiguration,
                    XmlDocument resultConfiguration, XmlElement root)
        {
            // Every document provider in the defaults is copied into the result, in document
            // order.
            foreach (XmlElement documentProvider in internalConfiguration.SelectNodes("/adaptersConfigurationDefaults/providers/documentProvider"))
            {
                root.AppendChild(resultConfiguration.ImportNode(documentProvider, true));
            }
        }

    }
}
