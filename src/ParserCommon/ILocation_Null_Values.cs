namespace ParserCommon
{
	public struct ILocation_Null_Values
	{
		/// <summary>
		/// Marks an unset position field, matching the -1 used by Location.
		/// </summary>
		public const int DEFAULT_NULL = -1;
	}
}
