/*
 * Adapts an attribute-map constraint to a condition. It sets the constraint's tag and attribute,
 * checks the value, and on failure records the constraint's message key and arguments as a
 * warning.
 */
using System.Collections.Generic;

namespace Zenletia.Aggiorno.HtmlAttributesToCss.Mapper.Conditions
{
    class CustomCond : ICondition
    {
        private readonly IAttributeMapConstraint constraint;
        private readonly string attributeName;

        public CustomCond(string attributeName, IAttributeMapConstraint constraint)
        {
            this.constraint = constraint;
            this.attributeName = attributeName;
        }
        

        public bool Apply(string tagName, string attributeValue, IDictionary<string, string[]> warnings)
        {
            constraint.Tag = tagName;
            constraint.Attribute = attributeName;
            var isCompliant = constraint.IsCompliant(attributeValue);
            if (!isCompliant && !string.IsNullOrEmpty(constraint.MessageKeyOnFailure)) 
            {
                // Dictionary.Add throws if the key is already present, for example when two
                // failing constraints with the same message key run in one evaluation.
                warnings.Add(constraint.MessageKeyOnFailure, constraint.MessageFormatParams);
            }
            return isCompliant;
        }
    }
}
