/*
 * Splits the comparison of two text changes by their concrete kinds. Range/range, insert/insert,
 * range/insert and insert/range each go to an abstract method that a subclass implements. The same
 * instance compares as 0 before any of this dispatch.
 */
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public abstract class BaseTextChangeComparer : ITextChangeComparer
    {
        protected abstract int CompareInsertWithRange(InsertChange a, AbstractRangeChange b);

        protected abstract int CompareRangeWithInsert(AbstractRangeChange a, InsertChange b);

        protected abstract int CompareInsertChanges(InsertChange a, InsertChange b);

        protected abstract int CompareRangeChanges(AbstractRangeChange a, AbstractRangeChange b);

        public int Compare(AbstractTextChange a, AbstractTextChange b)
        {
            if(a == b)
                return 0;
            if(a is AbstractRangeChange && b is  AbstractRangeChange)
            {
                return CompareRangeChanges((AbstractRangeChange) a, (AbstractRangeChange) b);
            }
            if(a is InsertChange && b is InsertChange)
            {
                return CompareInsertChanges((InsertChange) a, (InsertChange) b);
            }
            if (a is AbstractRangeChange && b is InsertChange)
            {
                return CompareRangeWithInsert((AbstractRangeChange) a, (InsertChange) b);
            }
            // Reached when none of the range/range, insert/insert or range/insert cases matched;
            // the casts take a as an insert and b as a range.
            return CompareInsertWithRange((InsertChange)a, (AbstractRangeChange)b);
        }
    }
}
