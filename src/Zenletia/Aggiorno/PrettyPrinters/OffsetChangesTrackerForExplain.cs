/*
 * A tracker variant whose deletes do not shift later output, because its delete calculator always
 * reports a (0,0) offset. It also widens range changes by one end column after tracking. Input
 * ranges add 1 to the end column. Output ranges take their end column from FixFinalColumn, which
 * adds 1 as well. Inserts pass through unchanged.
 */
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public class OffsetChangesTrackerForExplain : OffsetChangesTracker
    {
		protected override IOffsetCalculator<DeleteChange> DeleteOffsetCalculator
        {
            get
            {
                if (deleteOffsetCalculator == null)
                {
                    deleteOffsetCalculator = new DeleteOffsetCalculatorForExplain();
                }
                return deleteOffsetCalculator;
            }
        }

        protected override ChangeType FilterChange(AbstractTextChange textChange, ChangeType currentChange)
        {
            // Only replace and delete changes are rebuilt, keeping the original start positions
            // and category.
            if (textChange is AbstractRangeChange)
            {
                IRangeType inputRange = NavigationTrackerFactory.CreateRange(
                    currentChange.Input.StartLine,
                    currentChange.Input.StartColumn,
                    currentChange.Input.EndLine,
                    currentChange.Input.EndColumn + 1
                    );
                IRangeType outputRange = NavigationTrackerFactory.CreateRange(
                    currentChange.Output.StartLine,
                    currentChange.Output.StartColumn,
                    currentChange.Output.EndLine,
                    FixFinalColumn((AbstractRangeChange)textChange, currentChange.Output));
                return NavigationTrackerFactory.CreateChange(inputRange, outputRange, currentChange.Category);
            }
            return currentChange;
        }

		/// <summary>
		/// A multi-line delete ends at its own input end column. A replace whose output spans
		/// several lines ends at the column of its content's last character. Any other change keeps
		/// the computed end column. In every case the result is one more, so a single-line output
		/// ending at 11 becomes 12.
		/// </summary>
		private static int FixFinalColumn(AbstractRangeChange change, IRangeType range)
		{
			int newEndColumn = range.EndColumn;
			if (change.StartLine < change.EndLine &&
				change is DeleteChange
			)
			{
				newEndColumn = change.EndColumn.Value;
			}
			else if (range.StartLine < range.EndLine &&
					change is ReplaceChange
			)
			{
                newEndColumn = LineColumnMapper.CoordinatesOfLastChar(((ReplaceChange) change).Content).Second;
			}
			return newEndColumn + 1;
		}
		/// <summary>
		/// Returns no line or column shift for any delete.
		/// </summary>
		class DeleteOffsetCalculatorForExplain : BaseOffsetCalculator<DeleteChange>
        {
            public override Core.Common.Utils.Pair<int, int> GetChangeEffectOnOutput()
            {
                return new Core.Common.Utils.Pair<int, int>(0, 0);
            }
        }
	}
}
