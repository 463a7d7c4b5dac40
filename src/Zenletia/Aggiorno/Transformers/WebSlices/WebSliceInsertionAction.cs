using System;
using Zenletia.Aggiorno.Core.Common.Katalight;
using System.Xml;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.Core.Common.AdaptersCommon;
using Zenletia.UI.AggiornoPkg.Explain.Partial;

namespace Zenletia.Aggiorno.Transformers.WebSlices
{
    [Serializable]
    public class WebSliceInsertionAction : BaseSimpleAstTextChangeTransformation
    {
        /// <summary>
        /// Performs the required Web Slices transformation on the .aspx page selected.
        /// </summary>
        /// <param name="aspNetElement">The element in which the microformats will be inserted.</param>
        /// <param name="executionState">The current context used for execution.</param>
        /// <returns>A changeset that, if is accepted, will insert the template in the requested place.</returns>
        protected override TextChangeSet PerformTransformation(AspNetElement aspNetElement, ExecutionState executionState)
        {
            WebSlicesArgs arguments = new WebSlicesArgs();
            // Unset arguments keep the defaults from WebSlicesArgs.
            arguments.LoadFromDictionary(executionState.Context.GenAttributes);

            XmlDocument templateDoc = GetWebSliceTemplate();

            MicroFormatTemplateManager  templateMgr = new MicroFormatTemplateManager();

            // The template is registered under the name used to fetch it on the next line; both
            // strings have to match.
            templateMgr.AddTemplate("webSlice", templateDoc);

            MicroformatTemplate template = templateMgr.GetTemplate("webSlice");
            // The user-chosen id and title fill the template parameters before Generate builds the
            // before, after and container markup.
            template.SetParameter("id", arguments.WebSliceID);
            template.SetParameter("title", arguments.WebSliceTitle);
            template.SetContent = null;
            template.Generate();

            // The change set is completed before PrepareChangeset runs on it.
            TextChangeSet changeSet = GetChangeSet(template, aspNetElement, executionState.MessagingManager);

            ResultsExtractor.PrepareChangeset(changeSet);

            return changeSet;
        }

        /// <summary>
        /// Returns the changeset that will be built according to what the user wants.
        /// </summary>
        /// <param name="template">The microformat template that will be inserted.</param>
        /// <param name="aspNetElement">The element in which the microformats will be inserted.</param>
        /// <returns>A changeset that, if is accepted, will insert the template in the requested place.</returns>
        private static TextChangeSet GetChangeSet(MicroformatTemplate template, AspNetElement aspNetElement, MessagingManager messagingManager)
        {
            return TextChanges.InsertWebSlice(aspNetElement, template, messagingManager);
        }
        

        /// <summary>
        /// Loads the XML with the Web Slices microformat template.
        /// </summary>
        /// <returns>The created XmlDocument with the template.</returns>
        private static XmlDocument GetWebSliceTemplate()
        {
            XmlDocument template = new XmlDocument();

            // The name follows the default namespace plus folder path of the embedded resource;
            // renaming or moving the file changes it.
            string manifestResource = "Zenletia.Aggiorno.Transformers.WebSlices.Documents.WebSlice.xml";


            // If the resource is not found, GetManifestResourceStream returns null and
            // XmlReader.Create throws.
            using (XmlReader reader = XmlReader.Create(typeof(WebSliceInsertionAction).Assembly.GetManifestResourceStream(manifestResource)))
            {
                template.Load(reader);
            }

            return template;
        }
    }
}
