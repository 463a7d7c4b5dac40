/*
 * Empty abstract base class with only a protected constructor.
 */
namespace Zenletia.Aggiorno.Core.Common.AdaptersCommon
{
	public abstract class BaseXmlDomTransformation
	{
		protected BaseXmlDomTransformation()
		{
		}
	}
}
