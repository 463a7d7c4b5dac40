/*
 * Works out which CSS declarations apply to a markup element, and finds a class rule whose
 * declarations equal a given set. For an element, each ruleset from the resources returned by the
 * service provider's ASP querier is tested selector by selector. A matching ruleset is kept with
 * the specificity of its most specific matching selector, and the kept rulesets are ordered from
 * most to least specific. Their declarations are then flattened, the element's inline style
 * declarations are put in front, and only the first declaration per property survives. Selector
 * matching reads and increments the shared currentSpecificity field, which must be reset before
 * each selector is tested.
 */
using System.Xml;
using Zenletia.Aggiorno.CSS;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.Decorations;
using System;
using Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Queriers;

namespace Zenletia.Aggiorno.Core.Common.Queriers
{
    /// <summary>
    /// Derives from MarshalByRefObject, so callers in another application domain hold a proxy and
    /// calls run in the domain that created the instance.
    /// </summary>
    public class CSSQuerier : MarshalByRefObject, ICSSQuerier
    {

        /// <summary>
        /// These values are compared by string equality with SimpleSelector.Combinator; with any
        /// other combinator value a chain fails, except at its leftmost part, which must have none.
        /// </summary>
        const string descendantCombinator = " ";
        const string childCombinator = ">";
        /// <summary>
        /// Id selectors are stored as an element name beginning with this character, e.g. "#main",
        /// and the tag tests exclude such names.
        /// </summary>
        const char idSymbol = '#';

        /// <summary>
        /// Source of the ASP querier that supplies the ruleset resources searched by both style
        /// resolution and class lookup.
        /// </summary>
        IAggiornoServiceProvider services;

        public CSSQuerier(IAggiornoServiceProvider s)
            : base()
        {
            this.services = s;
        }

        public string GetNextSymbolName(string nameRoot)
        {
            return null;
        }

        /// <summary>
        /// CSS-style specificity; the matching code here adds to b for an id, c for each class and
        /// d for a tag name, leaving a at zero.
        /// </summary>
        public struct Specificity
        {
            public int a, b, c, d;
            public void Reset()
            {
                this.a = 0;
                this.b = 0;
                this.c = 0;
                this.d = 0;
            }
            public Specificity(int pa, int pb, int pc, int pd)
            {
                this.a = pa;
                this.b = pb;
                this.c = pc;
                this.d = pd;
            }

            /// <summary>
            /// Compares field by field from a to d, so the first difference decides: (0,1,0,0)
            /// ranks above (0,0,5,3) because b is compared before c and d.
            /// </summary>
            public static int Compare(Specificity x, Specificity y)
            {
                if (x.a < y.a) return -1;
                else if (x.a > y.a) return 1;
                else if (x.b < y.b) return -1;
                else if (x.b > y.b) return 1;
                else if (x.c < y.c) return -1;
                else if (x.c > y.c) return 1;
                else if (x.d < y.d) return -1;
                else if (x.d > y.d) return 1;
                else return 0;
            }
        }

        /// <summary>
        /// Pairs a matched ruleset with the specificity of its best matching selector so rulesets
        /// can be sorted.
        /// </summary>
        public class RulesetWithSpecificity
        {
            Ruleset ruleset;
            Specificity specificity = new Specificity(0, 0, 0, 0);
            public RulesetWithSpecificity(Specificity s, Ruleset r)
            {
                this.specificity = s;
                this.ruleset = r;
            }
            public Specificity Specificity { get { return this.specificity; } }
            public Ruleset Ruleset { get { return this.ruleset; } }

            public static int Compare(RulesetWithSpecificity x, RulesetWithSpecificity y)
            {
                return Specificity.Compare(x.specificity, y.specificity);
            }
        }

        /// <summary>
        /// Declarations are ordered inline style first, then rulesets from most to least specific,
        /// and the dedup step keeps only the first per property, so this order decides which value
        /// wins.
        /// </summary>
        public List<Declaration> GetDirectlyApplicableStyleAttributes(IASPElement element)
        {
            List<Declaration> decls = new List<Declaration>();
            List<Declaration> outputDecls = new List<Declaration>();
            Hashtable usedAttribs = new Hashtable();

            List<RulesetWithSpecificity> specRulesets = this.GetRulesetsWithSpecificities(element);

            this.GenerateInitialDeclarationsList(specRulesets, decls);

            // Runs after the ruleset declarations are listed and inserts at index 0, so inline
            // declarations precede all of them and win for the same property.
            AddInlineStyles(element, decls);

            this.RemoveDuplicateDeclaration(decls, usedAttribs, outputDecls);


            return outputDecls;
        }

