/*
 * Finds elements whose recorded attribute positions repeat an attribute name, and produces text
 * changes that remove the repeats. It acts only on elements that have an AttributeInfoDecoration.
 * RemoveDuplicates works on a copy of the position list and settles one duplicate pair per pass,
 * in this priority: valueless style attributes, then repeated style attributes (merged into the
 * first), then any other repeated name. Each pass also drops the matching entry from the element's
 * UnknownAttributes, and the loop ends when no pair is left. Names are compared ignoring case
 * throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenletia.Aggiorno.Decorations;
using Zenletia.Aggiorno.SimpleHtml;
using Zenletia.Aggiorno.XHtml;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.SharedCommon.Logging;
using Zenletia.Aggiorno.SharedCommon;

namespace Zenletia.Aggiorno.Transformers.Syntax
{
	public class DuplicateAttributeNavigator : BaseSyntaxFixNavigator
	{
		public DuplicateAttributeNavigator(MessagingManager msgManager) : base(msgManager)
		{
		}

		protected override void OnHtmlElement(HtmlElement element)
		{
			// The decoration is checked first because ElementHasDuplicatedAttributes uses it
			// without a null check.
			if (SimpleAstUtils.GetDecorationOfType<AttributeInfoDecoration>(element.Decorations) != null && ElementHasDuplicatedAttributes(element))
			{
				RemoveDuplicates(element);
			}
		}

		public bool ElementHasDuplicatedAttributes(HtmlElement element)
		{
			var attributeInfo = SimpleAstUtils.GetDecorationOfType<AttributeInfoDecoration>(element.Decorations);
			int currentPosition = 0;
			bool found = false;
			// For each attribute, only the positions after it are searched, so each pair is seen
			// once, and the loop stops at the first hit. For example, with [class, Style, id,
			// style], index 1 finds "style" at index 3 and returns true.
			foreach (var currentAttribute in attributeInfo.AttributePosition)
			{
				int nextStart = currentPosition + 1;
				Predicate<AttributePosition> predicate = delegate(AttributePosition otherAttribute)
					{
						// Ids are compared ignoring case, as the removal passes compare them.
						return string.Compare(otherAttribute.Id, currentAttribute.Id, true) == 0;
					};
				// Every later match is counted, but only whether the count is above zero matters.
				int result = IEnumerableUtils.Count<AttributePosition>(IEnumerableUtils.FindAllFrom<AttributePosition>(nextStart, attributeInfo.AttributePosition, predicate));
				if (result > 0)
				{
					found = true;
					break;
				}
				currentPosition++;
			}
			return found; 
		}


		public void RemoveDuplicates (HtmlElement element)
		{
			var attributeInfo = SimpleAstUtils.GetDecorationOfType<AttributeInfoDecoration>(element.Decorations);
			// The copy lets entries be removed while the decoration's own list is left unchanged.
			List<AttributePosition> attributePositions = new List<AttributePosition>(attributeInfo.AttributePosition);

			// Each pass that returns true removes at least one position from the copy, so the list
			// shrinks and the loop ends.
			while (CollectDuplicate(attributePositions, element.UnknownAttributes))
				System.Diagnostics.Debug.Write("Collecting duplicates");
		}

		/// <summary>
		/// Valueless style attributes are settled first; the merge step that follows reads value
		/// end positions from both style entries.
		/// </summary>
		private bool CollectDuplicate(List<AttributePosition> attributePositions, List<AttributeData> list)
		{
			var result = HasDuplicateStyleWithNoValue(attributePositions);
			if (result.Found)
			{
				GenerateChangesToRemoveDuplicatedNoValueStyle(attributePositions, list, result.Element.First, result.Element.Second);
				return true;
			}
			result = HasDuplicateStyle(attributePositions);
			if (result.Found)
			{
				GenerateChangesToRemoveDuplicatedStyle(attributePositions, list, result.Element.First, result.Element.Second);
				return true;
			}
			result = HasDuplicateAttributes(attributePositions);
			if (result.Found)
			{
				GenerateChangesToRemoveDuplicatedAttributes(attributePositions, list, result.Element.First, result.Element.Second);
				return true;
			}
			return false;
		}

		private static Predicate<AttributeData> AttributeNameP(string name)
		{
			return delegate(AttributeData data)
			{
				return string.Compare(data.Name, name, true) == 0;
			};
		}

		/// <summary>
		/// Deletes the second occurrence, from the start of its name to its end. If the value end
		/// is -1, meaning there is no value, the end is the name's start column plus its length
		/// minus 1; for example, nowrap at column 10 ends at 15. An unquoted value ends one column
		/// before ValueEndColumn, and a quoted one ends at it.
		/// </summary>
		private void GenerateChangesToRemoveDuplicatedAttributes(List<AttributePosition> attributePositions, List<AttributeData> unknownAttributes, int position1, int position2)
		{
			// The name is read from the first occurrence before any entry is removed.
			string name = attributePositions[position1].Id;
			int endRow, endColumn;
            if (attributePositions[position2].ValueEndLine == -1 && attributePositions[position2].ValueEndLine != null)
			{
                endRow = attributePositions[position2].IdLine.Value;
			}
			else
			{
                endRow = (attributePositions[position2].ValueEndLine).Value;
			}
            if (attributePositions[position2].ValueEndColumn == -1 && attributePositions[position2].ValueEndColumn != null)
            {
                endColumn = attributePositions[position2].IdColumn.Value + attributePositions[position2].Id.Length - 1;
            }
            else if (attributePositions[position2].QuoteKind == "none")
            {
                endColumn = (attributePositions[position2].ValueEndColumn).Value - 1;
            }
            else
            {
                endColumn = (attributePositions[position2].ValueEndColumn).Value;
            }
            this.Changes.Add(new TextChanges.DeleteChange(attributePositions[position2].IdLine.Value, attributePositions[position2].IdColumn.Value, endRow, endColumn));
			attributePositions.RemoveAt(position2);
			// Removes the first UnknownAttributes entry with that name, compared ignoring case.
			int unknown = unknownAttributes.FindSequencePosition<AttributeData>(AttributeNameP(name));
            System.Diagnostics.Debug.Assert(unknown != -1);
			unknownAttributes.RemoveAt(unknown);
		}

		/// <summary>
		/// Removes the first style entry in UnknownAttributes and inserts ";" plus its value at the
		/// end of the first style's value. The second style's text is then deleted.
		/// </summary>
		private void GenerateChangesToRemoveDuplicatedStyle(List<AttributePosition> attributePositions, List<AttributeData> unknownAttributes, int position1, int position2)
		{
			int index = unknownAttributes.FindSequencePosition<AttributeData>(AttributeNameP("style"));
            System.Diagnostics.Debug.Assert(index != -1);
			AttributeData removedAttribute = unknownAttributes[index];
			unknownAttributes.RemoveAt(index);
			// This insert goes to the front of Changes, while the delete below is appended at the
			// end.
			Changes.Insert(0, new TextChanges.InsertChange(attributePositions[position1].ValueEndLine.Value, attributePositions[position1].ValueEndColumn.Value, ";" + removedAttribute.Value));
			Changes.Add(new TextChanges.DeleteChange(attributePositions[position2].IdLine.Value, attributePositions[position2].IdColumn.Value, attributePositions[position2].ValueEndLine.Value, attributePositions[position2].ValueEndColumn.Value));
			
			attributePositions.RemoveAt(position2);
		}

		/// <summary>
		/// Removes every style attribute that has no value, not only the found pair. Each one's
		/// five-character name is deleted; for example, at column 20 the delete covers columns 20
		/// to 24. The remaining positions are rebuilt in their original order.
		/// </summary>
		private void GenerateChangesToRemoveDuplicatedNoValueStyle(List<AttributePosition> attributePositions, List<AttributeData> unknownAttributes, int position1, int position2)
		{
			List<AttributePosition> keptAttributes = new List<AttributePosition>(attributePositions.Count);
			foreach (var attributePosition in attributePositions)
			{
				if (string.Compare(attributePosition.Id, "style", true) == 0 
					&& attributePosition.ValueStartLine == -1 && attributePosition.ValueStartLine != null)
				{
					this.Changes.Add(new TextChanges.DeleteChange(attributePosition.IdLine.Value, attributePosition.IdColumn.Value, attributePosition.IdLine.Value, attributePosition.IdColumn.Value + ("style").Length - 1));
					continue;
				}
				keptAttributes.Add(attributePosition);
			}
			attributePositions.Clear();
			attributePositions.AddRange(keptAttributes);
			// Matching valueless style entries are also dropped from UnknownAttributes so that it
			// stays in step with the positions.
			unknownAttributes.RemoveAll(delegate(AttributeData data)
				{
					return string.Compare(data.Name, "style", true) == 0 && data.IsNonValuedAttribute();
				}
			);
		}

		/// <summary>
		/// Any repeated name counts, except names that SimpleAstUtils.IsNonNamedAttribute reports.
		/// </summary>
		private SearchResult<Pair<int, int>> HasDuplicateAttributes(List<AttributePosition> attributePositions)
		{
			BinaryPredicate<AttributePosition> duplicateAttributePredicate =
			delegate(AttributePosition op1, AttributePosition op2)
			{
				return (String.Compare(op1.Id, op2.Id, true) == 0) && !SimpleAstUtils.IsNonNamedAttribute(op1.Id);
			};
			return FindPair<AttributePosition>(attributePositions, duplicateAttributePredicate);
		}

		private SearchResult<Pair<int, int>> HasDuplicateStyle(List<AttributePosition> attributePositions)
		{
			BinaryPredicate<AttributePosition> duplicateAttributePredicate =
			delegate(AttributePosition op1, AttributePosition op2)
			{
				return (String.Compare(op1.Id, op2.Id, true) == 0) &&
					(String.Compare(op1.Id, "style", true) == 0);
			};
			return FindPair<AttributePosition>(attributePositions, duplicateAttributePredicate);
		}

		/// <summary>
		/// Matches two style attributes where at least one has ValueStartLine equal to -1, meaning
		/// it has no value.
		/// </summary>
		private SearchResult<Pair<int, int>> HasDuplicateStyleWithNoValue(List<AttributePosition> attributePositions)
		{
			BinaryPredicate<AttributePosition> duplicateAttributePredicate =
			delegate(AttributePosition op1, AttributePosition op2)
			{
				if ((String.Compare(op1.Id, op2.Id, true) == 0) && 
					(String.Compare(op1.Id, "style", true) == 0))
				{
					if ((op1.ValueStartLine == -1 && op1.ValueStartLine != null) ||
						(op2.ValueStartLine == -1 && op2.ValueStartLine != null))
					{
						return true;
					}
				}
				return false;
			};
			return FindPair<AttributePosition>(attributePositions, duplicateAttributePredicate);
		}

		delegate bool BinaryPredicate<T>(T op1, T op2);

		/// <summary>
		/// Returns the first pair (i, j) with i &lt; j for which the predicate holds, scanning i
		/// upward and j from i + 1, or an empty result when there is none. For example, [id, class,
		/// ID] with a name match gives (0, 2).
		/// </summary>
		private static SearchResult<Pair<int, int>> FindPair<T>(List<T> attributePositions, BinaryPredicate<T> predicate)
		{
			SearchResult<Pair<int, int>> result = new SearchResult<Pair<int, int>>();
			int currentPosition = 0;
			
			foreach (var attribute in attributePositions)
			{
				int nextAttribute = currentPosition + 1;
                int siblingPosition = IEnumerableUtils.FindOneSequencePositionFrom<T>(nextAttribute, attributePositions, delegate(T rightSibling)
				{
					return predicate(attribute, rightSibling);
				});
                if (siblingPosition != -1)
                {
                    result = new SearchResult<Pair<int, int>>(new Pair<int, int>(currentPosition, siblingPosition));
                    break;
                }

				currentPosition++;
			}
			
			return result;
		}
	}
}
