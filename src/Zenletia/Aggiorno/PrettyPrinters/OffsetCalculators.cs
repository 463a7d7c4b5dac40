/*
 * Works out how much a single text change moves the text after it, as a (line, column) delta.
 * Insert and replace deltas come from the position of the inserted content's last character. Range
 * changes then subtract the lines and columns they remove. A calculator holds one change at a time
 * in TextChange, which must be set before GetChangeEffectOnOutput is called.
 */
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    internal abstract class BaseOffsetCalculator<T> : IOffsetCalculator<T> where T : AbstractTextChange
	{
		private T textChange;

		public T TextChange
		{
			get { return textChange; }
			set { textChange = value; }
		}

		public abstract Pair<int, int> GetChangeEffectOnOutput();
	}

	internal class InsertChangeOffsetCalculator : BaseOffsetCalculator<InsertChange>
	{
		public override Pair<int, int> GetChangeEffectOnOutput()
		{
			Pair<int, int> lineColOfLastChar = LineColumnMapper.CoordinatesOfLastChar(TextChange.Content);
			return new Pair<int, int>(lineColOfLastChar.First - 1, lineColOfLastChar.Second);
		}
	}

	internal abstract class RangeChangeOffsetCalculator<T> : BaseOffsetCalculator<T> where T : AbstractRangeChange
	{
		public override Pair<int, int> GetChangeEffectOnOutput()
		{
			Pair<int, int> offset = GetContentOffset();
			// The line delta is the content lines less the lines the range spans. Example: a
			// delete of columns 5 to 9 on one line has a content offset of (0,0), so its line
			// delta is 0 and its column delta is 0-(9-5+1)=-5.
			int lineOffset = offset.First - (TextChange.EndLine - TextChange.StartLine).Value;
			return new Pair<int, int>(lineOffset,
				GetColumnOffsetForRangeChange(lineOffset, offset.Second)
			);
		}

		private int GetColumnOffsetForRangeChange(int linesOffset, int colOffset)
		{
			int result;
			// A single-line range, or one that collapses onto one line, removes
			// EndColumn-StartColumn+1 columns. Otherwise only the end line's columns up to
			// EndColumn are removed.
			if (TextChange.StartLine == TextChange.EndLine || OnlyOneLineLeft(linesOffset))
			{
				result = colOffset - (TextChange.EndColumn - TextChange.StartColumn + 1).Value;
			}
			else
			{
				result = colOffset - TextChange.EndColumn.Value;
			}
			return result;
		}

		private bool OnlyOneLineLeft(int linesOffset)
		{
			int? lineSpan = TextChange.StartLine - TextChange.EndLine;
			return linesOffset < 0 && lineSpan == linesOffset;
		}

		protected abstract Pair<int, int> GetContentOffset();
	}

	internal class ReplaceChangeOffsetCalculator : RangeChangeOffsetCalculator<ReplaceChange>
	{
		protected override Pair<int, int> GetContentOffset()
		{
			Pair<int, int> lineColOfLastChar = LineColumnMapper.CoordinatesOfLastChar(TextChange.Content);
			return new Pair<int, int>(lineColOfLastChar.First - 1, lineColOfLastChar.Second);
		}
	}

	internal class DeleteChangeOffsetCalculator : RangeChangeOffsetCalculator<DeleteChange>
	{
		protected override Pair<int, int> GetContentOffset()
		{
			return new Pair<int, int>(0, 0);
		}
	}
}