        private void AddInlineStyles(IASPElement element, List<Declaration> declarations)
        {
            if (element.Attributes.ContainsKey("style"))
            {
                string stylVal = element.Attributes["style"];
                // The style attribute holds only declarations, so it is wrapped in a
                // universal-selector rule, e.g. "color:red" becomes "* { color:red }", to make it
                // parseable as a stylesheet.
                using (MemoryStream inStream = new MemoryStream(Encoding.UTF8.GetBytes(string.Format("* {{ {0} }}", stylVal))))
                {
                    using (MemoryStream cssStream = new MemoryStream())
                    {
                        CSSParser.CSSParserFunctions.ParseCSStoXml(inStream, cssStream);
                        cssStream.Flush();
                        // The parser leaves cssStream positioned at its end; rewinding lets
                        // XmlDocument.Load read the generated XML from the start.
                        cssStream.Seek(0, SeekOrigin.Begin);
                        XmlDocument doc = new XmlDocument();
                        doc.Load(cssStream);

                        Css css = (Css)Css.ReadFrom(doc.DocumentElement);

                        // Only a result of exactly one ruleset is used; any other parse result
                        // leaves the declaration list unchanged.
                        if (css.StylesheetContent.Count == 1 && css.StylesheetContent[0] is Ruleset)
                        {
                            Ruleset rs = (Ruleset)css.StylesheetContent[0];

                            declarations.InsertRange(0, rs.Declarations);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Expects the XML form of a ruleset; its declarations become the search set, and the
        /// result carries both the class name and the CSS resource it came from.
        /// </summary>
        public EquivalentClassQueryResult GetEquivalentClassWithResource(string styleDeclarationsXml)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(styleDeclarationsXml);

            // The reader registrations for the CSS, XHtml and Decorations element sets run on
            // every call, before the ruleset is read from the XML.
            CSS.ReadCodeReg.RegisterElements();
            XHtml.ReadCodeReg.RegisterElements();
            Decorations.ReadCodeReg.RegisterElements();

            Ruleset input = (Ruleset)Ruleset.ReadFrom(xDoc.DocumentElement);
            List<Declaration> declarations = new List<Declaration>(input.Declarations);

            return this.GetEquivalentClass(declarations);
        }

        /// <summary>
        /// Reduces the query result to the class name, giving an empty string when nothing matched.
        /// </summary>
        public string GetEquivalentClass(string styleDeclarationsXml)
        {
            var result = GetEquivalentClassWithResource(styleDeclarationsXml);

            if (!result.Found)
                return string.Empty;

            return result.ClassName;
        }

        /// <summary>
        /// Resources and their rulesets are scanned in the order the querier returns them, and the
        /// first match ends both loops, so an earlier resource wins over a later one holding an
        /// equal class.
        /// </summary>
        private EquivalentClassQueryResult GetEquivalentClass(List<Declaration> declarations)
        {
            string foundResource = string.Empty;
            string foundClass = null;
            bool foundMatch = false;

            IRulesetResource[] rulesetResources = services.GetASPQuerier().GetApplicableRuleSetResources().ToArray();
            foreach (IRulesetResource resource in rulesetResources)
            {
                // Set for each resource before its rulesets are scanned, so after the loops break
                // it names the resource that held the matching ruleset.
                foundResource = resource.CssResource;
                foreach (Ruleset ruleset in resource.Rulesets)
                {
                    // Reset per ruleset so that a ruleset without a class selector is skipped
                    // rather than reusing the previous class name.
                    foundClass = null;
                    foreach (var selector in ruleset.Selectors)
                    {
                        List<SimpleSelector> sselectors = new List<SimpleSelector>(selector.SimpleSelector);
                        // Only a selector made of a single simple selector whose first part is a
                        // class qualifies, e.g. ".note" but not "div .note"; the first such
                        // selector in the ruleset gives the class name.
                        if (sselectors.Count == 1 && sselectors[0].SimpleSelectorContent.Count > 0 &&
                         sselectors[0].SimpleSelectorContent[0].SimplSelectType.Count > 0 &&
                         sselectors[0].SimpleSelectorContent[0].SimplSelectType[0] is Class)
                        {
                            // Significa que aca estamos en una definicion de clase, entero, asi que podemos empezar a compararlo,
                            Class foundClassContent = (Class)sselectors[0].SimpleSelectorContent[0].SimplSelectType[0];
                            foundClass = foundClassContent.Ident;
                            break;
                        }
                    }
                    if (foundClass != null)
                    {
                        foundMatch = false;
                        List<Declaration> rulesetDeclaration = new List<Declaration>(ruleset.Declarations);
                        // A ruleset matches when it has as many declarations as the input and each
                        // of its declarations equals some input declaration by Declaration.Equals;
                        // order does not matter.
                        if (rulesetDeclaration.Count == declarations.Count)
                        {
                            foundMatch = rulesetDeclaration.TrueForAll(delegate(Declaration d)
                            {
                                return declarations.Find(delegate(Declaration cd)
                                {
                                    return CompareDeclaration(d, cd);
                                }) != null;
                            });
                        }
                    }
                    if (foundMatch)
                    {
                        break;
                    }
                }
                if (foundMatch)
                {
                    break;
                }
            }

            if (!foundMatch)
            {
                return EquivalentClassQueryResult.CreateNotFound();
            }

            return EquivalentClassQueryResult.CreateFoundClass(foundClass, foundResource);
        }

        private bool CompareDeclaration(Declaration d, Declaration cd)
        {
            return d.Equals(cd);
        }

        /// <summary>
        /// Walks the declarations in priority order and keeps the first one seen for each property
        /// name; a missing key in usedAttributes reads as null. E.g. [color:red (inline),
        /// color:blue, margin:0] keeps color:red and margin:0.
        /// </summary>
        private void RemoveDuplicateDeclaration(List<Declaration> decls, Hashtable usedAttributes, List<Declaration> finalDecls)
        {
            foreach (Declaration decl in decls)
            {
                // Declarations with this property name are kept every time, however often they
                // occur.
                if (decl.Property.Ident == "@@@AISInlineCodeCSSDeclaration" ||
                    usedAttributes[decl.Property.Ident] == null)
                {
                    usedAttributes[decl.Property.Ident] = 1;
                    finalDecls.Add(decl);
                }
            }
        }

        /// <summary>
        /// Appends each ruleset's declarations in list order, so the sorted ruleset order carries
        /// over to the declaration order.
        /// </summary>
        private void GenerateInitialDeclarationsList(List<RulesetWithSpecificity> specRulesets, List<Declaration> decls)
        {
            foreach (RulesetWithSpecificity r in specRulesets)
            {
                decls.AddRange(r.Ruleset.Declarations);
            }
        }

        /// <summary>
        /// Produces descending specificity. List.Sort is not stable, so equal specificities fall
        /// back to their position in the unsorted list before the whole list is reversed; among
        /// equals the later ruleset therefore comes first, and its declarations win in
        /// deduplication.
        /// </summary>
        private void SortRulesetAccordingToSpecificity(List<RulesetWithSpecificity> specRulesets)
        {
            // The copy keeps each item's original index while Sort reorders specRulesets; IndexOf
            // uses reference equality here because RulesetWithSpecificity does not override
            // Equals.
            List<RulesetWithSpecificity> original = new List<RulesetWithSpecificity>(specRulesets);
            specRulesets.Sort(delegate(RulesetWithSpecificity x, RulesetWithSpecificity y)
            {
                int r = RulesetWithSpecificity.Compare(x, y);
                return r != 0 ? r : original.IndexOf(x).CompareTo(original.IndexOf(y));
            });
            specRulesets.Reverse();
        }

        delegate bool Pred(IASPElement e);

        /// <summary>
        /// Returns true as soon as an element satisfies the predicate; an empty sequence gives
        /// false.
        /// </summary>
        private bool FirstMatch(IEnumerable<IASPElement> elems, Pred p)
        {
            foreach (IASPElement e in elems)
            {
                if (p(e)) return true;
            }
            return false;
        }

        /// <summary>
        /// Running specificity of the selector being tested. IsApplicableToSingleSelector adds to
        /// it on each successful match, and GetDirectlyApplicableRulesSets resets it before every
        /// selector.
        /// </summary>
        Specificity currentSpecificity = new Specificity(0, 0, 0, 0);

        /// <summary>
        /// A part counts as a tag when it has an element name that, after trimming, does not start
        /// with '#'; "*" therefore counts as a tag.
        /// </summary>
        private bool IsTagSelector(SimpleSelectorContent selectorCont)
        {
            return (selectorCont.ElementName != null &&
                         selectorCont.ElementName.Trim()[0] != idSymbol);
        }

        /// <summary>
        /// This object overload is picked only when the argument's static type is none of the
        /// selector types, and it answers false.
        /// </summary>
        private bool IsTagSelector(Object selector)
        {
            return false;
        }

        /// <summary>
        /// A whole simple selector is a tag selector only when it has exactly one part and that
        /// part is a tag.
        /// </summary>
        private bool IsTagSelector(SimpleSelector selector)
        {
            return (selector.SimpleSelectorContent.Count == 1 &&
                     IsTagSelector(selector.SimpleSelectorContent[0]));

        }

        /// <summary>
        /// "*" matches any element; otherwise tag names are compared trimmed and
        /// case-insensitively.
        /// </summary>
        private bool MatchesTagSelector(SimpleSelectorContent selectorCont, IASPElement element)
        {
            return (selectorCont.ElementName.Trim() == "*" ||
                   (element.TagName.Trim().ToLower() == selectorCont.ElementName.Trim().ToLower()));
        }

        private bool MatchesTagSelector(SimpleSelector selector, IASPElement element)
        {
            return MatchesTagSelector(selector.SimpleSelectorContent[0], element);
        }

        private bool IsIdSelector(Object selector)
        {
            return false;
        }

        private bool IsIdSelector(SimpleSelectorContent selectorCont)
        {
            return (selectorCont.ElementName.Trim()[0] == idSymbol);
        }

        /// <summary>
        /// With several parts the first must be a tag, as in "div#main"; the selector is an id
        /// selector when any named part begins with '#'.
        /// </summary>
        private bool IsIdSelector(SimpleSelector selector)
        {
            if (selector.SimpleSelectorContent.Count > 1 &&
                !IsTagSelector(selector.SimpleSelectorContent[0]))
                return false;

            foreach (SimpleSelectorContent selectorCont in selector.SimpleSelectorContent)
            {
                if (selectorCont.ElementName != null && this.IsIdSelector(selectorCont))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Every part must match: an id part against "#" plus the element's id attribute, a tag
        /// part against the tag name, and any other part fails. E.g. "div#main" matches an element
        /// div with id "Main", since both sides lowercase to "#main". A selector with no parts
        /// gives false.
        /// </summary>
        private bool MatchesIdSelector(SimpleSelector selector, IASPElement element)
        {
            String attrVal = "";

            foreach (SimpleSelectorContent selectorCont in selector.SimpleSelectorContent)
            {
                if (selectorCont.ElementName != null && this.IsIdSelector(selectorCont))
                {
                    // An element without an id attribute cannot match an id part.
                    if (!element.Attributes.TryGetValue("id", out attrVal))
                        return false;

                    if (idSymbol + attrVal.Trim().ToLower() != selectorCont.ElementName.Trim().ToLower())
                        return false;
                }
                else
                    if (this.IsTagSelector(selectorCont))
                    {
                        if (!MatchesTagSelector(selectorCont, element))
                            return false;
                    }
                    else
                        return false;
            }
            return (selector.SimpleSelectorContent.Count > 0);
        }

        private bool IsClassSelector(Object selector)
        {
            return false;
        }

        /// <summary>
        /// The first part qualifies when it has an element name and further parts follow, or when
        /// its first type is a class; every later part must then have a class as its first type.
        /// </summary>
        private bool IsClassSelector(SimpleSelector selector)
        {
            if (selector.SimpleSelectorContent.Count < 1)
                return false;

            bool found = false;

            List<SimpleSelectorContent> contents = new List<SimpleSelectorContent>(selector.SimpleSelectorContent);
            SimpleSelectorContent c = contents[0];
            // && binds tighter than ||, so this reads as (name and more parts) or (first type is a
            // class).
            found = c.ElementName != null && contents.Count > 1 || 
                (c.SimplSelectType.Count > 0 && c.SimplSelectType[0] is Class);

            if (found)
            {
                // Evaluo que todos los simplSelector de la lista que estoy iterando sean clases,
                // si no lo son, retorno false.
                for (int i = 1; i < contents.Count; i++)
                {
                    if (contents[i].SimplSelectType == null ||
                        contents[i].SimplSelectType.Count == 0 ||
                        !(contents[i].SimplSelectType[0] is Class))
                    {
                        return false;
                    }

                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Exact, case-sensitive comparison; the callers lowercase both sides first.
        /// </summary>
        private bool IsContainedInArray(string[] array, string value)
        {
            foreach (String _atomName in array)
            {
                if (_atomName == value)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Classes are compared case-insensitively against the space-separated class attribute, and
        /// every class in the selector must be present. E.g. "p.a.b" matches a p element with class
        /// "B x A", because the list becomes [b, x, a] and both a and b are in it.
        /// </summary>
        private bool MatchesClassSelector(SimpleSelector selector, IASPElement element)
        {
            List<SimpleSelectorContent> contents = new List<SimpleSelectorContent>(selector.SimpleSelectorContent);
            SimpleSelectorContent first = contents[0];
            SimplSelectType c1 = null;
            if (first.SimplSelectType.Count > 0)
                c1 = first.SimplSelectType[0];

            String attrVal = "";

            // An element without a class attribute never matches a class selector.
            if (!element.Attributes.TryGetValue("class", out attrVal))
                return false;

            string[] atomNames = attrVal.Split(' ');
            for (int j=0; j <= atomNames.Length-1; j++)
            {
                atomNames[j] = atomNames[j].Trim().ToLower();
            }

            // Chequea que si tiene un nombre de elemento establecido, sea igual al nombre del elemento.
            if (first.ElementName != null && first.ElementName.Trim().ToLower() != element.TagName.Trim().ToLower())
            {
                return false;
            }

            if (c1 != null && c1 is Class && !this.IsContainedInArray(atomNames, ((Class)c1).Ident.Trim().ToLower()))
                return false;

            SimplSelectType c2 = null;
            for (int j = 1; j < contents.Count; j++)
            {
                c2 = contents[j].SimplSelectType[0];

                if (c2 is Class)
                {
                    if (!this.IsContainedInArray(atomNames, ((Class)c2).Ident.Trim().ToLower()))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Id is tested before class and class before tag, so a selector fitting several tests is
        /// judged by the first. A match adds to the shared specificity: b for an id; d for a named
        /// element plus c per class part; or d for a tag. E.g. "p.a.b" stored as [p, .a, .b] gives
        /// (0,0,2,1).
        /// </summary>
        private bool IsApplicableToSingleSelector(SimpleSelector selector, IASPElement element)
        {
            bool resultado = false;

            if (this.IsIdSelector(selector))
            {
                resultado = this.MatchesIdSelector(selector, element);
                if (resultado) this.currentSpecificity.b++;
            }
            else
                if (this.IsClassSelector(selector))
                {
                    resultado = this.MatchesClassSelector(selector, element);
                    if (resultado)
                    {
                        SimpleSelectorContent selCont = selector.SimpleSelectorContent[0];
                        if (selCont.ElementName != null)
                            this.currentSpecificity.d++;
                        foreach (SimpleSelectorContent part in selector.SimpleSelectorContent)
                            if (part.SimplSelectType.Count > 0 && part.SimplSelectType[0] is Class)
                                this.currentSpecificity.c++;
                    }
                }
                else
                    if (this.IsTagSelector(selector))
                    {
                        resultado = this.MatchesTagSelector(selector, element);
                        if (resultado) this.currentSpecificity.d++;


                    }
            return resultado;
        }

        /// <summary>
        /// The selector is tested against the element, and rest holds the selectors further left.
        /// Each selector's Combinator gives its relation to the selector on its left, so the last
        /// one must have none. E.g. "ul li" on an li inside a div inside a ul: li matches, its
        /// combinator is " ", the div fails and the ul matches with nothing left.
        /// </summary>
        private bool IsApplicableToCombination(SimpleSelector selector, List<SimpleSelector> rest,
                                               IASPElement element)
        {

            if (rest.Count == 0)
            {
                return (selector.Combinator == null && this.IsApplicableToSingleSelector(selector, element));
            }
            else
            {
                bool firstMatch = this.IsApplicableToSingleSelector(selector, element);
                if (firstMatch && selector.Combinator == childCombinator)
                {
                    element = element.Parent;
                    if (element == null)
                        return false;
                    SimpleSelector nextSelector = this.GetNextSelector(rest);
                    // A child step has only one candidate element, so the shortened rest list is
                    // passed on directly.
                    return this.IsApplicableToCombination(nextSelector, rest, element);
                }
                else
                    if (firstMatch && selector.Combinator == descendantCombinator)
                    {
                        bool found = false;
                        SimpleSelector nextSelector = null;
                        nextSelector = this.GetNextSelector(rest);

                        for (IASPElement ancestor = element.Parent;
                             !found && ancestor != null;
                             ancestor = ancestor.Parent)
                        {
                            // Each ancestor gets its own copy of rest because the recursion pops
                            // selectors off the list it receives; sharing one list would lose
                            // selectors after a failed attempt.
                            found = this.IsApplicableToCombination(nextSelector, new List<SimpleSelector>(rest), ancestor);
                        }
                        return found;
                    }
                    else
                        return false;
            }
        }

        /// <summary>
        /// Removes and returns the first remaining selector, so it changes the caller's list.
        /// </summary>
        private SimpleSelector GetNextSelector(List<SimpleSelector> rest)
        {
            SimpleSelector result = rest[0];
            rest.RemoveAt(0);
            return result;
        }

        /// <summary>
        /// The chain is reversed so that the rightmost simple selector, which must match the
        /// element itself, is tested first and the others are checked against its ancestors; an
        /// empty chain matches nothing.
        /// </summary>
        private bool IsApplicableTo(IList<SimpleSelector> selectorList, IASPElement element)
        {
            List<SimpleSelector> selectors = new List<SimpleSelector>();
            foreach (SimpleSelector s in selectorList)
            {
                selectors.Add(s);
            }

            selectors.Reverse();
            if (selectors.Count > 0)
            {
                SimpleSelector mainSel = selectors[0];
                selectors.RemoveAt(0);
                return this.IsApplicableToCombination(mainSel, selectors, element);
            }
            return false;
        }

        /// <summary>
        /// For each ruleset, keeps the specificity of its most specific matching selector; a later
        /// selector replaces the best only when strictly higher, and a ruleset with no matching
        /// selector is left out.
        /// </summary>
        private List<RulesetWithSpecificity> GetDirectlyApplicableRulesSets(IASPElement element, List<Ruleset> rulesetList)
        {
            List<RulesetWithSpecificity> specRulesets = new List<RulesetWithSpecificity>();

            Specificity s = new Specificity(0, 0, 0, 0);

            Selector selectorWithMorespecificity = null;

            foreach (Ruleset r in rulesetList)
            {
                s.Reset();
                selectorWithMorespecificity = null;
                foreach (Selector selector in r.Selectors)
                {
                    currentSpecificity.Reset();
                    if (IsApplicableTo(selector.SimpleSelector, element) &&
                        Specificity.Compare(currentSpecificity, s) > 0)
                    {
                        // Specificity is a struct, so this copies the value, and resetting
                        // currentSpecificity for the next selector leaves s unchanged.
                        s = currentSpecificity;
                        selectorWithMorespecificity = selector;
                    }
                }
                if (selectorWithMorespecificity != null)
                {
                    specRulesets.Add(new RulesetWithSpecificity(s, r));
                }
            }
            return specRulesets;
        }

        /// <summary>
        /// Gathers matches across all resources in querier order and sorts them, giving the order
        /// that GetDirectlyApplicableStyleAttributes relies on.
        /// </summary>
        private List<RulesetWithSpecificity> GetRulesetsWithSpecificities(IASPElement element)
        {
            IASPQuerier aspQuerier = services.GetASPQuerier();
            List<RulesetWithSpecificity> specRulesets = new List<RulesetWithSpecificity>();

            foreach (IRulesetResource resource in aspQuerier.GetApplicableRuleSetResources())
            {
                specRulesets.AddRange(this.GetDirectlyApplicableRulesSets(element, resource.Rulesets));
            }

            this.SortRulesetAccordingToSpecificity(specRulesets);

            return specRulesets;
        }
    }
}
