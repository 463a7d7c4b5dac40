/*
 * Symbol kinds; the upper-case members are aliases sharing the values of ElementId and ClassId.
 */
using System;

namespace Zenletia.Aggiorno.Core.Common.SiteContextInterfaces.Context
{
    [Serializable()]
    public enum SymbolCategory 
    {
        ElementId,
        ClassId,
        GENERIC,
        ELEMENT_IDENTIFIER = ElementId,
        CLASS_IDENTIFIER = ClassId,
        CSS_CLASS = ClassId
    }
}
