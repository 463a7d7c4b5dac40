namespace Zenletia.Aggiorno.SharedCommon.DesignPatterns
{
	/// <summary>
	/// Define la interfaz que deben implementar los observadores.
	/// </summary>
	public interface IObserver<T>
	{
		/// <summary>
		/// Notifica un cambian en el observado.
		/// </summary>
		/// <param name="info">Objeto con la informacion relacionada al cambio en el observado.</param>
		void Notify(T info);

        /// <summary>
        /// Reinicia el estado del observador
        /// </summary>
        void Reset();
	}
}
