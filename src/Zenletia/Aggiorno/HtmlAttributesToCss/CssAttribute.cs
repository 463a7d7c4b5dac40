/*
 * Immutable name and value pair for one CSS declaration, with an internal priority that defaults
 * to zero and travels with it.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss
{
    public class CssAttribute
    {
        private readonly string name;
        private readonly string value;
        private readonly int priority;

        internal int Priority
        {
            get { return priority; }
        }

        public CssAttribute(string name, string value,int priority)
        {
            this.name = name;
            this.priority = priority;
            this.value = value;
        }

        public CssAttribute(string name, string value)
            : this(name, value,0)
        {
        }

        public string Name
        {
            get { return name; }

        }

        public string Value
        {
            get { return value; }

        }

        public override string ToString()
        {
            // Renders a declaration body with no trailing semicolon: name "color" and value "red"
            // give "color: red".
            return string.Format("{0}: {1}", Name, Value);
        }
    }
}
