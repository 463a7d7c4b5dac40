/*
 * Returns the code formatted, with the file extension given as a second input.
 */
using System;

namespace Zenletia.Aggiorno.Services.Interaction
{
    public interface ITextFormatService
    {
        String FormatCode(String code, string extension);
    }
}
