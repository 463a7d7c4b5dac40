/*
 * Records which variable names a pattern has already bound while it is compiled, so that a second
 * binding of a name is refused.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Matchers;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.Compiler
{
    public class CompilerContext
    {
        /// <summary>
        /// Only the presence of a key matters. The default string comparer is used, so "Foo" and
        /// "foo" count as different variables.
        /// </summary>
        private Dictionary<string, bool> bindedVariables;
        public CompilerContext()
        {
            bindedVariables = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Each variable may be bound only once per pattern; a repeated name throws
        /// InvalidPatternException.
        /// </summary>
        public void TryToAddBindedValue(string name)
        {
            // A null name makes ContainsKey throw ArgumentNullException, not
            // InvalidPatternException.
            if (!bindedVariables.ContainsKey(name))
            {
                bindedVariables.Add(name, true);                
            }
            else
                throw new InvalidPatternException(string.Format("The variable {0} is duplicated.",name));
        }

    }
}
