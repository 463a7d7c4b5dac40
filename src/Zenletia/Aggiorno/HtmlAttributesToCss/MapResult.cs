/*
 * Carries the outcome of mapping an HTML attribute to CSS: a success flag, CSS properties for the
 * current element, actions for child nodes, and a string-keyed warning dictionary. Results are
 * built through CreateSuccessResult or CreateFailedResult. Merge combines two results into a new
 * one: it concatenates child actions, resolves property clashes by priority and joins warnings.
 * The receiver's warning dictionary can be extended in place and handed on, so it is shared with
 * the merged result. NullMapResult supplies one shared failed instance with no properties, actions
 * or warnings.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss
{
    using System.Collections.Generic;
    using Zenletia.Aggiorno.HtmlAttributesToCss.Mapper;

    /// <summary>
    /// Result of mapping one attribute: success flag, CSS properties for the element, actions for
    /// child nodes and warnings.
    /// </summary>
    public class MapResult
    {
        #region Fields

        /// <summary>
        /// May be null. HasWarnings and MergeWarnings check for that. The dictionary is stored by
        /// reference, so the caller who passed it sees later changes made by MergeWarnings.
        /// </summary>
        private readonly IDictionary<string, string[]> warnings;
        /// <summary>
        /// The only field with a public setter, so a result's success can change after
        /// construction.
        /// </summary>
        private bool succeeded;

        /// <summary>
        /// The constructor always fills a fresh list, so a list passed in is never aliased, though
        /// the CssAttribute objects themselves are shared.
        /// </summary>
        private readonly List<CssAttribute> currentNodeCssAttributes;

        /// <summary>
        /// Returns the live list, so callers can add or remove actions on this result directly.
        /// </summary>
        public IList<ChildNodesAction> ChildNodesActions
        {
            get
            {
                return childNodesActions;
            }
        }
        private readonly List<ChildNodesAction> childNodesActions = new List<ChildNodesAction>();
        #endregion

        #region Constructors

        /// <summary>
        /// A null attribute list or null action list leaves the matching list empty; warnings are
        /// kept exactly as passed, possibly null.
        /// </summary>
        internal MapResult(bool succeeded, IEnumerable<CssAttribute> attributes, IList<ChildNodesAction> childNodesActions, IDictionary<string, string[]> warnings)
        {
            this.succeeded = succeeded;
            this.warnings = warnings;
            if (childNodesActions != null)
            {
                this.childNodesActions.AddRange(childNodesActions);
            }
            currentNodeCssAttributes = new List<CssAttribute>();
            if (attributes != null)
            {
                currentNodeCssAttributes.AddRange(attributes);
            }
        }
        #endregion

        #region Public Properties

        public IDictionary<string, string[]> Warnings
        {
            get { return warnings; }
        }

        /// <summary>
        /// Succeeds even with an empty attribute list; HasTargetMap then stays false.
        /// </summary>
        public static MapResult CreateSuccessResult(IEnumerable<CssAttribute> currentNodeAttributes, IList<ChildNodesAction> childNodesActions, IDictionary<string, string[]> warnings)
        {
            return new MapResult(true,
                                currentNodeAttributes, childNodesActions,
                                warnings);
        }

        /// <summary>
        /// Carries no attributes or child actions, so HasTargetMap is false and only warnings
        /// remain.
        /// </summary>
        public static MapResult CreateFailedResult(IDictionary<string, string[]> warnings)
        {
            return new MapResult(false, null, null, warnings);
        }

        public bool HasWarnings
        {
            get
            {
                return warnings != null && warnings.Count > 0;
            }
        }

        /// <summary>
        /// True only when this element gets at least one CSS property; child-node actions do not
        /// count.
        /// </summary>
        public bool HasTargetMap
        {
            get
            {
                return currentNodeCssAttributes.Count > 0;
            }
        }

        public bool Succeeded
        {
            get { return succeeded; }
            set { succeeded = value; }
        }

        public IEnumerable<CssAttribute> CssAttributes
        {
            get { return currentNodeCssAttributes; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Succeeds if either side did; for the same property name the lower priority number wins.
        /// </summary>
        internal MapResult Merge(MapResult other)
        {
            // Order matters: the receiver's attributes and actions come first, and its warning
            // dictionary is the one extended when both sides have warnings.
            return new MapResult(succeeded || other.succeeded,
                MergeAttributes(other.currentNodeCssAttributes),
                MergeChildNodeActions(other.childNodesActions),
                MergeWarnings(other.Warnings));
        }

        /// <summary>
        /// Concatenates without removing duplicates: this result's actions first, then the other's.
        /// </summary>
        private IList<ChildNodesAction> MergeChildNodeActions(List<ChildNodesAction> list)
        {
            List<ChildNodesAction> result = new List<ChildNodesAction>();
            result.AddRange(childNodesActions);
            result.AddRange(list);
            return result;
        }

        private IDictionary<string, string[]> MergeWarnings(IDictionary<string, string[]> otherWarnings)
        {
            IDictionary<string, string[]> result;
            // When one side is null, the other dictionary is returned by reference; when both are
            // null, the result is null.
            if (warnings == null)
            {
                result = otherWarnings;
            }
            else if (otherWarnings == null)
            {
                result = warnings;
            }
            else
            {
                foreach (KeyValuePair<string, string[]> kv in otherWarnings)
                {
                    if (!warnings.ContainsKey(kv.Key))
                    {
                        // Keys already present keep this side's parameters; this mutates this
                        // result's warnings dictionary.
                        warnings.Add(kv);
                    }
                }
                result = warnings;
            }

            return result;
        }

        /// <summary>
        /// For example, take color at priority 5 here, and color at 2 plus width at 3 on the other
        /// side. The copy drops color/5, appends color/2, then appends width, giving color/2 and
        /// width/3.
        /// </summary>
        private IEnumerable<CssAttribute> MergeAttributes(List<CssAttribute> attributes)
        {
            List<CssAttribute> newAttributes;

            // With no attributes of its own, the other list is returned as is, not copied.
            if (!HasTargetMap)
            {
                newAttributes = attributes;
            }
            else
            {
                // We need to make a copy if we are going to modify its priority.
                newAttributes = new List<CssAttribute>(currentNodeCssAttributes);

                foreach (CssAttribute otherListAtt in attributes)
                {
                    // Names compare case-sensitively here, unlike GetAttribute.
                    CssAttribute tmpAtt = newAttributes.Find(delegate(CssAttribute att) { return att.Name == otherListAtt.Name; });

                    if (tmpAtt != null)
                    {
                        // Ties keep the existing property; e.g. priority 2 replaces priority 5.
                        if (tmpAtt.Priority > otherListAtt.Priority)
                        {
                            // Remove followed by Add moves the winning property to the end, so
                            // property order can differ from the inputs.
                            newAttributes.Remove(tmpAtt);
                            newAttributes.Add(otherListAtt);
                        }
                    }
                    else
                    {
                        newAttributes.Add(otherListAtt);
                    }
                }
            }
            return newAttributes;
        }

        /// <summary>
        /// Returns the first property whose name matches ignoring case, or null when none does.
        /// </summary>
        public CssAttribute GetAttribute(string name)
        {
            return currentNodeCssAttributes.Find(delegate(CssAttribute att) { return string.Compare(att.Name, name, true) == 0; });
        }
        #endregion

    }

    /// <summary>
    /// Shared empty failed result used when nothing maps.
    /// </summary>
    public class NullMapResult : MapResult
    {
        /// <summary>
        /// Created once; every caller of Null receives this same instance.
        /// </summary>
        private static readonly MapResult nullResult = new NullMapResult();

        private NullMapResult() : base(false, null, null, null)
        {
        }

        public static MapResult Null
        {
            get { return nullResult; }
        }
    }
}
