using System.IO;
using System.Xml;
using Zenletia.Aggiorno.Core.Common.Katalight;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Services.Interaction.UI;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    /// <summary>
    /// A transformation described by one element of the TransformationList. The workflow and the
    /// arguments are named as "Class@Assembly" references and created through reflection; the
    /// kinds of transformation add their own detection in Load.
    /// </summary>
    public abstract class Transformation : ITransformation
    {
        private string id;
        private string name;
        private string description;
        private string adapterConfigFileLocation;
        private string workflowClass;
        private string argumentsClass;
        private bool isSmell;
        private IAggiornoTransformation workflow;
        private IAdaptersConfiguration adaptersConfiguration;
        private ISmellDetection smellDetection;

        /// <summary>
        /// Reads the attributes id, name, workflow, arguments (optional), smell (optional) and
        /// adapterConfig (optional), and the children Description, SmellDetection and Adapters.
        /// </summary>
        public virtual void Load(XmlNode e)
        {
            this.id = e.Attributes["id"].Value;
            this.name = e.Attributes["name"].Value;
            this.workflowClass = e.Attributes["workflow"].Value;
            this.argumentsClass = e.Attributes["arguments"] == null ? null : e.Attributes["arguments"].Value;
            this.isSmell = e.Attributes["smell"] != null && bool.Parse(e.Attributes["smell"].Value);
            this.adapterConfigFileLocation = e.Attributes["adapterConfig"] == null ? null : e.Attributes["adapterConfig"].Value;
            this.description = string.Empty;
            foreach (XmlNode node in e.ChildNodes)
            {
                if (node.LocalName == "Description")
                {
                    this.description = node.InnerText.Trim();
                }
                if (node.LocalName == "SmellDetection")
                {
                    this.smellDetection = new SmellDetection();
                    this.smellDetection.Load(node);
                }
                if (node.LocalName == "Adapters")
                {
                    AdaptersConfiguration configuration = new AdaptersConfiguration();
                    configuration.Load(node);
                    this.adaptersConfiguration = configuration;
                }
            }
        }

        #region ITransformation Members

        public IAdaptersConfiguration AdaptersConfiguration
        {
            get { return adaptersConfiguration; }
            set { adaptersConfiguration = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string AdapterConfigFileLocation
        {
            get { return adapterConfigFileLocation; }
            set { adapterConfigFileLocation = value; }
        }

        public bool HasSmellDetection
        {
            get { return smellDetection != null; }
        }

        public ISmellDetection SmellDetection
        {
            get { return smellDetection; }
        }

        /// <summary>
        /// The adapter configuration is an embedded resource named as "Resource@Assembly"; null
        /// when the transformation names none.
        /// </summary>
        public Stream GetConfigurationFileStream()
        {
            return adapterConfigFileLocation == null ? null : AssemblyUtils.GetResourceStream(adapterConfigFileLocation);
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public bool HasArguments
        {
            get { return argumentsClass != null; }
        }

        public bool HasSingleRequiredArgument
        {
            get { return HasArguments && CreateArguments().HasSingleRequiredArgument; }
        }

        /// <summary>
        /// A new arguments object with its default values on every call; null when the
        /// transformation takes no arguments.
        /// </summary>
        public ITransformationArgs CreateArguments()
        {
            return HasArguments ? AssemblyUtils.CreateInstance<ITransformationArgs>(argumentsClass) : null;
        }

        /// <summary>
        /// Created on first use and kept; the workflow builds a new combinator on every
        /// CreateWorkflow call.
        /// </summary>
        public IAggiornoTransformation Workflow
        {
            get
            {
                if (workflow == null)
                {
                    workflow = AssemblyUtils.CreateInstance<IAggiornoTransformation>(workflowClass);
                }
                return workflow;
            }
        }

        public bool IsSmell
        {
            get { return isSmell; }
        }

        /// <summary>
        /// Only the arguments classes derived from CommonOptions are options; null for the others.
        /// </summary>
        public ITransformationOptions CreateOptions()
        {
            return CreateArguments() as ITransformationOptions;
        }

        /// <summary>
        /// No transformation of the list has an explanation of its own.
        /// </summary>
        public ITransformationExplain CreateExplain()
        {
            return null;
        }

        #endregion
    }
}
