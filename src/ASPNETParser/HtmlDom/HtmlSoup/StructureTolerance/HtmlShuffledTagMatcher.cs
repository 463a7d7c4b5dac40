using ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance.Scopes;
using ASPNETParser.HtmlDom.HtmlStructure;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;
using ParserCommon;
using System;
using System.Collections.Generic;

namespace ASPNETParser.HtmlDom.HtmlSoup.StructureTolerance
{
    /// <summary>
    /// Clase que implementa los métodos de un Visitor de estructura.
    /// 
    /// Los métodos determinan la forma en que se recorre el Documento
    /// para chequear tolerancia de estructura en base al solapamiento
    /// de etiquetas.
    /// </summary>
    public class HtmlShuffledTagMatcher : HtmlCollector, IStructureToleranceChecker
    {
        /// <summary>
        /// Each pair is an opening tag and the end tag that closed out of order;
        /// FilterFalseShuffled reads paths by this list's index.
        /// </summary>
        List<KeyValuePair<HtmlElement, HtmlElement>> collectedShuffled = new List<KeyValuePair<HtmlElement, HtmlElement>>();

        /// <summary>
        /// Parallel to collectedShuffled: entry i holds the ancestor paths of both elements of pair
        /// i, so the two lists must stay the same length and order.
        /// </summary>
        private List<KeyValuePair<List<HtmlElement>, List<HtmlElement>>> collectedShuffledPaths = new List<KeyValuePair<List<HtmlElement>, List<HtmlElement>>>();

        public HtmlShuffledTagMatcher()
        {

        }

        public bool HasShuffledTags
        {
            get { return collectedShuffled.Count != 0; }
        }

        public List<KeyValuePair<HtmlElement, HtmlElement>> CollectedShuffled
        {
            get { return collectedShuffled; }
            set { collectedShuffled = value; }
        }

        public List<KeyValuePair<List<HtmlElement>, List<HtmlElement>>> CollectedShuffledPaths
        {
            get { return collectedShuffledPaths; }
            set { collectedShuffledPaths = value; }
        }

        private ScopeCollector scopedShuffled;

        public ScopeCollector ScopedShuffled
        {
            get { return scopedShuffled; }
            set { scopedShuffled = value; }
        }

        /// <summary>
        /// Precedence between pushed elements is not checked here; only overlap is collected.
        /// </summary>
        public override void CheckPushedElementsPrecedence(TagBlock block){}

        public override bool CheckPrecedence(string first, string second)
        {
            //Como no realizamos chequeo de tolerancia, ignoramos la verificación de precedencia entre etiquetas.
            return true; 
        }

        public override void Visit(TagBlock bl)
        {
            this.Visit(bl.Body, bl, (seq, parent) => { });
        }

        //Añade un elemento a la pila y guarda la posicion de inserción
        public override void PushTag(HtmlElement t)
        {
            TagStackEntry newTag = new TagStackEntry();
            newTag.TagName = t.OriginalTagName; // NO tolerancia a mayusculas
            // A negative index marks insertion order only; CollectStack removes by the stack index
            // it is given.
            newTag.Index = -1; // Index = Insertion Order
            newTag.Element = t;
            tagStack.Add(newTag);
        }

        public override void Visit(TagBlockArtificiallyClosed t)
        {
            PushTag(t);
            this.Visit((TagBlock)t);
        }

        public override void Visit(TagBlockArtificiallyOpened t)
        {
            PopEndTag(t);
            this.Visit((TagBlock)t);
        }

        //Llamada por PopEndTag cuando se encuentran solapamientos
        //Guarda el par de elementos solapados.
        public override void CollectStack(int stackIndex, HtmlElement ClosingTag, TagStackEntry ts)
        {
            // The stacked element's opening tag is paired with the closing element's end tag, then
            // that entry leaves the stack.
            CollectedShuffled.Add(new KeyValuePair<HtmlElement, HtmlElement>(ts.Element.GetTag, ClosingTag.GetEndTag ));
            tagStack.RemoveAt(stackIndex);
        }

        public override void Start()
        {
            // Limpia la pila de Tags
            tagStack.Clear();
            // Both lists are cleared together so their indices stay aligned across documents.
            collectedShuffled.Clear();
            collectedShuffledPaths.Clear();
        }

        private static readonly FindParentVisitor Finder = new FindParentVisitor();

