namespace ParserCommon
{
	public struct Location_Null_Values
	{
		/// <summary>
		/// A single shared instance with all fields at -1, so its setters change it for every user.
		/// </summary>
		public static readonly ILocation DEFAULT_NULL = new Location();
	}
}
