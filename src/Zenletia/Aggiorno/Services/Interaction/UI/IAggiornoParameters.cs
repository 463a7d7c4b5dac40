/*
 * Exposes parameters as a string-to-string dictionary.
 */
using System;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.Services.Interaction.UI
{
    public interface IAggiornoParameters
    {
        IDictionary<String, String> Parameters { get; }
    }
}
