/*
 * Repairs crossed tags in the document's top-level element sequence, such as an opening b, opening
 * i, closing b, closing i, by swapping, moving, cloning or dropping tags until the pairs nest.
 * Correct runs fixed steps in order: it first folds each well-nested open/close run of simple
 * content into a temporary fixed block, so the crossing patterns see the misnested tags close
 * together. It then fixes contiguous crossings, non-contiguous crossings, and crossings where the
 * outer tag repeats. Finally it unwraps the fixed blocks and writes the flat result back. Each fix
 * is driven by a compiled list matcher whose result sits in a shared field, and GetSequencePos
 * turns that result's per-position bindings into sequence indices, so it must be read right after
 * the Match that set it. Tags touched by a fix have their locations wrapped in OriginalLocation,
 * and the slot scans step over tags carrying that decoration.
 */
namespace ASPNETParser.HtmlDom
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using ASPNETParser.HtmlDom.HtmlStructure;
    using ASPNETParser.ListMatchers;
    using ASPNETParser.ListMatchers.Impl;
    using ParserCommon;

    public class TagShufflingCorrector
    {
        private HtmlDocument doc;
        /// <summary>
        /// Result of the latest Match call, shared by the Iter methods with GetSequencePos and
        /// FixTagsForNonContiguousOpeningAndClosingShuffledTags. Recursive passes overwrite it, so
        /// it is only valid until the next Match.
        /// </summary>
        private IMatchResult result;
        /// <summary>
        /// Both counters are static, so they are shared by all instances and reset to zero by every
        /// Correct call.
        /// </summary>
        private static double correctionCounter;
        private static double matchTestCounter;

        public HtmlDocument Doc
        {
            get { return doc; }
            set { doc = value; }
        }

        public static double CorrectionCounter
        {
            get { return TagShufflingCorrector.correctionCounter; }
        }

        public static double MatchTestCounter
        {
            get { return TagShufflingCorrector.matchTestCounter; }
        }       

        public TagShufflingCorrector(HtmlDocument doc)
        {
            this.doc = doc;
        }

        public void Correct()
        {
            // Collects the flattened result, so doc.Elements can be cleared and refilled in place
            // and the document keeps its own sequence object.
            ElementSequence unCollapsedCorrectedSequence = new ElementSequence();

            TagShufflingCorrector.correctionCounter = 0;
            TagShufflingCorrector.matchTestCounter = 0;
            // The matcher's regex counter is static as well and is zeroed together with this
            // class's counters.
            RegExpNameMatcher.MatchRegExpCounter = 0;

            // Collapsing must come first: it hides well-nested runs inside fixed blocks, so the
            // crossing patterns below find misnested tags next to or near each other.
            CollapseCorrectBlocks(doc.Elements);
            CorrectContiguousOpeningAndClosingShuffledTags(doc.Elements);
			CorrectNonContiguousOpeningAndClosingShuffledTags(doc.Elements);
			// The repeated-outer-tag case runs last, after the plain non-contiguous pass has fixed
			// what it can.
			CorrectNonContiguousOpeningAndClosingShuffledTagsWithOuterTagRepetition(doc.Elements);
            // Fixed blocks are unwrapped only here; every earlier pass works on the collapsed
            // sequence.
            unCollapsedCorrectedSequence.AddRange(ExpandColapsedBlocks(doc.Elements));
            doc.Elements.Clear();
            doc.Elements.AddRange(unCollapsedCorrectedSequence);
        }

        #region collapse-correct blocks

        private const string TAGBLOCK = "TagBlock:";
        /// <summary>
        /// Name of the placeholder start tag for collapsed blocks; ExpandColapsedBlocks finds those
        /// blocks by this name, compared case-insensitively.
        /// </summary>
        private const string FIXEDBLOCK = "@@@AISShufflingFixed";
        private const string LITERALTEXTTAG = "Text";

        /// <summary>
        /// Builds the compiled list matchers. Each string is one pattern position, and after a
        /// match result.Bindings holds, in order, the elements taken by each position.
        /// </summary>
        private class PatternBuilder
        {
            /// <summary>
            /// Void elements, filled lazily by InitStartEndTags on first use; only the keys are
            /// read.
            /// </summary>
            private static Dictionary<string, string> startEndTags;      
        
            private static string PatternToEliminateContextOpeningTags()
            {
                return "(?!ul$)(?!ol$)(?!dl$)(?!table$)(?!td$)(?!th$)(?!frameset$)(?!select$)";
            }        
       
            private static void InitStartEndTags()
            {
                startEndTags = new Dictionary<string, string>();

                startEndTags["img"] = "img";
                startEndTags["input"] = "input";
                startEndTags["meta"] = "meta";
                startEndTags["link"] = "link";
                startEndTags["hr"] = "hr";
                startEndTags["br"] = "br";
                startEndTags["base"] = "base";
                startEndTags["basefont"] = "basefont";
                startEndTags["param"] = "param";

                // Repeated keys just overwrite the same entry, so each tag appears once among the
                // keys.
                startEndTags["img"] = "img";
                startEndTags["area"] = "area";
                startEndTags["input"] = "input";
                startEndTags["isindex"] = "isindex";
                startEndTags["col"] = "col";
            }

            private static Dictionary<string, string>.KeyCollection GetInlineTags()
            {
                if (startEndTags == null)
                {
                    InitStartEndTags();
                }

                return startEndTags.Keys;          
            }

            public static bool IsContextCreatingTag(string tagName)
            {
                string setOfContextCreatingTags = "|ul|dl|table|tr|td|th|frameset|select|";
                // The pipes around the name keep partial names out: "TD" becomes "|td|" and
                // matches, while "t" or "able" cannot. Null or empty gives false.
                return !String.IsNullOrEmpty(tagName) && setOfContextCreatingTags.Contains("|" + tagName.ToLower() + "|");
            }

            /// <summary>
            /// Same pipe-delimited lookup; FixTags uses it to decide whether an outer inline tag
            /// may escape the rule that drops an outer closing tag before an inner ul.
            /// </summary>
            public static bool IsInlineTagNotPropagatedToUl(string tagName)
            {
                string setOfInlineTagsNotPropagatedToUl = "|a|applet|button|del|iframe|ins|map|object|script|";
                return !String.IsNullOrEmpty(tagName) && setOfInlineTagsNotPropagatedToUl.Contains("|" + tagName.ToLower() + "|");
            }

            /// <summary>
            /// Same lookup with td as the only entry, so an inner td stays out of the branch in
            /// FixTags that drops a closing tag.
            /// </summary>
            public static bool IsContextCreatingTagExceptionWhenInternal(string tagName)
            {
                string exceptionWhenInternal = "|td|";
                return !String.IsNullOrEmpty(tagName) && exceptionWhenInternal.Contains("|" + tagName.ToLower() + "|");
            }

            /// <summary>
            /// Joins the void tag names with | into one alternation, for use inside the SimpleBlock
            /// expression.
            /// </summary>
            private static string GetInlineTagsPattern()
            {
                StringBuilder tagsSetPattern = new StringBuilder("");

                foreach (string inlineTag in GetInlineTags())
                {                    
                    if (tagsSetPattern.Length > 0)
                    {
                        tagsSetPattern.Append("|");
                    }

                    tagsSetPattern.Append(inlineTag);
                }

                return tagsSetPattern.ToString();
            }
            
			public static ICompiledMatcher SimpleBlock()
			{
                // Element kinds allowed inside a simple block: text, existing fixed blocks,
                // literal text nodes, comments, inline code blocks, void tags and spaces. Allowing
                // fixed blocks lets collapsing work outward, so an i around an already collapsed b
                // block folds on a later pass.
                string iBlockElementsRegExpr =
                    LITERALTEXTTAG + "|" +
                    TAGBLOCK +
                    FIXEDBLOCK + "|" +
                    TAGBLOCK + "LiteralTextNode" + "|" +
                    TAGBLOCK + Globals.COMMENT_TAG + "|" +
                    TAGBLOCK + "aspNetInlineCodeBlock" + "|" +                
                    GetInlineTagsPattern() + "|" + Globals.SPACES_TAG;
                // Positions: 0 any prefix, 1 an opening tag bound as outerTag, 2 simple elements
                // only, 3 the closing tag of outerTag, 4 any suffix. ColapseCorrectBlocksIter
                // reads positions 1 and 3.
                string[] iMatchers =  new string[]{"...", "(^\\w*$=>outerTag)", "...^(" + iBlockElementsRegExpr + ")$", "^/(<=outerTag)$", "..."};

                IListMatcher iMatcher = MatcherFactory.CreateListMatcher(iMatchers);

                return iMatcher.Compile();
			}
     
			public static ICompiledMatcher ContiguousOpeningAndClosingShuffledTags() 
			{
                // Positions: 1 the outer opening tag, 2 a different inner opening tag right after
                // it, 3 elements that open or close neither tag, 4 the outer closing tag, 5 the
                // inner closing tag. An example match is b, i, text, /b, /i.
                string[] iMatchers =  new string[]{"...", "(^\\w*$=>outerTag)", "(^(?!(<=outerTag)$)(\\w*$)=>innerTag)", "...^(?!(<=outerTag)$)(?!(<=innerTag)$)(?!/(<=outerTag)$)(?!/(<=innerTag)$)", "^/(<=outerTag)$", "^/(<=innerTag)$", "..."};
                IListMatcher iMatcher = MatcherFactory.CreateListMatcher(iMatchers);
                
                return iMatcher.Compile(); 
			}

			public static ICompiledMatcher NonContiguousOpeningAndClosingShuffledTags()
			{
                // Like the contiguous pattern, but it allows elements unrelated to outerTag at
                // position 2 and elements unrelated to innerTag at position 6. The opening tags
                // sit at 1 and 3 and the closing tags at 5 and 7, the positions passed to FixTags.
                string[] iMatchers = new string[] { "...", "(^\\w*$=>outerTag)", "...?^(?!(<=outerTag)$)(?!/(<=outerTag)$)", "(^(?!(<=outerTag)$)(\\w*$)=>innerTag)", "...^(?!(<=outerTag)$)(?!(<=innerTag)$)(?!/(<=outerTag)$)(?!/(<=innerTag)$)", "^/(<=outerTag)$", "...?^(?!(<=innerTag)$)(?!/(<=innerTag)$)", "^/(<=innerTag)$", "..."};
                IListMatcher iMatcher = MatcherFactory.CreateListMatcher(iMatchers);
     
                return iMatcher.Compile(); 
			}
	

			public static ICompiledMatcher NonContiguousOpeningAndClosingShuffledTagsWithOuterTagRepetition() 
			{
                // Covers an outer tag opened at 1, opened again at 3 and closed at 5 before the
                // crossing. The inner opening tag is at 7, the second outer closing tag at 9 and
                // the inner closing tag at 11, the positions passed to FixTags.
                string[] iMatchers = new string[] { "...", "(^\\w*$=>outerTag)", "...?^(?!(<=outerTag)$)(?!/(<=outerTag)$)", "^(<=outerTag)$", "...?^(?!(<=outerTag)$)(?!/(<=outerTag)$)", "^/(<=outerTag)$", "...?^(?!(<=outerTag)$)(?!/(<=outerTag)$)", "(^(?!(<=outerTag)$)(\\w*$)=>innerTag)", "...^(?!(<=outerTag)$)(?!(<=innerTag)$)(?!/(<=outerTag)$)(?!/(<=innerTag)$)", "^/(<=outerTag)$", "...?^(?!(<=innerTag)$)(?!/(<=innerTag)$)", "^/(<=innerTag)$", "..."};
                IListMatcher iMatcher = MatcherFactory.CreateListMatcher(iMatchers);
     
                return iMatcher.Compile(); 
			}        
        }
        
        /// <summary>
        /// Recursively replaces each fixed block by its body, so nested fixed blocks unwrap fully;
        /// other elements, including other tag blocks, are copied as they are without descending
        /// into them. The cast relies on elements with the fixed-block name being TagBlocks, as
        /// those built by ColapseCorrectBlocksIter are.
        /// </summary>
        private ElementSequence ExpandColapsedBlocks(ElementSequence sequence)
        {
            ElementSequence aux = new ElementSequence();

            string tagToMatch = TagShufflingCorrector.FIXEDBLOCK.ToLower();

            foreach (HtmlElement element in sequence)
            {
                if (element.Name.ToLower() == tagToMatch)
                {
                    aux.AddRange(ExpandColapsedBlocks(((TagBlock)element).Body));
                }
                else
                {
                    aux.Add(element);
                }
            }

            return aux;
        }        
                
        #endregion

        #region Correct contiguous opening and closing shuffled tags

        /// <summary>
        /// Folds one SimpleBlock match into a fixed block and reports whether it did. Each fold
        /// shortens the sequence by at least one element, so the loop in CollapseCorrectBlocks
        /// ends.
        /// </summary>
        private bool ColapseCorrectBlocksIter(ICompiledMatcher compiledMatcher, ElementSequence referent)
        {
            bool hasChanged = false;
  
            result = compiledMatcher.Match(referent);
    
            if (result.Matched)
            {
                TagBlock bl;
                Tag tg = new Tag(TagShufflingCorrector.FIXEDBLOCK, "");
                ElementSequence bd;

                // Indices of the opening tag (position 1) and of its closing tag (position 3).
                int iBind = GetSequencePos(1, 0);
                int fBind = GetSequencePos(3, 0);

                // Example: open b, text, close b at indices 1 to 3, with text before and after.
                // The block gets those three elements, RemoveRange(2, 2) drops two, and index 1
                // takes the block, leaving text, block, text.
                bd = referent.GetRange(iBind, fBind - iBind + 1);
                bl = new TagBlock(tg, bd);
                referent.RemoveRange(iBind + 1, fBind - iBind);
                referent[iBind] = bl;
                hasChanged = true;
            }

            return hasChanged;
        }

        private void CollapseCorrectBlocks(ElementSequence referent)
        {
            // The matcher is rebuilt and compiled on every loop test, and folding continues until
            // no simple block is left outside one.
            while (ColapseCorrectBlocksIter(PatternBuilder.SimpleBlock(), referent))
            {
            }
        }

        /// <summary>
        /// Wraps both locations of each element in OriginalLocation; IsOriginalDecorationTag later
        /// tests the decoration name of these locations when the scans look for insertion slots.
        /// </summary>
        private void UpdateLocations(params HtmlElement[] elems)
        {
            foreach(HtmlElement e in elems)
            {       
                e.StartLocation = new OriginalLocation(e.StartLocation);
                e.FinalLocation = new OriginalLocation(e.FinalLocation); 
            }
        }

		/// <summary>
		/// Fixes one contiguous crossing by swapping the two closing tags, so b, i, x, /b, /i
		/// becomes b, i, x, /i, /b. It then recollapses and recurses until nothing matches, and
		/// returns true whenever a fix was made.
		/// </summary>
		private bool CorrectContiguousOpeningAndClosingShuffledTagsIter(ICompiledMatcher compiledMatcher, ElementSequence referent) 
		{
            HtmlElement aux;
            bool hasChanged = false;
                
			result = compiledMatcher.Match(referent);
			
			if(result.Matched) 
			{
				HtmlElement outerOpenTag = result.Bindings[1][0];
				HtmlElement innerOpenTag = result.Bindings[2][0];
                                
                // Both indices are computed before the swap; swapping two slots leaves every other
                // index unchanged.
                int outerCloseIndex = GetSequencePos(4, 0);
                int innerCloseIndex = GetSequencePos(5, 0);
		
				aux = referent[outerCloseIndex];
				referent[outerCloseIndex] = referent[innerCloseIndex];
				referent[innerCloseIndex] = aux;

                // After the swap, these are the two closing tags in their new slots.
                UpdateLocations(outerOpenTag, innerOpenTag, referent[outerCloseIndex], referent[innerCloseIndex]);
                
                hasChanged = true;
                
                // se aplican correcciones de bloques en otra pasada para corregir el tema de barras cuando los tags con barra se colapsan 
                // en un bloque y hay repeticiones de la cadena que matchea donde solamente se puede aplicar uno una correccion,
                // de esta forma se itera hasta que se puedan aplicar todos los cambios.
                CollapseCorrectBlocks(referent);
                // The recursion repeats the fix until no crossing is left, so the caller's next
                // loop test finds nothing and the loop ends.
                CorrectContiguousOpeningAndClosingShuffledTagsIter(compiledMatcher, referent);
			}
			
			return hasChanged;
		}
	
		private void CorrectContiguousOpeningAndClosingShuffledTags(ElementSequence referent) 
		{
            // Each loop test builds and compiles the pattern afresh.
            while (CorrectContiguousOpeningAndClosingShuffledTagsIter(PatternBuilder.ContiguousOpeningAndClosingShuffledTags(), referent))
            {
            }        
		}

        #endregion
        
        #region Correct non contiguous opening and closing shuffled tags

        /// <summary>
        /// Returns false even after a fix, so the caller's loop makes a single outer call. The
        /// repeated fixes come from the recursive call, and each fix is followed by a fresh
        /// collapse.
        /// </summary>
        private bool CorrectNonContiguousOpeningAndClosingShuffledTagsIter(ICompiledMatcher compiledMatcher, ElementSequence referent) 
		{
            bool hasChanged = false;
            
			result = compiledMatcher.Match(referent);			
			
            if(result.Matched) 
			{   		
                // The opening tags are at positions 1 and 3 and the closing tags at 5 and 7 of the
                // non-contiguous pattern.
                FixTagsForNonContiguousOpeningAndClosingShuffledTags(referent, 1, 3, 5, 7);

                CollapseCorrectBlocks(referent);
                
                CorrectNonContiguousOpeningAndClosingShuffledTagsIter(compiledMatcher, referent);
			}
			
			return hasChanged;
		}

        /// <summary>
        /// HtmlTag, BodyTag and UlTag compare the namespace and the name case-insensitively against
        /// one fixed namespace and the given tag name.
        /// </summary>
        private bool HtmlTag(HtmlElement tag)
        {
            return tag.NameSpace.ToLower() == "urn:xhtml.ais" && tag.Name.ToLower() == "html";
        }

        private bool BodyTag(HtmlElement tag)
        {
            return tag.NameSpace.ToLower() == "urn:xhtml.ais" && tag.Name.ToLower() == "body";
        }

        private bool UlTag(HtmlElement tag)
        {
            return tag.NameSpace.ToLower() == "urn:xhtml.ais" && tag.Name.ToLower() == "ul";
        }

		/// <summary>
		/// Resolves one crossing from the latest result, with the outer opening tag at A, the inner
		/// opening tag at B, the outer closing tag at C and the inner closing tag at D, where A
		/// &lt; B &lt; C &lt; D. All four indices are taken from the bindings before any edit.
		/// </summary>
		private void FixTagsForNonContiguousOpeningAndClosingShuffledTags(ElementSequence referent, int outerTagOpenPatternPos, int innerTagOpenPatternPos, int outerTagClosePatternPos, int innerTagClosePatternPos)
        {                    
            HtmlElement outerOpenTag = result.Bindings[outerTagOpenPatternPos][0];
            HtmlElement innerOpenTag = result.Bindings[innerTagOpenPatternPos][0];
            HtmlElement outerCloseTag = result.Bindings[outerTagClosePatternPos][0];
            HtmlElement innerCloseTag = result.Bindings[innerTagClosePatternPos][0];

            int outerTagOpenTagBindingPos = GetSequencePos(outerTagOpenPatternPos, 0);
            int innerTagOpenTagBindingPos = GetSequencePos(innerTagOpenPatternPos, 0);
            int outerTagCloseTagBindingPos = GetSequencePos(outerTagClosePatternPos, 0);
            int innerTagCloseTagBindingPos = GetSequencePos(innerTagClosePatternPos, 0);

            // An html or body pair is made to enclose the other pair. When it is the outer tag,
            // its closing tag moves after the inner closing tag; when it is the inner tag, its
            // opening tag moves before the outer opening tag.
            if (HtmlTag(outerOpenTag))
            {
                UpdateLocations(outerOpenTag, outerCloseTag);
                // The clone is inserted at D + 1, counted from the positions as they stood before
                // the removal.
                ParserUtilities.RemoveElement(referent, outerTagCloseTagBindingPos);
                referent.Insert(innerTagCloseTagBindingPos + 1, outerCloseTag.Clone());
            }
            else if (HtmlTag(innerOpenTag))
            {
                UpdateLocations(innerOpenTag, innerCloseTag);
                ParserUtilities.RemoveElement(referent, innerTagOpenTagBindingPos);
                // A < B, so inserting at A is not shifted by the removal at B, and the clone lands
                // before the outer opening tag.
                referent.Insert(outerTagOpenTagBindingPos, innerOpenTag.Clone());
            }
            else if (BodyTag(outerOpenTag)) 
            {
                UpdateLocations(outerOpenTag, outerCloseTag);
                ParserUtilities.RemoveElement(referent, outerTagCloseTagBindingPos);
                referent.Insert(innerTagCloseTagBindingPos + 1, outerCloseTag.Clone());
            }
            else if (BodyTag(innerOpenTag))
            {
                UpdateLocations(innerOpenTag, innerCloseTag);
                ParserUtilities.RemoveElement(referent, innerTagOpenTagBindingPos);
                referent.Insert(outerTagOpenTagBindingPos, innerOpenTag.Clone());
            }
            else if (PatternBuilder.IsContextCreatingTag(outerOpenTag.Name))
            {
                // A context-creating outer tag keeps its pair, and the inner closing tag moves
                // just before the outer one: table, b, x, /table, y, /b becomes table, b, x, /b,
                // /table, y. Since C < D, the removal at D does not shift slot C.
                UpdateLocations(innerOpenTag, innerCloseTag);
                ParserUtilities.RemoveElement(referent, innerTagCloseTagBindingPos);
                referent.Insert(outerTagCloseTagBindingPos, innerCloseTag);
            }
            // se verifica que no se haya detectado un caso de repeticion de tag interno en contexto externo,
            // caso <p><strong><p></strong> que no es de superposicion, sin la siguiente condicion el elemento seria mandado a borrar
            // a continuacion y no emitido.
            else if (!PatternBuilder.IsContextCreatingTagExceptionWhenInternal(innerOpenTag.Name) && PatternBuilder.IsContextCreatingTag(innerOpenTag.Name) &&
                     !(UlTag(innerOpenTag) && !PatternBuilder.IsInlineTagNotPropagatedToUl(outerOpenTag.Name.ToLower()) && 
                                           Globals.TAG_CONTAINMENT_INFO.IsInlineTag(outerOpenTag.Name.ToLower())))
            {
                // Only the outer closing tag is dropped when the inner tag creates a context and
                // is not td. An inner ul escapes this when the outer tag is reported inline and is
                // absent from IsInlineTagNotPropagatedToUl's list. With outer a and inner ul the
                // escape fails because a is listed, so the closing a is dropped.
                ParserUtilities.RemoveElement(referent, outerTagCloseTagBindingPos);
            }            
            else 
            {
                // General case: all four tags are marked before the elements between them are
                // tested.
                UpdateLocations(outerOpenTag, innerOpenTag, outerCloseTag, innerCloseTag);

                // Binding B + 1 holds the elements between the inner opening tag and the outer
                // closing tag. If it is empty, holds only removed tags, or holds only closing and
                // removed tags, the inner opening tag moves after the outer closing tag, so b, x,
                // i, /b, y, /i becomes b, x, /b, i, y, /i.
                if (ContainsOnlyRemovedTags(result.Bindings[innerTagOpenPatternPos + 1]) || IsClosingTagsSeq(result.Bindings[innerTagOpenPatternPos + 1]))
                {
                    // The insertion at C + 1 comes before the removal at B, so B still points at
                    // the inner opening tag.
                    referent.Insert(outerTagCloseTagBindingPos + 1, innerOpenTag.Clone());
                    ParserUtilities.RemoveElement(referent, innerTagOpenTagBindingPos);
                }
                else if (ContainsOnlyRemovedTags(result.Bindings[outerTagClosePatternPos + 1]) || IsClosingTagsSeq(result.Bindings[outerTagClosePatternPos + 1]))
                {
                    // Same test on the elements between the two closing tags; if it passes, the
                    // inner closing tag moves just before the outer one.
                    ParserUtilities.RemoveElement(referent, innerTagCloseTagBindingPos);
                    referent.Insert(outerTagCloseTagBindingPos, innerCloseTag.Clone());
                }                
                else if (Globals.TAG_CONTAINMENT_INFO.IsValidContainment(outerOpenTag.Name, innerOpenTag.Name))
				{
                    // If the outer tag may contain the inner one, the inner pair is split around
                    // the outer closing tag, so b, x, i, y, /b, z, /i becomes b, x, i, y, /i, /b,
                    // i, z, /i. The scans step over removed and marked tags on each side of C to
                    // choose the two slots.
                    int lastGeneratedOpenTagInOpeningSeq = GetLastGeneratedOpenTagInOpeningSeq(referent, outerTagCloseTagBindingPos + 1, innerTagCloseTagBindingPos);
                    int firstGeneratedCloseTagInClosingTagSeq = GetFirstGeneratedCloseTagInClosingTagSeq(referent, outerTagCloseTagBindingPos, innerTagOpenTagBindingPos);

                    // The higher slot is filled first, so the second, lower index stays valid.
                    referent.Insert(lastGeneratedOpenTagInOpeningSeq, innerOpenTag.Clone());
                    referent.Insert(firstGeneratedCloseTagInClosingTagSeq, innerCloseTag.Clone());				
				}
				else 
				{
                    // Otherwise the outer pair is split around the inner opening tag, so b, x, i,
                    // y, /b, z, /i becomes b, x, /b, i, b, y, /b, z, /i.
                    int lastGeneratedOpenTagInOpeningSeq = GetLastGeneratedOpenTagInOpeningSeq(referent, innerTagOpenTagBindingPos + 1, outerTagCloseTagBindingPos);
                    int firstGeneratedCloseTagInClosingTagSeq = GetFirstGeneratedCloseTagInClosingTagSeq(referent, innerTagOpenTagBindingPos, outerTagOpenTagBindingPos);

                    // The first slot lies after B and the second at or before B, so filling the
                    // later slot first keeps the earlier index valid.
                    referent.Insert(lastGeneratedOpenTagInOpeningSeq, outerOpenTag.Clone());
                    referent.Insert(firstGeneratedCloseTagInClosingTagSeq, outerCloseTag.Clone());				
				}
            }        
        }

        /// <summary>
        /// Same scheme as the plain non-contiguous pass, but with the repeated-outer-tag pattern;
        /// it also returns false, leaving the repetition to recursion.
        /// </summary>
        private bool CorrectNonContiguousOpeningAndClosingShuffledTagsWithOuterTagRepetitionIter(ICompiledMatcher compiledMatcher, ElementSequence referent)
        {
            bool hasChanged = false;
			
            result = compiledMatcher.Match(referent);
			
			if(result.Matched) 
			{
                // The first outer opening tag (1) is paired with the second outer closing tag (9);
                // the inner tag opens at 7 and closes at 11.
                FixTagsForNonContiguousOpeningAndClosingShuffledTags(referent, 1, 7, 9, 11);

                CollapseCorrectBlocks(referent);

                CorrectNonContiguousOpeningAndClosingShuffledTagsWithOuterTagRepetitionIter(compiledMatcher, referent);
            }
			
			return hasChanged;
        }

        private void CorrectNonContiguousOpeningAndClosingShuffledTags(ElementSequence referent)
        {
            while (CorrectNonContiguousOpeningAndClosingShuffledTagsIter(PatternBuilder.NonContiguousOpeningAndClosingShuffledTags(), referent))
			{
			}
		}

		private void CorrectNonContiguousOpeningAndClosingShuffledTagsWithOuterTagRepetition(ElementSequence referent)
		{
            while (CorrectNonContiguousOpeningAndClosingShuffledTagsWithOuterTagRepetitionIter(PatternBuilder.NonContiguousOpeningAndClosingShuffledTagsWithOuterTagRepetition(), referent))
			{
			}
		}
        
        #endregion
        
        #region [Visitors]

        /// <summary>
        /// Removed elements are TagBlocks named Globals.SPACES_TAG, and the name test is
        /// case-sensitive.
        /// </summary>
        private bool IsRemovedTag(HtmlElement e)
        {
            return e is TagBlock && e.Name == ParserCommon.Globals.SPACES_TAG;
        }

        /// <summary>
        /// Tests the elements strictly between posStart and posEnd, clamped at the end of the list.
        /// For example, posStart 2, posEnd 6 and 5 elements give indices 3 and 4. When nothing lies
        /// between, the result is true.
        /// </summary>
        private bool IsClosingTagsSeq(ElementSequence elems, int posStart, int posEnd)
        {
            List<HtmlElement> elemsSubSeq = new List<HtmlElement>();

            if ((posStart + 1) <= (posEnd - 1))
            {
                int len = (posEnd - posStart - 1);
                len = ((posStart + 1 + len) > elems.Count ? elems.Count - posStart - 1 : len);
                elemsSubSeq.AddRange(elems.GetRange(posStart + 1, len));
            }

            return IsClosingTagsSeq(elemsSubSeq);
        }

        private bool IsClosingTagsSeq(IList<HtmlElement> elems)
        {
            foreach (HtmlElement e in elems)
            {
                // True only if every element is a removed tag or an EndTag, so an empty list gives
                // true.
                if (!IsRemovedTag(e) && !(e is EndTag))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// True for an empty list; otherwise every element must be a removed tag, and there is no
        /// early exit.
        /// </summary>
        private bool ContainsOnlyRemovedTags(IList<HtmlElement> elems)
        {
            bool containsOnlyRemovedTags = true;

            if (elems.Count > 0)
            {
                foreach (HtmlElement e in elems)
                {
                    containsOnlyRemovedTags &= IsRemovedTag(e);
                }
            }

            return containsOnlyRemovedTags;
        }

        /// <summary>
        /// Turns a pattern position into a sequence index by summing the element counts bound to
        /// earlier positions, because the bindings cover the sequence in order from index 0. With
        /// counts 2, 1 and 3 for positions 0 to 2, position 3 starts at index 6.
        /// </summary>
        private int GetSequencePos(int row, int col)
        {
            int pos = 0;

            for (int i = 0; i < row; i++)
            {
                pos += result.Bindings[i].Count;
            }

            pos += col;

            return pos;
        }

        /// <summary>
        /// Scans forward from posStart over removed tags and opening tags with marked locations. It
        /// returns the first other index, or posEnd if all are skipped; when posStart is at or past
        /// posEnd, it returns posStart.
        /// </summary>
        private int GetLastGeneratedOpenTagInOpeningSeq(ElementSequence elems, int posStart, int posEnd)
        {
            int auxPos = posStart;

            while (auxPos < posEnd)
            {                
                HtmlElement elemAux = elems[auxPos];

                if (IsRemovedTag(elemAux) || ((elemAux is Tag) && IsOriginalDecorationTag(elemAux)))
                {
                    auxPos++;
                }
                else
                {
                    return auxPos;
                }
            }

            return auxPos;
        }

        /// <summary>
        /// Scans backward from posStart - 1 down to just above posEnd over removed tags and closing
        /// tags with marked locations. It returns the slot just after the first other element, or
        /// posEnd + 1 if all are skipped.
        /// </summary>
        private int GetFirstGeneratedCloseTagInClosingTagSeq(ElementSequence elems, int posStart, int posEnd)
        {
            int auxPos = posStart - 1;
                        
            while (auxPos > posEnd)
            {
                HtmlElement elemAux = elems[auxPos];

                if (IsRemovedTag(elemAux) || ((elemAux is EndTag) && IsOriginalDecorationTag(elemAux)))
                {
                    auxPos--;
                }
                else
                {
                    return auxPos + 1;
                }
            }
            
            return auxPos + 1;
        }

        /// <summary>
        /// An element counts as marked only when both of its locations report the decoration name
        /// OriginalPositionDecoration.
        /// </summary>
        private bool IsOriginalDecorationTag(HtmlElement e)
        {
            return e.StartLocation.DecorationName.Equals("OriginalPositionDecoration")
                && e.FinalLocation.DecorationName.Equals("OriginalPositionDecoration");
        }

        #endregion
    }
}
