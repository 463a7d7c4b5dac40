namespace Zenletia.Aggiorno.Core.Common.Utils
{
	/// <summary>
	/// Delegado para transformar un valor en otro
	/// </summary>
	/// <typeparam name="T">Tipo de dato resultante</typeparam>
	/// <typeparam name="K">Tipo de dato de entrada</typeparam>
	/// <param name="i">Valor a transformar</param>
	/// <returns>Valor retornado</returns>
	public delegate T MapDelegate<T, K>(K i);
}
