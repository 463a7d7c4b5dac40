/*
 * Empty abstract generic base class with only a protected constructor.
 */
namespace Zenletia.Aggiorno.Core.Common.Adapters
{
	public abstract class BaseAggiornoSlicerAdapter<T>
	{
		protected BaseAggiornoSlicerAdapter()
		{}
	}
}
