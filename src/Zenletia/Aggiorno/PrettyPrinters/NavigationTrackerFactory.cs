/*
 * Builds navigation-tracking objects: change records that pair an input range with an output
 * range, ranges given as a start point or a full span, and selections that carry a range plus
 * parameters.
 */
using System;
using Zenletia.Aggiorno.Navigation;
using System.Collections.Generic;
using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public static class NavigationTrackerFactory
    {
        public static NavigationTrackerType CreateNavigationTracker(List<ChangeType> navigationChanges)
        {
            return new NavigationTrackerType() { Changes = navigationChanges.ToArray() };
        }

        public static ChangeType CreateChange(IRangeType input, IRangeType output)
        {
            // The casts need the given ranges to be RangeType instances, such as those from
            // CreateRange; any other IRangeType throws InvalidCastException.
            return new ChangeType() { Input = (RangeType)input, Output = (RangeType)output };
        }

        public static ChangeType CreateChange(IRangeType input, IRangeType output, string category)
        {
            ChangeType ct = CreateChange(input, output);
            ct.Category = category;
            return ct;
        }

        public static IRangeType CreateRange(int line, int column)
        {
            // Only the start is set; the end fields and their Specified flags are left untouched.
            return new RangeType() { StartLine = line, StartColumn = column };
        }

        public static IRangeType CreateRange(int startLine, int startColumn, int endLine, int endColumn)
        {
            // Reuses the start-only overload, then sets each end value together with its paired
            // Specified flag.
            RangeType range = (RangeType)CreateRange(startLine, startColumn);
            range.EndLineSpecified = true;
            range.EndLine = endLine;
            range.EndColumnSpecified = true;
            range.EndColumn = endColumn;
            return range;
        }

        public static ISelection CreateSelection(IRangeType range, List<IParameter> list)
        {
            SelectionType sel = new SelectionType();
            sel.Range = (RangeType)range;
            // Parameters are appended to ParametersList in list order.
            foreach (var param in list)
            {
                sel.ParametersList.Add(param);
            }
            return sel;
        }
    }
}
