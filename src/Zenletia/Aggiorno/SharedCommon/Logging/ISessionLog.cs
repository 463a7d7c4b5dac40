using System;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.SharedCommon.Logging
{
    /// <summary>
    /// Log entries kept for one session.
    /// </summary>
    public interface ISessionLog
    {
        /// <summary>
        /// Obtiene la lista de Log guardados.
        /// </summary>
        IEnumerable<ILogEntry> Entries { get; }

        /// <summary>
        /// Obtiene una nueva Lista con los Log cuyos mensajes cumplan el filtro.
        /// </summary>
        /// <param name="filter">Filter a aplicar.</param>
        /// <returns>Una nueva lista con los resultados filtrados.</returns>
        IEnumerable<ILogEntry> Filter(Predicate<ILogEntry> filter);

	    /// <summary>
	    /// Clears the stored entries so a new session starts empty.
	    /// </summary>
	    void Reset();

    }
}
