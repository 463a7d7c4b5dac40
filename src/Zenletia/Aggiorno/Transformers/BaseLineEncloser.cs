/*
 * Turns a list of detected lines into text changes that wrap each line in a tag and, for some
 * subclasses, wrap the whole run in one outer tag. EncloseLines first runs InitStyles, where the
 * subclass fills the line and encloser CSS lists through InitializeStyles and any non-empty CSS is
 * registered with the style session. Only after that are the per-line changes built, because the
 * opening tags read the resulting class names. All inserts and deletions go into one shared list
 * that subclasses may also add to; the list is then sorted by start position, and any outer tags
 * are placed first and last.
 */
using System;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;
using Zenletia.Aggiorno.HtmlAttributesToCss;
using Zenletia.Aggiorno.HtmlAttributesToCss.Styles;
using Zenletia.Aggiorno.PrettyPrinters;
using Zenletia.Aggiorno.SpecialNodes;
using Zenletia.Aggiorno.TextChanges;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers
{
    public abstract class BaseLineEncloser
    {
        /// <summary>
        /// Subclasses reach this list through Changes, so entries added during InitializeStyles and
        /// entries from the line loop are sorted together.
        /// </summary>
        private readonly List<AbstractTextChange> changes = new List<AbstractTextChange>();
        /// <summary>
        /// Stays null when the matching CSS list prints as empty text, and then the tag gets no
        /// class attribute.
        /// </summary>
        private TransformationStyleResult generatedEncloserStyleResult;
        private List<CssAttribute> generatedEncloserStyle = new List<CssAttribute>();
        private TransformationStyleResult generatedLineStyleResult;
        private List<CssAttribute> generatedLineStyle = new List<CssAttribute>();
        private IStyleGenerationSession styleGenerationSession;
        private StyleResultCollection styles;
        /// <summary>
        /// Decides only whether class attributes are written into tags; styles are still registered
        /// with the session when it is false.
        /// </summary>
        private bool generateStyle;

        protected BaseLineEncloser(bool generateStyle)
        {
            this.generateStyle = generateStyle;
        }

        public void EncloseLines(List<LineInfo> lines)
        {
            // Must run before the line loop, because GetLineEncloserStyleString reads
            // generatedLineStyleResult, which InitStyles sets.
            InitStyles(lines);

            foreach (LineInfo line in lines)
                GenerateLineChanges(line);

            // The sort covers every change gathered so far, including any that a subclass added
            // while its styles were being initialized.
            StartingPositionComparer comparer = new StartingPositionComparer();
            changes.Sort(comparer.Compare);

            // The outer tags are added after the sort, so the opening one stays first and the
            // closing one last whatever the comparer would say.
            if (HasSelectionEncloser)
                changes.Insert(0, GenerateSelectionEncloserStart(lines));

            if (HasSelectionEncloser)
                changes.Add(GenerateSelectionEncloserEnd(lines));
        }

        /// <summary>
        /// Uses the largest Indentation of any line as one text-indent for all of them:
        /// indentations 0, 3 and 1 give "3em", and an empty list gives "0em". Being an iterator, it
        /// runs only when enumerated.
        /// </summary>
        protected static IEnumerable<CssAttribute> GenerateIndentationStyle(List<LineInfo> lines)
        {
            var level = 0;
            foreach (var line in lines)
            {
                level = Math.Max(level, line.Indentation);

            }
            yield return new CssAttribute("text-indent", string.Format("{0}em", level));
        }

        /// <summary>
        /// A line without nodes gets no tags, but its separators are still deleted.
        /// </summary>
        private void GenerateLineChanges(LineInfo line)
        {
            if (line.LineNodes.Count > 0)
            {
                // positions[0] and positions[1] mark where the line's nodes begin and positions[2]
                // and positions[3] where they end; the closing tag goes one past positions[3].
                int[] positions = SimpleAstUtils.GetElementListBoundaries(line.LineNodes);
                changes.Add(TextChangesFactory.CreateInsertChange(positions[0], positions[1],
                    string.Format("<{0}{1}>", LineEncloser, GetLineEncloserStyleString())));
                changes.Add(TextChangesFactory.CreateInsertChange(positions[2], positions[3] + 1,
                    string.Format("</{0}>", LineEncloser)));
                GenerateDeletionLeadingSpaces(line);
            }
            foreach (var htmlElement in line.LineSeparators)
            {
                var positionDecoration = SimpleAstUtils.GetPositionDecoration(htmlElement);
                changes.Add(TextChangesFactory.CreateDeleteChange(positionDecoration.InitialStartRow,
                                                                positionDecoration.InitialStartCol,
                                                                positionDecoration.InitialEndRow,
                                                                positionDecoration.InitialEndCol));
            }
        }

        /// <summary>
        /// Deletes from where the first line node starts, with an inclusive end column: a start
        /// column of 4 and six leading characters remove columns 4 through 9.
        /// </summary>
        private void GenerateDeletionLeadingSpaces(LineInfo line)
        {
            if (line.LeadingSpaces.Length > 0)
            {
                PositionDecoration positionDecoration = SimpleAstUtils.GetPositionDecoration(line.LineNodes[0]);
                changes.Add(TextChangesFactory.CreateDeleteChange(positionDecoration.InitialStartRow,
                                                                  positionDecoration.InitialStartCol,
                                                                  positionDecoration.InitialEndRow,
                                                                  positionDecoration.InitialStartCol +
                                                                  line.LeadingSpaces.Length - 1));
            }
        }

        /// <summary>
        /// Turns the largest gap between lines into margin-bottom: a line with 3 separators gives
        /// "2em", while one separator or none gives "0em", because level starts at 0.
        /// </summary>
        protected static IEnumerable<CssAttribute> GenerateMarginStyle(List<LineInfo> lines)
        {
            int level = 0;
            foreach (var line in lines)
            {
                level = Math.Max(level, line.LineSeparators.Count - 1);
            }
            yield return new CssAttribute("margin-top", "0em");
            yield return new CssAttribute("margin-bottom", string.Format("{0}em", level));
        }

        /// <summary>
        /// Closes the outer tag just past the end of the last line's nodes; the opening tag below
        /// sits at the start of the first line's nodes.
        /// </summary>
        private AbstractTextChange GenerateSelectionEncloserEnd(IList<LineInfo> lines)
        {
            int[] positions = SimpleAstUtils.GetElementListBoundaries(lines[lines.Count - 1].LineNodes);
            return TextChangesFactory.CreateInsertChange(positions[2],
                                                         positions[3] + 1, string.Format("</{0}>", SelectionEncloser));
        }

        private AbstractTextChange GenerateSelectionEncloserStart(IList<LineInfo> lines)
        {
            int[] positions = SimpleAstUtils.GetElementListBoundaries(lines[0].LineNodes);
            return TextChangesFactory.CreateInsertChange(positions[0], positions[1],
                                                         string.Format("<{0}{1}>", SelectionEncloser,
                                                                       GetSelectionEncloserStyleString()));
        }

        /// <summary>
        /// For a class name X this yields ` class="X"`, with a leading space so it can follow the
        /// tag name directly.
        /// </summary>
        private static string GetClassDeclaration(TransformationStyleResult styleResult)
        {
            return styleResult != null
                       ? string.Format(" class=\"{0}\"", styleResult.ClassName)
                       : string.Empty;
        }

        private string GetLineEncloserStyleString()
        {
            return !GenerateStyle ? string.Empty : GetClassDeclaration(generatedLineStyleResult);
        }

        private string GetSelectionEncloserStyleString()
        {
            return !GenerateStyle ? string.Empty : GetClassDeclaration(generatedEncloserStyleResult);
        }

        /// <summary>
        /// Asks the session for a style only when the printed CSS is non-empty, so an empty
        /// attribute list gives null and no class.
        /// </summary>
        private TransformationStyleResult GetStyleResult(IList<CssAttribute> attributes)
        {
            string cssText = CssAttributesUtils.PrintCssAttributes(false, attributes);
            return !cssText.Equals(string.Empty) ? styleGenerationSession.GenerateStyle(cssText) : null;
        }

        protected virtual void InitStyles(List<LineInfo> lines)
        {
            InitializeStyles(lines);

            generatedEncloserStyleResult = GetStyleResult(generatedEncloserStyle);
            generatedLineStyleResult = GetStyleResult(generatedLineStyle);
            // Styles holds only the non-null results, so it is empty when neither list produced
            // CSS.
            List<TransformationStyleResult> stylesToCombine = new List<TransformationStyleResult>();
            if (generatedEncloserStyleResult != null)
                stylesToCombine.Add(generatedEncloserStyleResult);
            if (generatedLineStyleResult != null)
                stylesToCombine.Add(generatedLineStyleResult);
            styles = new StyleResultCollection(stylesToCombine, string.Empty);
        }

        protected abstract void InitializeStyles(List<LineInfo> lines);

        public List<AbstractTextChange> Changes
        {
            get { return changes; }
        }

        public abstract bool HasSelectionEncloser { get; }

        public abstract string LineEncloser { get; }

        public abstract string SelectionEncloser { get; }

        public StyleResultCollection Styles
        {
            get { return styles; }
        }

        protected internal List<CssAttribute> GeneratedLineStyle
        {
            get { return generatedLineStyle; }
            set { generatedLineStyle = value; }
        }

        protected internal List<CssAttribute> GeneratedEncloserStyle
        {
            get { return generatedEncloserStyle; }
            set { generatedEncloserStyle = value; }
        }

        protected internal IStyleGenerationSession StyleGenerationSession
        {
            get { return styleGenerationSession; }
            set { styleGenerationSession = value; }
        }

        protected bool GenerateStyle
        {
            get { return generateStyle; }
        }
    }
}