        // TAGS APERTURA-CIERRE: TODOS MENOS LOS ARTIFICIALES
        //
        //tagStack: ClosingStack
        protected void CollectShuffledTags(HtmlDocument doc)
        {
            // Order matters: parents must be known before paths are computed, and paths must exist
            // before filtering reads them by index.
            Visit(doc);               // CLosingStack <= Pila Opening, Pila Closing   
            Finder.Visit(doc);        // Path: Padres
            this.BuildPaths();        // Crea paths para el Scope (util)
            FilterFalseShuffled();    // Filtros los False Positivos
            CollectShuffledContainers();
            // Rebuilt because filtering and container collection replaced the pair list.
            // BuildPaths clears the path list first, so after this call both lists have the same
            // length.
            this.BuildPaths();        // Actualiza Paths del Scope (util)

            //Construir los Scopes a partir de la info de las Pilas y los Paths
            ScopedShuffled = new ScopeCollector(this.CollectedShuffled, this.CollectedShuffledPaths);
            ScopedShuffled.CreateScopes();
        }

        /// <summary>
        /// A pair element is discarded when it has no children or when any ancestor on its path is
        /// a complex ASP.NET tag.
        /// </summary>
        private bool IsValidShuffled(HtmlElement element)
        {
            if (element.Childless()) return false;

            var path = Finder.ComputePath(element);
            int complexAspAncestorIndex = path.FindIndex((current) => IsComplexStructureASPTag(current));
            return complexAspAncestorIndex == -1;
        }

        private bool IsComplexStructureASPTag(HtmlElement element)
        {
            // Case-sensitive prefix check on Name, but the simple-block lookup uses the lowercased
            // original tag name.
            return element.Name.StartsWith("aspNet") &&
                !Globals.TAG_CONTAINMENT_INFO.IsSimpleBlockASPTag(element.OriginalTagName.ToLower());
        }

        //Descarta los falsos Positivos
        private void FilterFalseShuffled()
        {
            var filteredList = new List<KeyValuePair<HtmlElement, HtmlElement>>(collectedShuffled.Count);

            foreach (var pair in collectedShuffled)
            {
                // IndexOf returns the first equal pair, so duplicate pairs all read the first
                // pair's paths.
                var path = collectedShuffledPaths[collectedShuffled.IndexOf(pair)];
                // Both elements must be valid and the subclass must not classify the pair as a
                // block.
                if (IsValidShuffled(pair.Key) && !IsShuffledBlock(path, pair) &&
                    IsValidShuffled(pair.Value))
                {
                    filteredList.Add(pair);
                }
            }

            CollectedShuffled = filteredList;
        }

        //!!! ES LA UNICA PARTE QUE DIFERE EN LAS SUBCLASES !!!!//
        //Determina si los pares de Pilas (Closing) representan un True Positivo
        public virtual bool IsShuffledBlock(KeyValuePair<List<HtmlElement>, List<HtmlElement>> shuffleScopes, KeyValuePair<HtmlElement, HtmlElement> shuffled)
        { return false; }


        private static void AddNotRepited(KeyValuePair<HtmlElement, HtmlElement> NewPair,
                                          List<KeyValuePair<HtmlElement, HtmlElement>> list)
        {
            // Pairs on the document node are skipped, so the whole page is never reported as a
            // container.
            if (NewPair.Key.Name == HtmlDocument.NAME)  return;
            if (NewPair.Value.Name == HtmlDocument.NAME) return;

            foreach (KeyValuePair<HtmlElement, HtmlElement> element in list)
            {
                // Duplicates are detected by reference equality of both elements.
                if (element.Key == NewPair.Key && element.Value == NewPair.Value)
                {
                    return;
                }
            }

            list.Add(NewPair);
        }

        /*
         * Para cada par de elementos solapados,
         * añadimos los pares de sus padres y el propio par,
         * sin repetidos.
         */
        private void CollectShuffledContainers()
        {
            //Si un TAG <!IS_STYLE=true> tiene tag de cierre WEIRD, 
            //lo agregamos a la lista de solapados
            CollectWronglyClosedTags();

            //Agrego Los Padres de llos solapados
            //Hay un false positivo que seria la página entera: hay que evitarla.
            var colDefParents = new List<KeyValuePair<HtmlElement, HtmlElement>>(collectedShuffled.Count);

            // Order kept per pair: the two parents first, then the pair itself.
            foreach (var pair in collectedShuffled)
            {
                AddNotRepited(new KeyValuePair<HtmlElement, HtmlElement>
                    (pair.Key.Parent.GetTag, pair.Key.Parent.GetEndTag), colDefParents);

                AddNotRepited(new KeyValuePair<HtmlElement, HtmlElement>
                    (pair.Value.Parent.GetTag, pair.Value.Parent.GetEndTag), colDefParents);

                AddNotRepited(pair, colDefParents);
            }

            CollectedShuffled = colDefParents;
        }

