/*
 * Fills the MyUtils registry with one reader per element of the urn:ais.css namespace, pairing
 * each namespace and local name with the static ReadFrom of the CSS node type that builds it. The
 * element names are lowercase and snake_case, such as pseudo_page or simple_selector_content,
 * while the node types are PascalCase, so each key must match the XML spelling rather than the
 * class name.
 */
namespace Zenletia.Aggiorno.CSS
{
    public static class ReadCodeReg
    {
        /// <summary>
        /// Every reader is a static ReadFrom wrapped in a ReadFromDelegate; adding a CSS node type
        /// means adding a line here with its exact element name and the shared namespace.
        /// </summary>
        public static void RegisterElements()
        {

            MyUtils.Register("urn:ais.css","css", new MyUtils.ReadFromDelegate(Css.ReadFrom));
            MyUtils.Register("urn:ais.css","import", new MyUtils.ReadFromDelegate(Import.ReadFrom));
            MyUtils.Register("urn:ais.css","media", new MyUtils.ReadFromDelegate(Media.ReadFrom));
            MyUtils.Register("urn:ais.css","medium", new MyUtils.ReadFromDelegate(Medium.ReadFrom));
            MyUtils.Register("urn:ais.css","page", new MyUtils.ReadFromDelegate(Page.ReadFrom));
            MyUtils.Register("urn:ais.css","pseudo_page", new MyUtils.ReadFromDelegate(PseudoPage.ReadFrom));
            MyUtils.Register("urn:ais.css","property", new MyUtils.ReadFromDelegate(Property.ReadFrom));
            MyUtils.Register("urn:ais.css","ruleset", new MyUtils.ReadFromDelegate(Ruleset.ReadFrom));
            MyUtils.Register("urn:ais.css","selector", new MyUtils.ReadFromDelegate(Selector.ReadFrom));
            MyUtils.Register("urn:ais.css","simple_selector", new MyUtils.ReadFromDelegate(SimpleSelector.ReadFrom));
            MyUtils.Register("urn:ais.css","simple_selector_content", new MyUtils.ReadFromDelegate(SimpleSelectorContent.ReadFrom));
            // Keys such as class and function are plain words in the XML and map to the Class and
            // Function node types.
            MyUtils.Register("urn:ais.css","class", new MyUtils.ReadFromDelegate(Class.ReadFrom));
            MyUtils.Register("urn:ais.css","attrib_extended", new MyUtils.ReadFromDelegate(AttribExtended.ReadFrom));
            MyUtils.Register("urn:ais.css","attrib", new MyUtils.ReadFromDelegate(Attrib.ReadFrom));
            MyUtils.Register("urn:ais.css","pseudo_name", new MyUtils.ReadFromDelegate(PseudoName.ReadFrom));
            MyUtils.Register("urn:ais.css","pseudo_function", new MyUtils.ReadFromDelegate(PseudoFunction.ReadFrom));
            MyUtils.Register("urn:ais.css","pseudo", new MyUtils.ReadFromDelegate(Pseudo.ReadFrom));
            MyUtils.Register("urn:ais.css","declaration", new MyUtils.ReadFromDelegate(Declaration.ReadFrom));
            MyUtils.Register("urn:ais.css","prio", new MyUtils.ReadFromDelegate(Prio.ReadFrom));
            MyUtils.Register("urn:ais.css","expr", new MyUtils.ReadFromDelegate(Expr.ReadFrom));
            MyUtils.Register("urn:ais.css","term_numeric_type", new MyUtils.ReadFromDelegate(TermNumericType.ReadFrom));
            MyUtils.Register("urn:ais.css","term_string_type", new MyUtils.ReadFromDelegate(TermStringType.ReadFrom));
            MyUtils.Register("urn:ais.css","term", new MyUtils.ReadFromDelegate(Term.ReadFrom));
            MyUtils.Register("urn:ais.css","function", new MyUtils.ReadFromDelegate(Function.ReadFrom));
            MyUtils.Register("urn:ais.css","hexcolor", new MyUtils.ReadFromDelegate(Hexcolor.ReadFrom));
            
        }
    }
}
