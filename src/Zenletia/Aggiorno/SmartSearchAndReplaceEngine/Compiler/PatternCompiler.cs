/*
 * Compiles a parsed search pattern into a right-nested chain of sequence matchers. Public Compile
 * replaces the shared CompilerContext and flattens the top-level content, so that '$' placeholders
 * inside literal text become single or sequence pattern elements. It then pulls elements from one
 * enumerator. Each element is dispatched by its runtime type name to a compile function, which
 * builds a matcher for it, compiles any nested content through a fresh enumerator, and composes
 * the result with a recursive compile of the remaining siblings. Named placeholders register in
 * the context, and attribute matchers are generated with it. The finished top-level chain is then
 * rewritten so that a composition at its tail ends in a TrueNonConsumingMatcher instead of an
 * empty matcher.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers;
using Zenletia.Aggiorno.AspNet;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils;
using Zenletia.Aggiorno.SpecialNodes;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Compiler
{
	public class PatternCompiler
	{
		/// <summary>
		/// Builds the attribute matchers for HTML elements, unknown tags, controls and directives,
		/// always receiving the current context.
		/// </summary>
		private AttributesCompiler attributeCompiler;
        /// <summary>
        /// Replaced at the start of each public Compile call and used by the compile functions that
        /// register names or build attribute matchers, so names registered for one pattern do not
        /// carry into the next.
        /// </summary>
        private CompilerContext context;

		/// <summary>
		/// The dispatch table and the attribute compiler are both created here, so they are ready
		/// before any Compile call.
		/// </summary>
		public PatternCompiler ()
		{
			InitializeCompilers();
			InitializeAttributeMatcherGenerator();
		}
				
		private void InitializeAttributeMatcherGenerator()
		{
			attributeCompiler = new AttributesCompiler();
		}
		
		/// <summary>
		/// Lazily yields the elements unchanged, except literal text nodes containing '$', which
		/// are split at each variables-regex match into literal fragments and placeholder elements.
		/// </summary>
		public IEnumerable<BaseHtmlElement> FlattenElements(IEnumerable<BaseHtmlElement> elements)
		{
			foreach (BaseHtmlElement element in elements)
            {
                if (element is LiteralTextNode && ((LiteralTextNode)element).Content.IndexOf('$') != -1)
                {
                    LiteralTextNode sequenceTextNode = (LiteralTextNode)element;

                    Regex variableRegex = MatchingUtils.SearchReplaceVariableUtils.GetVariablesRegex();

                    // Marks the start of text not yet emitted; it is advanced past each match so
                    // that the text between matches becomes its own fragment.
                    int lastIndex = 0;
                    foreach (Match match in variableRegex.Matches(sequenceTextNode.Content))
                    {
                        // Skips the fragment when a match starts at the beginning of the text or
                        // right where the previous match ended.
                        if (match.Index > lastIndex)
                        {
                            string stringFragment = RemoveEscapeCharacters(sequenceTextNode.Content.Substring(lastIndex, match.Index - lastIndex));

                            // Whitespace-only fragments trim to empty and are dropped, so spaces
                            // around placeholders produce no literal nodes.
                            if (stringFragment.Length != 0)
                            {
                                yield return new LiteralTextNode(stringFragment);
                            }
                        }
                        // The name comes from the regex's content group; the sequence compiler
                        // later trims trailing dots from it.
                        string variableName = match.Groups["content"].Value;
                        // A match whose text ends in "..." becomes a sequence placeholder; any
                        // other match becomes a single placeholder.
                        if (match.Value.EndsWith("..."))
                        {
                            yield return new PatternCompilerSequenceElement(variableName);
                        }
                        else
                        {
                            yield return new PatternCompilerSingleElement(variableName);
                        }

                        lastIndex = match.Index + match.Length;
                    }
                    // Emits whatever follows the last match; if the regex matched nothing,
                    // lastIndex is still 0 and the whole text becomes one unescaped, trimmed
                    // fragment.
                    if (lastIndex < sequenceTextNode.Content.Length)
                    {
                        string stringFragment = RemoveEscapeCharacters(sequenceTextNode.Content.Substring(lastIndex));

                        if (stringFragment.Length != 0)
                        {
                            yield return new LiteralTextNode(stringFragment);
                        }
                    }
                }
                else
                {
					// Other elements, including literal text without any '$', pass through as they
					// are, so their text is neither trimmed nor unescaped.
					yield return element;
                }
			}
		}

        /// <summary>
        /// Turns each "$$" into "$" and trims both ends; for example "  cost $$5 " becomes "cost
        /// $5".
        /// </summary>
        private static string RemoveEscapeCharacters(string aString)
        {
            return aString.Replace("$$", "$").Trim();
        }

		/// <summary>
		/// Entry point: creates a fresh context, flattens and compiles the element's top-level
		/// content, then adjusts only the top-level chain; nested children are compiled without
		/// that adjustment.
		/// </summary>
		public ISequenceMatcher<BaseHtmlElement> Compile(AspNetElement e)
		{
            context = new CompilerContext();
			return CheckAndFixTopLevelPattern(this.Compile(FlattenElements(e.Content).GetEnumerator()));
		}

        /// <summary>
        /// Rebuilds the top-level chain so that a composition whose rest is the empty matcher gets
        /// a TrueNonConsumingMatcher instead. Wildcard and named sequence matchers that are not end
        /// sequences are rebuilt around their fixed rest. Compositions whose rest is an
        /// end-sequence wildcard, end sequences themselves and a bare empty matcher come back
        /// unchanged. For example, Comp(div, Comp(text, Empty)) recurses past div and becomes
        /// Comp(div, Comp(text, TrueNonConsuming)).
        /// </summary>
        private static ISequenceMatcher<BaseHtmlElement> CheckAndFixTopLevelPattern(ISequenceMatcher<BaseHtmlElement> iSequenceMatcher)
        {
            if (iSequenceMatcher is CompositionSequenceMatcher<BaseHtmlElement>)
            {
                CompositionSequenceMatcher<BaseHtmlElement> comp = (CompositionSequenceMatcher<BaseHtmlElement>)iSequenceMatcher;

                if( comp.RestMatcher is EmptySequenceMatcher<BaseHtmlElement>)
                {
                    return new CompositionSequenceMatcher<BaseHtmlElement>(comp.ElementMatcher, new TrueNonConsumingMatcher<BaseHtmlElement>());                    
                }
                else if (!(comp.RestMatcher is WildcardSequenceMatcher<BaseHtmlElement>) || !((WildcardSequenceMatcher<BaseHtmlElement>)comp.RestMatcher).IsEndSequence)
                {
                    return new CompositionSequenceMatcher<BaseHtmlElement>(comp.ElementMatcher, CheckAndFixTopLevelPattern( comp.RestMatcher));                    
                }
            }
            else if (iSequenceMatcher is WildcardSequenceMatcher<BaseHtmlElement> && !((WildcardSequenceMatcher<BaseHtmlElement>)iSequenceMatcher).IsEndSequence)
            {
                return new WildcardSequenceMatcher<BaseHtmlElement>(CheckAndFixTopLevelPattern(((WildcardSequenceMatcher<BaseHtmlElement>) iSequenceMatcher).RestMatcher));
            }
            else if (iSequenceMatcher is NamedSequenceMatcher<BaseHtmlElement> && !((NamedSequenceMatcher<BaseHtmlElement>)iSequenceMatcher).IsEndSequence)
            {
                return new NamedSequenceMatcher<BaseHtmlElement>(((NamedSequenceMatcher<BaseHtmlElement>)iSequenceMatcher).SequenceName,CheckAndFixTopLevelPattern(((NamedSequenceMatcher<BaseHtmlElement>)iSequenceMatcher).RestMatcher));
            }
            return iSequenceMatcher;
        }

		/// <summary>
		/// Shape shared by the compile functions: the element just read, plus the enumerator
		/// positioned on it, from which the function compiles the siblings that follow.
		/// </summary>
		private delegate ISequenceMatcher<BaseHtmlElement> PatternCompileFunction (BaseHtmlElement currentElement, IEnumerator<BaseHtmlElement> elements);
		
		
		/// <summary>
		/// Advances the shared enumerator by one and dispatches on the element's runtime type name,
		/// so a subclass is handled only if its own simple name is in the table; unknown names
		/// throw NotImplementedException. When the enumerator is exhausted, the chain ends in an
		/// EmptySequenceMatcher.
		/// </summary>
		private ISequenceMatcher<BaseHtmlElement> Compile(IEnumerator<BaseHtmlElement> elements)
		{
			if( elements.MoveNext())
			{
				string elementName = elements.Current.GetType().Name;
				
				if ( patternCompilators.ContainsKey(elementName))
				{
					return patternCompilators[elementName](elements.Current, elements);
				}
				throw new NotImplementedException(string.Format("Matcher for {0} doesn't exists", elementName));
			}
			return new EmptySequenceMatcher<BaseHtmlElement>();
		}
		
		/// <summary>
		/// Dispatch table keyed by the runtime type's simple name; all the directive kinds share
		/// one compile function.
		/// </summary>
		private Dictionary<string,PatternCompileFunction> patternCompilators;
		
		private void InitializeCompilers()
		{
			patternCompilators = new Dictionary<string, PatternCompileFunction>()
			{
                { "HtmlElement", CompileHtmlElementMatcher},
                { "PatternCompilerSingleElement", CompilePatternCompilerSingleElement},
                { "PatternCompilerSequenceElement", CompilePatternCompilerSequenceElement},
				{ "LiteralTextNode", CompileLiteralTextNode},
				{ "UnknownTag", CompileUnknownTag},
				{ "AspNetControl", CompileAspNetControl},
				{ "AspNetPageDirective", CompileAspNetDirective },
                { "AspNetRegisterDirective", CompileAspNetDirective },
                { "AspNetControlDirective", CompileAspNetDirective },
                { "AspNetMasterDirective", CompileAspNetDirective },
                { "AspNetImportDirective", CompileAspNetDirective },
                { "AspNetAssemblyDirective", CompileAspNetDirective },
                { "AspNetImplementsDirective", CompileAspNetDirective },
                { "AspNetMasterTypeDirective", CompileAspNetDirective },
                { "AspNetOutputCacheDirective", CompileAspNetDirective },
                { "AspNetPreviousPageTypeDirective", CompileAspNetDirective },
                { "AspNetReferenceDirective", CompileAspNetDirective },
                { "Comment", CompileComment },
                { "AspNetInlineCodeBlock", CompileAspNetInlineCodeBlock },
                { "NonOpenedTag", CompileNonOpenedTag },
                { "Doctype", CompileDoctypeTag  },
			};
		}

        /// <summary>
        /// Comment matchers are built from the comment content alone, with no attributes or
        /// children compiled.
        /// </summary>
        private ISequenceMatcher<BaseHtmlElement> CompileComment(BaseHtmlElement currentElement, IEnumerator<BaseHtmlElement> elements)
        {
            Comment comment = (Comment)currentElement;

            HtmlCommentMatcher matcher = new HtmlCommentMatcher(comment.Content);

            return new CompositionSequenceMatcher<BaseHtmlElement>(matcher, Compile(elements)); 
        }

        /// <summary>
        /// Built from the code content and its Kind; as with comments, nothing nested is compiled.
        /// </summary>
        private ISequenceMatcher<BaseHtmlElement> CompileAspNetInlineCodeBlock(BaseHtmlElement currentElement, IEnumerator<BaseHtmlElement> elements)
        {
            AspNetInlineCodeBlock aspNetInlineCode = (AspNetInlineCodeBlock)currentElement;


            AspNetInlineElementMatcher matcher = new AspNetInlineElementMatcher(aspNetInlineCode.Content,aspNetInlineCode.Kind);

            return new CompositionSequenceMatcher<BaseHtmlElement>(matcher, Compile(elements)); 
        }

		/// <summary>
		/// Directive attributes are read from the directive's properties rather than from a parsed
		/// attribute list, and the directive itself is handed to the matcher.
		/// </summary>
		private ISequenceMatcher<BaseHtmlElement> CompileAspNetDirective(BaseHtmlElement currentElement, IEnumerator<BaseHtmlElement> elements)
        {
			Directive directive = (Directive)currentElement;

            List<AttributeData> attributeData = MatchingUtilityFunctions.GetAttributeDataFromProperties(directive);

            SingleAspxDirectiveMatcher matcher = new SingleAspxDirectiveMatcher(directive, attributeCompiler.GenerateAttributesMatcher(context, attributeData));

            return new CompositionSequenceMatcher<BaseHtmlElement>(matcher, Compile(elements)); 
		}
		
		/// <summary>
		/// Control attributes come from its unknown-attributes list. Its content is flattened and
		/// compiled through a separate enumerator before the siblings, so placeholders inside the
		/// control register in the context first.
		/// </summary>
		private ISequenceMatcher<BaseHtmlElement> CompileAspNetControl(BaseHtmlElement currentElement, IEnumerator<BaseHtmlElement> elements)
		{
			AspNetControl aspNetControlElement = (AspNetControl) currentElement;

            SingleAspControlElementMatcher matcher = new SingleAspControlElementMatcher(aspNetControlElement.Name,
                aspNetControlElement.Prefix,
                attributeCompiler.GenerateAttributesMatcher(context, SimpleAstUtils.GetUnknownElementAttributesData(aspNetControlElement.UnknownAttributes)),
				Compile(FlattenElements(aspNetControlElement.Content).GetEnumerator()));
			return new CompositionSequenceMatcher<BaseHtmlElement>(matcher, Compile(elements)); 
		}
		
				
		/// <summary>
		/// Same shape as controls but without a prefix, with the nested elements taken from
		/// BaseHtmlElement.
		/// </summary>
		private ISequenceMatcher<BaseHtmlElement> CompileUnknownTag(BaseHtmlElement currentElement, IEnumerator<BaseHtmlElement> elements)
		{
			UnknownTag unknownElement = (UnknownTag) currentElement;
			
            SingleUnknownElementMatcher matcher = new SingleUnknownElementMatcher(unknownElement.Name,
                attributeCompiler.GenerateAttributesMatcher(context, SimpleAstUtils.GetUnknownElementAttributesData(unknownElement.UnknownAttributes)),
				Compile(FlattenElements(unknownElement.BaseHtmlElement).GetEnumerator()));
			return new CompositionSequenceMatcher<BaseHtmlElement>(matcher, Compile(elements)); 
		}

		/// <summary>
		/// Literal text is matched against its content as flattened, so text that held placeholders
		/// is already unescaped and trimmed here.
		/// </summary>
		private  ISequenceMatcher<BaseHtmlElement> CompileLiteralTextNode(BaseHtmlElement currentElement, IEnumerator<BaseHtmlElement> elements )
		{
			LiteralTextNode literalNode = (LiteralTextNode)currentElement;
			return new CompositionSequenceMatcher<BaseHtmlElement>(new LiteralTextNodeMatcher(literalNode.Content), Compile(elements)); 
		}

		/// <summary>
		/// Compiles the following siblings before registering its own name, so names that appear
		/// later in the pattern reach the context first. A named sequence registers its name with
		/// trailing dots trimmed; an unnamed one becomes a wildcard. When nothing follows, the
		/// constructor without a rest matcher is used instead of wrapping an EmptySequenceMatcher.
		/// </summary>
		private ISequenceMatcher<BaseHtmlElement> CompilePatternCompilerSequenceElement(BaseHtmlElement currentElement, IEnumerator<BaseHtmlElement> elements)
		{
			
			PatternCompilerSequenceElement motivoSequence = (PatternCompilerSequenceElement)currentElement;
			ISequenceMatcher<BaseHtmlElement> restMatcher = Compile(elements);
            if (motivoSequence.HasName)
			{
                string nombreVariable = motivoSequence.Name.TrimEnd('.');
                context.TryToAddBindedValue(nombreVariable);
                if (restMatcher is EmptySequenceMatcher<BaseHtmlElement>)
				{
                    return new NamedSequenceMatcher<BaseHtmlElement>(nombreVariable);
				}
                return new NamedSequenceMatcher<BaseHtmlElement>(nombreVariable, restMatcher);
			}
			else
			{
				if (restMatcher is EmptySequenceMatcher<BaseHtmlElement>)
				{
					return new WildcardSequenceMatcher<BaseHtmlElement>();
				}
				return new WildcardSequenceMatcher<BaseHtmlElement>(restMatcher);
			}
		}
		
		
		/// <summary>
		/// Named single placeholders register their untrimmed name and become a
		/// SingleNamedNodeMatcher; unnamed ones use a SingleNodeWildcardMatcher. Unlike sequences,
		/// the name is registered before the siblings are compiled.
		/// </summary>
		private ISequenceMatcher<BaseHtmlElement> CompilePatternCompilerSingleElement(BaseHtmlElement currentElement, IEnumerator<BaseHtmlElement> elements)
		{
			PatternCompilerSingleElement motivoMatcher = (PatternCompilerSingleElement)currentElement;

            IMatcher<BaseHtmlElement> matcher;
			if (motivoMatcher.HasName)
            {
                context.TryToAddBindedValue(motivoMatcher.Name);
                matcher = new SingleNamedNodeMatcher(motivoMatcher.Name);
			}
			else
			{
                matcher = new SingleNodeWildcardMatcher();
			}
            return new CompositionSequenceMatcher<BaseHtmlElement>(matcher, Compile(elements));
		}

        #region Html Funcions
        /// <summary>
        /// HTML elements use all their attributes, and their child nodes are flattened and compiled
        /// as a nested chain before the siblings.
        /// </summary>
        private ISequenceMatcher<BaseHtmlElement> CompileHtmlElementMatcher(BaseHtmlElement currentElement, IEnumerator<BaseHtmlElement> elements)
		{
			HtmlElement htmlElement = (HtmlElement)currentElement;

            SingleHtmlElementMatcher matcher = new SingleHtmlElementMatcher(htmlElement.Name,
                attributeCompiler.GenerateAttributesMatcher(context, SimpleAstUtils.GetAllElementAttributes(htmlElement)),
					Compile(FlattenElements(htmlElement.ChildNodes).GetEnumerator()));

			return new CompositionSequenceMatcher<BaseHtmlElement>(matcher, Compile(elements)); 
		}

        /// <summary>
        /// Tags with no opening part are matched by name only.
        /// </summary>
        private ISequenceMatcher<BaseHtmlElement> CompileNonOpenedTag(BaseHtmlElement currentElement, IEnumerator<BaseHtmlElement> elements)
        {
            NonOpenedTag nonOpenedTag = (NonOpenedTag)currentElement;

            NonOpennedTagMatcher matcher = new NonOpennedTagMatcher(nonOpenedTag.Name);
            return new CompositionSequenceMatcher<BaseHtmlElement>(matcher, Compile(elements)); 
        }

        /// <summary>
        /// Doctypes are matched by their value.
        /// </summary>
        private ISequenceMatcher<BaseHtmlElement> CompileDoctypeTag(BaseHtmlElement currentElement, IEnumerator<BaseHtmlElement> elements)
        {
            Doctype doctype = (Doctype)currentElement;

            DoctypeTagMatcher matcher = new DoctypeTagMatcher(doctype.Value);
            return new CompositionSequenceMatcher<BaseHtmlElement>(matcher, Compile(elements));
        }
        #endregion		
	}
}
