using System.Drawing;
using Zenletia.Aggiorno.Services.Interaction.Engine;
using Zenletia.Aggiorno.Navigation;
using System.Collections.Generic;

namespace Zenletia.UI.Graphics.Classes
{
    /// <summary>
    /// Stores the coloring and the selection of a control edition 
    /// </summary>
    public class SelectionInfo
    {
        public Color BackColor;
        public int Start;
        public int Length;
        public string Rtf;
    }

    /// <summary>
    /// Collects information about the smell changes made to a tab page
    /// </summary>
    public class Navigation
    {
        /// <summary>
        /// This the class that has the all the individual changes made to this tabpage
        /// </summary>
        private NavigationTrackerType changes;
        /// <summary>
        /// Index to track the next or the previous smell to be selected
        /// </summary>
        private int index;
        /// <summary>
        /// Information about the complete control to be selected together with the smells
        /// </summary>
        public SelectionInfo BeforeSelection;
        /// <summary>
        /// Information about the complete control to be selected together with the smells
        /// </summary>
        public SelectionInfo AfterSelection;

        public Navigation(NavigationTrackerType newChanges)
        {
            // -1 means no change is selected yet, and the first MoveNext lands on 0. Input, Output
            // and Category need a MoveNext or MovePrevious first, because index -1 is out of range
            // for the array.
            index = -1;

            this.BeforeSelection = new SelectionInfo();
            this.BeforeSelection.BackColor = Color.Empty;
            // A start and length of -1 mark that no selection has been stored yet.
            this.BeforeSelection.Start = -1;
            this.BeforeSelection.Length = -1;

            this.AfterSelection = new SelectionInfo();
            this.AfterSelection.BackColor = Color.Empty;
            this.AfterSelection.Start = -1;
            this.AfterSelection.Length = -1;

            changes = newChanges;
        }

        /// <summary>
        /// Insert a change at the begining of the list
        /// </summary>
        /// <param name="newChange"></param>
        public void AddAhead(ChangeType newChange)
        {
            // The tracker exposes a fixed array, so the items are copied into a list. The array is
            // then replaced rather than changed in place.
            List<ChangeType> changes;
            if (this.changes != null && this.changes.Changes != null)
                changes = new List<ChangeType>(this.changes.Changes);
            else
                changes = new List<ChangeType>();
            changes.Insert(0, newChange);
            this.changes.Changes = changes.ToArray();
        }

        /// <summary>
        /// Relative starting vector of the selected change
        /// </summary>
        public IRangeType Input
        {
            get
            {
                // Reads the change at the current index, so it depends on the last move.
                return changes.Changes[index].Input;
            }
        }
        /// <summary>
        /// Relative end vector of the selected change
        /// </summary>
        public IRangeType Output
        {
            get
            {
                return changes.Changes[index].Output;
            }
        }
        /// <summary>
        /// Category of the selected change
        /// </summary>
        public string Category
        {
            get
            {
                return changes.Changes[index].Category;
            }
        }
        /// <summary>
        /// Restore the index to the initial selection position
        /// </summary>
        public void ResetIndexPosition()
        {
            index = -1;
        }
        /// <summary>
        /// Selects the next change, in the general selection process is the initial one.
        /// </summary>
        /// <returns>The current index position for the selected change</returns>
        public int MoveNext()
        {
            // Wraps to the first change after the last one: with 3 changes, the index goes -1, 0,
            // 1, 2, 0. Call this only when HasChanges is true, since a length of zero divides by
            // zero.
            index = (index + 1) % changes.Changes.Length;
            return index;
        }
        /// <summary>
        /// Restores the index to the position before the first change.
        /// </summary>
        /// <returns>The current index position for the selected change</returns>
        public int MoveFirst()
        {
            // Returns -1, which Input, Output and Category cannot read. Call MoveNext before using
            // them.
            index = -1;
            return index;
        }
        /// <summary>
        /// Selects the previous change, wrapping around to the last one.
        /// </summary>
        /// <returns>The current index position for the selected change</returns>
        public int MovePrevious()
        {
            // From -1 or 0 this wraps to the last change; with 3 changes, -1 goes to 2. With an
            // empty array the result is -1.
            index = index - 1 < 0 ? changes.Changes.Length - 1 : index - 1;
            return index;
        }
        /// <summary>
        /// Checks if the abstract collection of changes is not null
        /// </summary>
        /// <returns>True if there are changes (smells), false if not</returns>
        public bool HasChanges()
        {
            return this.changes != null && this.changes.Changes != null && this.changes.Changes.Length > 0;
        }
        /// <summary>
        /// Provides the number of elements in the collection
        /// </summary>
        /// <returns>If it has changes, the number of elemetns, else zero</returns>
        public int Length
        {
            // Returns 0 when the tracker or its array is null instead of reading from it.
            get { return this.HasChanges() ? this.changes.Changes.Length : 0; }
        }
    }
}
