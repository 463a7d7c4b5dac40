/*
 * Immutable pair made of a variable name and the object bound to it; the value is stored as a
 * plain object.
 */
namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
	public class Binding 
	{
		private readonly string name;
		private readonly object value;

		public Binding(string name, object value)
		{
			this.name = name;
			this.value = value;
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		public object Value
		{
			get
			{
				return value;
			}
		}	
	}
}
