/*
 * Describes a detected line of HTML and provides two enclosers that turn such lines into markup.
 * LineInfo holds a line's nodes, its leading whitespace text and its separator elements, and
 * derives a line number and an indentation count from them. ParagraphLineEncloser wraps each line
 * in its own p tag and adds no outer tag. ListLineEncloser wraps the lines in li tags inside one
 * ul and puts the styles on the ul. When every line starts with the same image, it turns that
 * image into the list bullet and deletes it from each line.
 */
using System;
using System.Text.RegularExpressions;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.HtmlAttributesToCss;
using Zenletia.Aggiorno.HtmlAttributesToCss.Styles;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.SpecialNodes;
using Zenletia.Aggiorno.TextChanges;
using Zenletia.Aggiorno.XHtml;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Transformers
{
    public class LineInfo 
    {
        private readonly string leadingSpaces;
        private readonly IList<BaseHtmlElement> lineNodes;
        private int lineNumber;
        private readonly IList<BaseHtmlElement> lineSeparators;

        /// <summary>
        /// For "&amp;nbsp;&amp;nbsp;\n" the matches are the two entities and the newline after the
        /// second one, so the count is 3.
        /// </summary>
        private Regex regex = new Regex("((?<=&nbsp;)(\\s|\\n|\\r)+)|(&nbsp;)");

        public LineInfo(IList<BaseHtmlElement> lineNodes, string leadingSpaces, IList<BaseHtmlElement> lineSeparators)
        {
            this.lineNodes = lineNodes;
            this.lineSeparators = lineSeparators;
            this.leadingSpaces = leadingSpaces;
            // lineNumber stays 0 when lineNodes is null or empty; otherwise it is the initial
            // start row of the first node, which is the only node read here.
            if (lineNodes != null && lineNodes.Count > 0)
            {
                var enumerator = lineNodes.GetEnumerator();
                enumerator.MoveNext();
                lineNumber = SimpleAstUtils.GetPositionDecoration(enumerator.Current).InitialStartRow;
                enumerator.Dispose();
            }
        }

        public int Indentation
        {
            get
            {
                // Fewer than six characters never count as indentation. This cuts off, for
                // example, a single "&nbsp;" entity.
                if (leadingSpaces.Length < 6) return 0; 
                // Each "&nbsp;" counts once, and so does each run of whitespace or line breaks
                // that directly follows one.
                return regex.Matches(leadingSpaces).Count;
            }
        }

        public string LeadingSpaces
        {
            get { return leadingSpaces; }
        }

        public IList<BaseHtmlElement> LineNodes
        {
            get { return lineNodes; }
        }

        public int LineNumber
        {
            get { return lineNumber; }
        }

        public IList<BaseHtmlElement> LineSeparators
        {
            get { return lineSeparators; }
        }
    }

    public class ParagraphLineEncloser : BaseLineEncloser
    {
        /// <summary>
        /// Sets the prefix on the session it is given, so that session keeps "apstyle" for any
        /// styles it generates later.
        /// </summary>
        public ParagraphLineEncloser(IStyleGenerationSession styleGenerationSession, bool generateStyle)
            : base(generateStyle)
        {
            StyleGenerationSession = styleGenerationSession;
            StyleGenerationSession.StyleNamePrefix = "apstyle";
        }

        /// <summary>
        /// Both styles go on every p through the line class, because paragraphs have no outer tag
        /// to carry them.
        /// </summary>
        protected override void InitializeStyles(List<LineInfo> lines)
        {
            GeneratedLineStyle.AddRange(GenerateIndentationStyle(lines));
            GeneratedLineStyle.AddRange(GenerateMarginStyle(lines));
        }

        public override bool HasSelectionEncloser
        {
            get { return false; }
        }

        public override string LineEncloser
        {
            get { return "p"; }
        }

        public override string SelectionEncloser
        {
            get { return string.Empty; }
        }
    }

    public class ListLineEncloser : BaseLineEncloser
    {
        public ListLineEncloser(IStyleGenerationSession styleGenerationSession, bool generateStyle)
            : base(generateStyle)
        {
            StyleGenerationSession = styleGenerationSession;
            StyleGenerationSession.StyleNamePrefix = "apstyle";
        }


        /// <summary>
        /// All list styles go on the ul rather than on each li; when there is no shared bullet
        /// image, bullets are hidden and the left margin is set to 0em instead.
        /// </summary>
        protected override void InitializeStyles(List<LineInfo> lines)
        {
            GeneratedEncloserStyle.AddRange(GenerateIndentationStyle(lines));
            GeneratedEncloserStyle.AddRange(GenerateMarginStyle(lines));
            // bulletsStyle is a lazy iterator, so HasBulletStyle and AddRange each enumerate it,
            // and each run checks all lines again starting from an empty imagePath.
            IEnumerable<CssAttribute> bulletsStyle = GenerateListBulletsStyle(lines);
            if (HasBulletStyle(bulletsStyle))
            {
                GeneratedEncloserStyle.AddRange(bulletsStyle);
                // These deletions are added during InitStyles, before EncloseLines builds the line
                // changes, and are sorted together with the tag inserts.
                GenerateImagesDeletionChanges(lines);
            }
            else
            {
                GeneratedEncloserStyle.Add(new CssAttribute("list-style-type", "none"));
                GeneratedEncloserStyle.Add(new CssAttribute("margin-left", "0em"));
            }
        }

        private static bool HasBulletStyle(IEnumerable<CssAttribute> bulletsStyle)
        {
            using (IEnumerator<CssAttribute> enumerator = bulletsStyle.GetEnumerator())
            {
                return enumerator.MoveNext();
            }
        }

        /// <summary>
        /// Deletes each line's first node over its whole initial span; this is reached only after
        /// every first node has been checked to be an img.
        /// </summary>
        private void GenerateImagesDeletionChanges(IEnumerable<LineInfo> lines)
        {
            foreach (LineInfo lineInfo in lines)
            {
                PositionDecoration positionDecoration = SimpleAstUtils.GetPositionDecoration(lineInfo.LineNodes[0]);
                Changes.Add(TextChangesFactory.CreateDeleteChange(positionDecoration.InitialStartRow,
                                                                  positionDecoration.InitialStartCol,
                                                                  positionDecoration.InitialEndRow,
                                                                  positionDecoration.InitialEndCol));
            }
        }

        /// <summary>
        /// Yields list-style-image only when every line has at least two nodes, starts with an img
        /// that has a src, and shares that src with every other line. The first src seen sets
        /// imagePath, and any later different one fails the check. On an empty list TrueForAll is
        /// true, so url('') is yielded.
        /// </summary>
        private static IEnumerable<CssAttribute> GenerateListBulletsStyle(List<LineInfo> lines)
        {
            string imagePath = string.Empty;
            if (lines.TrueForAll(delegate(LineInfo line)
            {
                if (line.LineNodes.Count < 2) return false;
                BaseHtmlElement bhe = line.LineNodes[0];
                if (bhe is HtmlElement && ((HtmlElement)bhe).Name.Equals("img"))
                {
                    HtmlElement img = (HtmlElement)bhe;
                    var attribute = img.Attributes.Find(delegate(AttributeData d)
                    {
                        return d.Name.Equals("src");
                    });
                    if (attribute == null)
                    {
                        return false;
                    }
                    // An empty imagePath means no src has been recorded yet.
                    if (imagePath.Equals(string.Empty))
                    {
                        imagePath = attribute.Value;
                    }
                    else if (!imagePath.Equals(attribute.Value))
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }))
                yield return new CssAttribute("list-style-image", string.Format("url('{0}')", imagePath));
        }

        /// <summary>
        /// Returning true makes EncloseLines add the opening and closing ul tags around all the li
        /// tags.
        /// </summary>
        public override bool HasSelectionEncloser
        {
            get { return true; }
        }

        public override string LineEncloser
        {
            get { return "li"; }
        }

        public override string SelectionEncloser
        {
            get { return "ul"; }
        }
    }
}
