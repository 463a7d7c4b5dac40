/*
 * Four settable coordinates that bound a span of text; IChange uses one for input and one for
 * output, and ISelection holds one as TheRange.
 */
using System.Xml.Serialization;

namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    /// <summary>
    ///  range class interface
    /// </summary>
    public interface IRangeType
    {
        int StartLine
        {
            get;
            set;
        }

        int StartColumn
        {
            get;
            set;
        }

        int EndLine
        {
            get;
            set;
        }

        int EndColumn
        {
            get;
            set;
        }
    }
}
