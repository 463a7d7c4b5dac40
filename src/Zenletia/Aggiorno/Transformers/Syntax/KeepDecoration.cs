/*
 * Decoration with no members of its own.
 */
using Zenletia.Aggiorno.XHtml;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
    public class KeepDecoration : Dec
    {
    }
}
