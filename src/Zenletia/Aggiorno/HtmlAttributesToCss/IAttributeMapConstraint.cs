/*
 * Value check that needs Tag and Attribute set before IsCompliant is called, and supplies a
 * message key and arguments for failures.
 */
namespace Zenletia.Aggiorno.HtmlAttributesToCss
{
    public interface IAttributeMapConstraint
    {
        string Tag { get; set; }
        string Attribute { get; set; }
        bool IsCompliant(string attrValue);
        string MessageKeyOnFailure { get; }
        string[] MessageFormatParams { get; }
    }
}
