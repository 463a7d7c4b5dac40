/*
 * Runs the line-enclosing step on one XML-encoded selection. It reads options from the execution
 * context, rebuilds the ASP.NET element tree from the document root, drops comments, splits the
 * content into lines with LinesSplitter, and lets a list or paragraph encloser turn them into text
 * changes. The constructor flag picks the encloser. GenerateStyle decides whether the encloser's
 * collected styles are merged into styleDoc or an empty style result is used. The changes are
 * returned against the file named by the root's fileName attribute, passed as both file names.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.AdaptersCommon;
using Zenletia.Aggiorno.Core.Common.Katalight;
using System.Xml;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.AspNet;

namespace Zenletia.Aggiorno.Transformers
{
	[Serializable]
	public class LinesToParagraphsAdapter : BaseStyleGenerationWorkflowAction
	{
	    private bool generateParagraphs = true;

	    public LinesToParagraphsAdapter(bool generateParagraphs)
	    {
	        this.generateParagraphs = generateParagraphs;
	    }

	    public void setIndentation(string indentation)
	    {}

		protected override Zenletia.Aggiorno.TextChanges.TextChangeSet PerformTransformation(Zenletia.Aggiorno.Core.Common.Katalight.ExecutionState executionState, System.Xml.XmlDocument doc)
		{
			LinesToParagraphsOptions opt = new LinesToParagraphsOptions();

			opt.LoadFromDictionary(executionState.Context.GenAttributes);
			SimpleHtmlRepresentationReadCodeReg.RegisterElements();
		    AspNetElement aspElement = (AspNetElement) AspNetElement.ReadFrom(doc.DocumentElement);

			var styleService = executionState.ServiceProvider.GetStyleGenerationSession();
			BaseLineEncloser lineEncloser;
			if(!generateParagraphs)
			    lineEncloser = new ListLineEncloser(styleService, opt.GenerateStyle);
			else
		    lineEncloser = new ParagraphLineEncloser(styleService, opt.GenerateStyle);

			LinesSplitter splitter = new LinesSplitter();
			
			lineEncloser.EncloseLines(splitter.Split(FilterComments(aspElement.Content)));
			
			styleDoc = opt.GenerateStyle ?  lineEncloser.Styles.MergeStyles() : new Zenletia.Aggiorno.SpecialNodes.TransformationStyleResult();
			
			string fileName;
			fileName = doc.DocumentElement.Attributes["fileName"].Value;
			return new TextChangeSet(fileName, fileName, lineEncloser.Changes);
		}
        /// <summary>
        /// Removes HTML comments and inline code blocks of kind "comment" before splitting, so they
        /// never become part of a line.
        /// </summary>
        private static IEnumerable<BaseHtmlElement> FilterComments(IList<BaseHtmlElement> nodes)
        {
            foreach (BaseHtmlElement element in nodes)
            {
                if (!(element is Comment) && !(element is AspNetInlineCodeBlock && ((AspNetInlineCodeBlock)element).Kind.Equals("comment")))
                    yield return element;
            }
        }
	}
}
