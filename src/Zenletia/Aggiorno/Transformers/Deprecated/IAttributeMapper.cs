/*
 * A contract for translating a named attribute and its value into a new name and value pair, and
 * for listing the attribute names it handles.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.Transformers.Deprecated
{
    public interface IAttributeMapper
    {
        bool HasMap(string name, string value);
        bool ValidValue(string name, string value);
        Pair<string,string> Map(string name, string value);
        IList<string> SourceAttributeNames { get; }
    }
}
