using System;

namespace ParserCommon
{
	public interface IDecoration
	{
		String DecorationName
		{
			get;
		}
	}

	/// <summary>
	/// A source position. A -1 field marks an unset value, as Location.Reset shows.
	/// </summary>
	public interface ILocation : IDecoration
	{
		void Reset();
		int Pos
		{
			get; set;
		}
		int Col
		{
			get; set;
		}
		int Line
		{
			get; set;
		}
		int Length
		{
			get; set;
		}

		/// <summary>
		/// Location returns itself, while Token returns a clone.
		/// </summary>
		ILocation SafeInstance();

		bool Equals(ILocation location);
	}
}
