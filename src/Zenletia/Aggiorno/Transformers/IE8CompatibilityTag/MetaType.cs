/*
 * Lists the choices the compatibility adapter acts on: five modes written into the X-UA-Compatible
 * tag, plus Remove_Tag, which deletes the tag; Description supplies each display label.
 */
using System.ComponentModel;

namespace Zenletia.Aggiorno.Transformers.IE8CompatibilityTag
{
    /// <summary>
    /// Based on http://msdn.microsoft.com/en-us/library/cc288325(v=VS.85).aspx#bkmk_DOCTYPEsupport
    /// </summary>
    public enum MetaType
    {
        [Description("IE-5")]
        IE_5,
        [Description("IE-7")]
        IE_7,
        [Description("IE-EmulateIE7")]
        IE_EmulateIE7,
        [Description("IE-EmulateIE8")]
        IE_8,
        [Description("IE-Edge")]
        IE_Edge,
        [Description("Remove tag")]
        Remove_Tag
    }
}
