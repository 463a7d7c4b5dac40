/*
 * Holds transformations in one list, in the order they are added, filled by LoadFromXmlDocument or
 * AddTransformation. The three ResolveTransformations overloads pick the entries whose detector
 * accepts a selection, one file or a set of files. Each overload builds a new list and leaves the
 * registry unchanged. The selection is parsed by the ISelectionProcessor that is passed in, which
 * defaults to SelectionProcessor. Lookups by id and by smell use the same list.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.SharedCommon.Logging;

// The transformation list of this assembly, found by ConfigurationUtils.
[assembly: Zenletia.Aggiorno.Core.Common.Adapters.AggiornoTransformation("Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationList.xml")]

namespace Zenletia.UI.Graphics.Classes.TransformationDetection
{
    /// <summary>
    /// The known transformations, read from a TransformationList document
    /// (http://zenletia.com/aggiorno/config) whose children are SelectionTransformation,
    /// SingleFileTransformation and MultipleFileTransformation elements.
    /// </summary>
    public class TransformationRegistry : ITransformationRegistry
    {
        private readonly List<ITransformation> transformations;
        /// <summary>
        /// Used only by the ResolveTransformations overload that takes a selection.
        /// </summary>
        private readonly ISelectionProcessor selectionProcessor;

        public TransformationRegistry()
            : this(new SelectionProcessor())
        {
        }

        public TransformationRegistry(ISelectionProcessor selectionProcessor)
        {
            // The Transformations property returns this same list, so adding through that property
            // also changes the registry.
            this.transformations = new List<ITransformation>();
            this.selectionProcessor = selectionProcessor;
        }

        #region ITransformationRegistry Members

        public void AddTransformation(ITransformation t)
        {
            // Ids are not checked for duplicates; when two entries share an id, the indexer finds
            // the one added first.
            transformations.Add(t);
        }

        /// <summary>
        /// The selection is parsed once and offered to every selection transformation's detector.
        /// </summary>
        public IEnumerable<ITransformation> ResolveTransformations(string code, MessagingManager messagingManager)
        {
            // Parsed once, before the loop, even when no selection transformation is registered.
            XmlNode[] selection = SelectionProcessor.ParseSelection(code, messagingManager);
            List<ITransformation> result = new List<ITransformation>();
            foreach (ITransformation transformation in transformations)
            {
                // Only the concrete SelectionTransformation class is tested. Any other
                // ITransformation added through AddTransformation is never offered for a
                // selection.
                if (transformation is SelectionTransformation && ((SelectionTransformation)transformation).Detect(selection))
                {
                    result.Add(transformation);
                }
            }
            return result;
        }

        /// <summary>
        /// A single file is also a set of one file, so the multiple file transformations that
        /// accept it are offered as well.
        /// </summary>
        public IEnumerable<ITransformation> ResolveTransformations(FileInfo file)
        {
            List<ITransformation> result = new List<ITransformation>();
            foreach (ITransformation transformation in transformations)
            {
                SingleFileTransformation single = transformation as SingleFileTransformation;
                MultipleFileTransformation multiple = transformation as MultipleFileTransformation;
                // A multiple file detector receives a one element array holding the file. A
                // transformation with no detection is skipped.
                if ((single != null && single.Detection != null && single.Detection.Detect(file)) ||
                    (multiple != null && multiple.Detection != null && multiple.Detection.Detect(new FileInfo[] { file })))
                {
                    result.Add(transformation);
                }
            }
            return result;
        }

        public IEnumerable<ITransformation> ResolveTransformations(FileInfo[] files)
        {
            // Single file transformations are not tried against each file of the set.
            List<ITransformation> result = new List<ITransformation>();
            foreach (ITransformation transformation in transformations)
            {
                MultipleFileTransformation multiple = transformation as MultipleFileTransformation;
                if (multiple != null && multiple.Detection != null && multiple.Detection.Detect(files))
                {
                    result.Add(transformation);
                }
            }
            return result;
        }

        public IEnumerable<ITransformation> GetTransformationsWithSmell()
        {
            // FindAll returns a new list, so the caller cannot change the registry through it.
            return transformations.FindAll(t => t.HasSmellDetection);
        }

        /// <summary>
        /// Null when no transformation has the id.
        /// </summary>
        public ITransformation this[string transformationId]
        {
            // Compares ids with string equality, which is ordinal and case-sensitive, and returns
            // the first match in list order.
            get { return transformations.Find(t => t.Id == transformationId); }
        }

        public ISelectionProcessor SelectionProcessor
        {
            get { return selectionProcessor; }
        }

        public IList<ITransformation> Transformations
        {
            get { return transformations; }
        }

        public void Load(string fileName)
        {
            // The reader is disposed even when parsing throws.
            using (StreamReader reader = new StreamReader(fileName))
            {
                Load(reader);
            }
        }

        public void Load(StreamReader reader)
        {
            XmlDocument doc = new XmlDocument();
            // Malformed XML throws here, before any transformation is added.
            doc.Load(reader);
            LoadFromXmlDocument(doc);
        }

        /// <summary>
        /// Elements of other names are skipped.
        /// </summary>
        public void LoadFromXmlDocument(XmlDocument doc)
        {
            // Entries are appended to those already present, so loading twice registers each
            // transformation twice.
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                Transformation transformation = null;
                // LocalName ignores any namespace prefix on the element.
                switch (node.LocalName)
                {
                    case "SelectionTransformation":
                        transformation = new SelectionTransformation();
                        break;
                    case "SingleFileTransformation":
                        transformation = new SingleFileTransformation();
                        break;
                    case "MultipleFileTransformation":
                        transformation = new MultipleFileTransformation();
                        break;
                }
                if (transformation != null)
                {
                    // Loaded before it is added, so an element whose Load throws is not added. The
                    // elements read before it stay registered.
                    transformation.Load(node);
                    AddTransformation(transformation);
                }
            }
        }

        #endregion
    }
}
