using System;
using System.Xml;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationSmells
{
    /// <summary>
    /// A Smell Detection Function implemenation.
    /// This implementation focuses in the elements given the tag name (XML terminology I am sorry).
    /// </summary>
    public class TagNameSmellDetectionFunction : AbstractSmellDetectionFunction
    {
        private string tagName;

        /// <summary>
        /// Get the element tage used to detect the elements that are smelly
        /// with respecte to their tag name.
        /// </summary>
        public string TagName
        {
            get
            {
                return this.tagName;
            }
        }

        #region Auxiliary Methods for the Constructors

        /// <summary>
        /// Constructor without initialization.
        /// </summary>
        public TagNameSmellDetectionFunction()
        { }

        /// <summary>
        /// Construtor with element's initializers
        /// </summary>
        /// <param name="tagName">Name of the tag in the XML.</param>
        public TagNameSmellDetectionFunction(string tagName)
        {
            this.tagName = tagName;
        }

        #endregion Auxiliary Methods for the Constructors

        /// <summary>
        /// To load this function by reading th Configuration file.
        /// </summary>
        /// <param name="n">Node with the needed information to
        /// initialize.</param>
        public void Load(XmlNode n)
        {
            // Throws if the node lacks a tagName attribute.
            this.tagName = n.Attributes["tagName"].Value;
        }

        /// <summary>
        /// Method to test if the element is really smelly
        /// </summary>
        /// <param name="selection">The XML element registred to detect ambigous transformation.</param>
        /// <returns>A true if really is smelly, otherwise returns false.</returns>
        public override bool apply(XmlNode selection)
        {
            // Compares the local name without case or namespace prefix, so "TABLE" and "x:table"
            // both match "table". A null tagName never matches.
            return String.Compare(this.tagName, selection.LocalName, true) == 0;
        }

        #region Implementation of the abstract methods.

        /// <summary>
        /// Implementation of the parent's method.
        /// </summary>
        /// <returns>The code smell detecting specific analyzer.</returns>
        internal override ISmellDetector CreateDetector()
        {
            return new TagSmellDetector(this);
        }

        #endregion Implementation of the abstract methods.
    }
}
