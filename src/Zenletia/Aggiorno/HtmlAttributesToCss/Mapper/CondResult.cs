/*
 * Read-only holder pairing a condition's outcome with the warnings gathered while evaluating it.
 * The warnings map message keys to format parameters, and the dictionary reference is stored
 * exactly as passed.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper
{
    using System.Collections.Generic;

    class CondResult
    {
        public CondResult(bool succeeded, IDictionary<string, string[]> warnings)
        {
            this.succeeded = succeeded;
            this.warnings = warnings;
        }

        public IDictionary<string, string[]> Warnings
        {
            get { return warnings; }
        }

        public bool Succeeded
        {
            get { return succeeded; }
        }

        private readonly bool succeeded;
        private readonly IDictionary<string, string[]> warnings;
    }
}
