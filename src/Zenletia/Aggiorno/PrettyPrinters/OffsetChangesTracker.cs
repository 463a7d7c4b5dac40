/*
 * Turns a set of text changes into a navigation tracker that pairs each change's input range with
 * its output range. The set is first balanced by TextChangesAdjuster. Each change then gets its
 * position, its offset from the matching offset calculator, and its category. These go to a single
 * ChangesCalculator, which turns them into output ranges in order. Subclasses can swap calculators
 * or post-process each result through the protected virtual members.
 */
using System;
using System.Collections.Generic;
using Zenletia.Aggiorno.Core.Common.Utils;
using Zenletia.Aggiorno.Navigation;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public class OffsetChangesTracker
    {
        protected IOffsetCalculator<DeleteChange> deleteOffsetCalculator;
        protected IOffsetCalculator<InsertChange> insertOffsetCalculator;
        protected IOffsetCalculator<ReplaceChange> replaceOffsetCalculator;

        /// <summary>
        /// Created lazily and then reused for every insert. The reused instance gets a new
        /// TextChange before each use.
        /// </summary>
        protected virtual IOffsetCalculator<InsertChange> InsertOffsetCalculator
        {
            get
            {
                if (insertOffsetCalculator == null)
                {
                    insertOffsetCalculator = new InsertChangeOffsetCalculator();
                }
                return insertOffsetCalculator;
            }
        }

        protected virtual IOffsetCalculator<DeleteChange> DeleteOffsetCalculator
        {
            get
            {
                if (deleteOffsetCalculator == null)
                {
                    deleteOffsetCalculator = new DeleteChangeOffsetCalculator();
                }
                return deleteOffsetCalculator;
            }
        }

        protected virtual IOffsetCalculator<ReplaceChange> ReplaceOffsetCalculator
        {
            get
            {
                if (replaceOffsetCalculator == null)
                {
                    replaceOffsetCalculator = new ReplaceChangeOffsetCalculator();
                }
                return replaceOffsetCalculator;
            }
        }

        public NavigationTrackerType TrackNavigationChanges(TextChangeSet changes)
        {
            var list = new List<ChangeType>();

            var changesAdjuster = new TextChangesAdjuster();
            // Changes are iterated in the order the balanced set gives, which is the order the
            // ChangesCalculator needs.
            TextChangeSet balancedChanges = changesAdjuster.Adjust(changes);
            foreach (AbstractTextChange textChange in balancedChanges.Changes)
            {
                // Arguments are evaluated left to right, so an unknown change type throws in
                // GetCurrentChangeOffset before GetCategory can return its empty string.
                ChangeType currentChange = offsetCalculator.GetNextChange(
                    GetChangePosition(textChange),
                    GetCurrentChangeOffset(textChange),
                    GetCategory(textChange)
                    );
                list.Add(FilterChange(textChange, currentChange));
            }
            return NavigationTrackerFactory.CreateNavigationTracker(list);
        }

        private static IRangeType GetChangePosition(AbstractTextChange change)
        {
            Pair<int, int> start = change.GetStartPosition();
            Pair<int, int> end = change.GetEndPosition();
            return NavigationTrackerFactory.CreateRange(start.First, start.Second, end.First, end.Second);
        }

        /// <summary>
        /// An unrecognised change type gets an empty category.
        /// </summary>
        private static string GetCategory(AbstractTextChange textChange)
        {
            string result = string.Empty;
            if (textChange is InsertChange)
            {
                result = ChangeCategory.Insert;
            }
            else if (textChange is ReplaceChange)
            {
                result = ChangeCategory.Replace;
            }
            else if (textChange is DeleteChange)
            {
                result = ChangeCategory.Delete;
            }
            return result;
        }

        /// <summary>
        /// The base tracker passes each change through unchanged.
        /// </summary>
        protected virtual ChangeType FilterChange(AbstractTextChange textChange, ChangeType currentChange)
        {
            return currentChange;
        }

        /// <summary>
        /// Created once per tracker, so accumulated offsets persist across all changes, and across
        /// calls to TrackNavigationChanges on the same tracker.
        /// </summary>
        private readonly ChangesCalculator offsetCalculator = new ChangesCalculator();

        private Pair<int, int> GetCurrentChangeOffset(AbstractTextChange abstractTextChange)
        {
            if (abstractTextChange is DeleteChange)
            {
                return GetCurrentChangeOffset((DeleteChange)abstractTextChange, DeleteOffsetCalculator);
            }
            if (abstractTextChange is InsertChange)
            {
                return GetCurrentChangeOffset((InsertChange)abstractTextChange, InsertOffsetCalculator);
            }
            if (abstractTextChange is ReplaceChange)
            {
                return GetCurrentChangeOffset((ReplaceChange)abstractTextChange, ReplaceOffsetCalculator);
            }
            // Only delete, insert and replace changes are supported; any other type throws.
            throw new InvalidOperationException("Unknown Text Change");
        }

        private static Pair<int, int> GetCurrentChangeOffset<T>(T change, IOffsetCalculator<T> effectCalculator)
            where T : AbstractTextChange
        {
            // The shared calculator has to be given the change before its effect is read.
            effectCalculator.TextChange = change;
            return effectCalculator.GetChangeEffectOnOutput();
        }
    }
}
