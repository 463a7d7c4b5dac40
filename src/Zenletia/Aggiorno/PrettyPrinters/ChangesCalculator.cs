/*
 * Maps each input range of a text change to its range in the output text. It keeps running line
 * and column offsets from earlier changes. GetNextChange must be called once per change, in
 * document order, because every result depends on the offsets and the last change left by the
 * previous calls. Each Pair holds a line delta in First and a column delta in Second. A changed
 * line shifts everything that follows. A column shift carries forward only while changes stay on
 * the same line.
 */
namespace Zenletia.Aggiorno.PrettyPrinters
{
    public class ChangesCalculator
    {
        /// <summary>
        /// Running offset from every change processed so far. It starts at (0,0) and is changed in
        /// place rather than replaced.
        /// </summary>
        private readonly Core.Common.Utils.Pair<int, int> acumulatedOffset = new Core.Common.Utils.Pair<int, int>(0, 0);
		/// <summary>
		/// Offset of the change being processed, set at the start of GetNextChange and used by
		/// every Compute helper.
		/// </summary>
		private Core.Common.Utils.Pair<int, int> currentChangeOffset;
		private Navigation.ChangeType lastChange;

    	public Navigation.ChangeType LastChange
    	{
    		get { return lastChange; }
    	}

    	private Core.Common.Utils.Pair<int, int> CurrentChangeOffset
    	{
    		get { return currentChangeOffset; }
    	}

    	private Core.Common.Utils.Pair<int, int> AcumulatedOffset
    	{
    		get { return acumulatedOffset; }
    	}

    	public bool IsFirstChange
    	{
    		get { return LastChange == null; }
    	}

        private static bool RangeSpansOneLine(Services.Interaction.Engine.IRangeType inputRange)
        {
            return inputRange.StartLine == inputRange.EndLine;
        }

        private bool PreviousChangeEndsSameLineCurrentStarts(Services.Interaction.Engine.IRangeType currentInputRange)
        {
            return LastChange.Input.EndLine == currentInputRange.StartLine;
        }

        private void UpdateIterationState(Navigation.ChangeType currentChange)
    	{
    		UpdateAcumulatedOffset(currentChange);
    		lastChange = currentChange;
    	}

    	private void UpdateAcumulatedOffset(Navigation.ChangeType currentChange)
    	{
    		// This runs before lastChange is updated, so IsFirstChange still describes the state
    		// before this change. Line deltas always add up. The column delta adds up only for the
    		// first change, or for a single-line change with no line delta that starts on the line
    		// where the previous one ended. Otherwise the column delta restarts at this change's
    		// own column delta.
    		acumulatedOffset.First += CurrentChangeOffset.First;
    		if (IsFirstChange || PreviousChangeEndsSameLineCurrentStarts(currentChange.Input) && CurrentChangeOffset.First == 0 && !IsFirstChange && RangeSpansOneLine(currentChange.Input))
    		{
    			acumulatedOffset.Second += CurrentChangeOffset.Second;
    		}
                    else
    		{
                    acumulatedOffset.Second = CurrentChangeOffset.Second;
    		}
    	}

        public Navigation.ChangeType GetNextChange(Services.Interaction.Engine.IRangeType currentInputRange, Core.Common.Utils.Pair<int, int> changeOffset, string category)
        {
            // Start positions use only the offsets from earlier changes, while end positions also
            // include this change's own offset. The state update comes last so that the Compute
            // helpers see the earlier state.
            currentChangeOffset = changeOffset;

            int outputStartLine = ComputeOutputStartLine(currentInputRange);
            int outputStartColumn = ComputeOutputStartColumn(currentInputRange);
            int outputEndLine = ComputeEndLine(currentInputRange);
            int outputEndColumn = ComputeEndColumn(currentInputRange);

            var change = NavigationTrackerFactory.CreateChange(
                currentInputRange,
                NavigationTrackerFactory.CreateRange(outputStartLine, outputStartColumn, outputEndLine, outputEndColumn)
                , category
                );

            UpdateIterationState(change);

            return change;
        }

        private bool CurrentChangeBeginsInPreviousEndLine(Services.Interaction.Engine.IRangeType currentInputRange)
        {
        	return LastChange.Input.EndLine == currentInputRange.StartLine;
        }

        private int ComputeEndColumn(Services.Interaction.Engine.IRangeType currentInputRange)
        {
            int result;
            // Example: a first change at (3,5)-(3,9) with offset (0,2) takes the second branch,
            // giving end column 11 and an accumulated column offset of 2. A next change at
            // (3,12)-(3,14) with offset (0,-1) takes the first branch: 14+2-1=15.
            if (!IsFirstChange &&
                CurrentChangeBeginsInPreviousEndLine(currentInputRange) 
                && RangeSpansOneLine(currentInputRange)
                && CurrentChangeOffset.First == 0
                )
            {
                result = currentInputRange.EndColumn + AcumulatedOffset.Second + CurrentChangeOffset.Second;
            }
            else if (RangeSpansOneLine(currentInputRange) 
                && CurrentChangeOffset.First == 0 
                || OnlyOneLineLeft(currentInputRange)
                )
            {
                result = currentInputRange.EndColumn + CurrentChangeOffset.Second;
            }
            else
            {
                // Multi-line ranges that keep more than one line get just the change's own column
                // delta as the end column.
                result = CurrentChangeOffset.Second;
            }

            return result;
        }

        //The current line is will be pulled up to the to the above line.
		private bool OnlyOneLineLeft(Services.Interaction.Engine.IRangeType currentInputRange)
		{
			return currentChangeOffset.First < 0 && currentInputRange.StartLine - currentInputRange.EndLine == currentChangeOffset.First;
		}

        private int ComputeEndLine(Services.Interaction.Engine.IRangeType currentInputRange)
        {
            return currentInputRange.EndLine
                   + AcumulatedOffset.First
                   + CurrentChangeOffset.First;
        }

        private int ComputeOutputStartColumn(Services.Interaction.Engine.IRangeType currentInputRange)
        {
            int result;
            // Only a change starting on the line where the previous one ended is shifted sideways.
            // A change on a later line keeps its input column.
            if (!IsFirstChange && CurrentChangeBeginsInPreviousEndLine(currentInputRange))
            {
                result = currentInputRange.StartColumn + AcumulatedOffset.Second;
            }
            else
            {
                result = currentInputRange.StartColumn;
            }

            return result;
        }

        private int ComputeOutputStartLine(Services.Interaction.Engine.IRangeType currentInputRange)
        {
            return currentInputRange.StartLine + AcumulatedOffset.First;
        }
    }
}
