/*
 * Merges text changes for duplicate attributes with earlier changes. Every duplicate-attribute
 * change is kept, and an earlier change is kept unless it collides with one of their deletes. An
 * insert starting with "=" is dropped only when a delete ends right before it. Other inserts, and
 * replaces judged by their end position, are dropped when that position falls inside or just after
 * a delete; changes of any other type are always kept.
 */
using System.Collections.Generic;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
	public static class TextChangeMergerForDuplicateAttributes
	{

		public static IList<AbstractTextChange> Merge(IList<AbstractTextChange> duplicateAttributeChanges, IList<AbstractTextChange> previousChanges)
		{
			var result = new List<AbstractTextChange>();
			result.AddRange(duplicateAttributeChanges);
			result.AddRange(FilterChangesThatConflict(previousChanges, duplicateAttributeChanges));

			return result;
		}

		private static IEnumerable<AbstractTextChange> FilterChangesThatConflict(
			IList<AbstractTextChange> previousChanges, 
			IList<AbstractTextChange> duplicateAttributeChanges)
		{
			var filteredChanges = new List<AbstractTextChange>();

			foreach (var change in previousChanges)
			{
				bool keep = true;
				if (change is InsertChange)
				{
					var insertChange = (InsertChange)change;
					if (insertChange.Content.StartsWith("="))
					{
						//verify an attribute delete is right after it
						if (DeleteAttributeFollowsInsertion(duplicateAttributeChanges, insertChange.Line.Value, insertChange.Column.Value))
						{
							keep = false;
						}
						else
						{
							keep = true;
						}
					}
					else
					{
						keep = !OverlapDeleteChange(duplicateAttributeChanges, insertChange.Line.Value, insertChange.Column.Value);
					}
				}
				else if (change is ReplaceChange)
				{
					var replaceChange = (ReplaceChange)change;
					// Only the replace's end position is tested against the deletes.
					keep = !OverlapDeleteChange(duplicateAttributeChanges, replaceChange.EndLine.Value, replaceChange.EndColumn.Value);
				}

				if (keep)
				{
					filteredChanges.Add(change);
				}
			}

			return filteredChanges;
		}

		private static bool DeleteAttributeFollowsInsertion(IList<AbstractTextChange> duplicateAttributeChanges, int line, int column)
		{
			return Core.Common.Utils.IEnumerableUtils.FindFirst(duplicateAttributeChanges, change =>
			{
				return DeleteInsertConflictingChange(line, column, change);
			}).Found;
		}

		private static bool DeleteInsertConflictingChange(int line, int column, AbstractTextChange change)
		{
			if (change is DeleteChange)
			{
				var deleteChange = (DeleteChange)change;
				return deleteChange.EndLine == line && deleteChange.EndColumn + 1 == column;
			}
			return false;
		}

		private static bool OverlapDeleteChange(IList<AbstractTextChange> duplicateAttributeChanges, int line, int column)
		{
			return Core.Common.Utils.IEnumerableUtils.FindFirst(duplicateAttributeChanges, change =>
			{
				return VerifyDeleteChange(change, line, column);
			}).Found;
		}

		private static bool VerifyDeleteChange(AbstractTextChange change, int line, int column)
		{
			if (change is DeleteChange) 
			{
				var deleteChange = (DeleteChange)change;
				// Example: a delete from (2,5) to (4,3) covers (3,1), (2,7), (4,3) and, through
				// the last clause, (4,4); a one-line delete from column 5 to 8 catches columns 5
				// to 9.
				return //change that touches the same position
						(deleteChange.StartLine == line && deleteChange.EndLine == line
							&& deleteChange.StartColumn <= column && deleteChange.EndColumn >= column)
						||
						//range of lines overlaps
						(deleteChange.StartLine < line && deleteChange.EndLine > line)
						||
						//same initial line
						(deleteChange.StartLine == line && deleteChange.StartLine != deleteChange.EndLine
							&& deleteChange.StartColumn <= column)
						||
						//same final line
						(deleteChange.EndLine == line && deleteChange.StartLine != deleteChange.EndLine
							&& deleteChange.EndColumn >= column)
						||
						//same line
						(deleteChange.EndLine == line && deleteChange.EndColumn + 1 == column);
			}
			return false;
		}

	}
}