        //TOLERANCIA A TAGS MAL CERRADOS Ej <!IS_STYLE=true></G WEIRD>
        private void CollectWronglyClosedTags()
        {
            //Buscamos los Style=true
            //invocando a CollectWronglyClosedTag
            foreach (var unclosed in tagStack)
            {
                // Only style tags still left on the stack after the visit are considered wrongly
                // closed.
                if (unclosed.Element.StyleTag)
                    CollectWronglyClosedTag(unclosed);
            }
        }

        private void CollectWronglyClosedTag(TagStackEntry unclosed)
        {
            // Computar el path de unclosed.Element
            var path = Finder.ComputePath(unclosed.Element);
            // The path is walked from its last entry down to index 0; the element itself is
            // skipped.
            var count = path.Count -1;
            //Empiezo desde la raiz
            for (int index = count; index >= 0 ; index--)
            {
                var element = path[index];
                if (element == unclosed.Element)
                    continue;//Tenemos que continuar recorriendo el camino, me salteo este primero
                
                // A scope-creating ancestor stops the search, so no error is attributed beyond it.
                if (element.CreatesScope())//no hay nadie antes en camino que sea el responsable de un error
                    return;
                
                // Names are compared case-insensitively, and the end tag must be real and not
                // already used by another pair.
                if (element.Name.ToLower().Equals(unclosed.Element.Name.ToLower()) && 
                    !element.GetEndTag.IsArtificial &&
                    !IsAlreadyRegistered(element.GetEndTag) &&
                    IsValidShuffled(element))
                {
                    AddNotRepited(new KeyValuePair<HtmlElement, HtmlElement>
                            (unclosed.Element.GetTag, element.GetEndTag),
                            collectedShuffled);
                    // Only the nearest matching ancestor is paired.
                    return;
                }
            }
        }

        private bool IsAlreadyRegistered(EndTag tag)
        {
            foreach (KeyValuePair<HtmlElement, HtmlElement> pair in collectedShuffled)
            {
                if (pair.Value == tag)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Recomputes one path pair per collected pair and stores it in a cleared CollectedShuffledPaths;
        /// the pair list is rebuilt with the same order.
        /// </summary>
        private void BuildPaths()
        {
            //Construimos lista los paths de los ancestros de donde estaban etiquetados -< ek solapamiento
            //lo necesitamos para crear los scopes asociados a cada par de elementos solapados
            List<KeyValuePair<HtmlElement, HtmlElement>> sanaList = new List<KeyValuePair<HtmlElement, HtmlElement>>(collectedShuffled.Count);
            CollectedShuffledPaths.Clear();

            foreach(KeyValuePair<HtmlElement, HtmlElement> pair in collectedShuffled)
            {
                List<HtmlElement> pathToFirst = Finder.ComputePath(pair.Key);
                List<HtmlElement> pathToSecond = Finder.ComputePath(pair.Value);
                KeyValuePair<List<HtmlElement>, List<HtmlElement>> paths = new KeyValuePair<List<HtmlElement>, List<HtmlElement>>(pathToFirst, pathToSecond);

                CollectedShuffledPaths.Add(paths);
                sanaList.Add(pair);
            }

            CollectedShuffled = sanaList;
        }


        public virtual void CheckStructureTolerance(HtmlDocument doc, Action<List<Scope>> createException)
        {
            CollectShuffledTags(doc);

            // When no pair remains the callback is never invoked.
            if (CollectedShuffled.Count == 0)
                return;

            // Lanzamos la excepcion con los padres de las etiquetas solapadas.
            createException(ScopedShuffled.Scoped);
        }

        //funcion usada para generar una respuesta con los puntos de los errores de shuffled
        //para cuando usamos el WEBTOOL
        public System.Xml.XmlDocument ReportShuffledTags(HtmlDocument doc)
        {
            // Tag Matching para tags mal cerrados
            CollectShuffledTags(doc);
            // Unlike CheckStructureTolerance, this builds the XML even when no pairs were found.
            return ScopeCollector.CreateXmlFromScopes(ScopedShuffled.Scoped);
        }

        public override void Visit(HtmlDocument d)
        {
            Visit(d, (seq, parent) => { });
        }
    }
}
