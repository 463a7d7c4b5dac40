/*
 * Orders text changes by start position, comparing lines first and then columns.
 */
using Zenletia.Aggiorno.TextChanges;
namespace Zenletia.Aggiorno.PrettyPrinters
{
    public class StartingPositionComparer : BaseTextChangeComparer
    {

        /// <summary>
        /// Never returns 0. An insert at the same position as a range's start counts as after it,
        /// so on equal starts the range comes first.
        /// </summary>
        protected override int CompareInsertWithRange(InsertChange a, AbstractRangeChange b)
        {
            if (a.Line < b.StartLine || (a.Line == b.StartLine && a.Column < b.StartColumn))
                return -1;
            return 1;
        }

        protected override int CompareRangeWithInsert(AbstractRangeChange a, InsertChange b)
        {
            // Negating the insert-versus-range result keeps the order antisymmetric; for example,
            // a range and an insert at the same start give -1.
            return CompareInsertWithRange(b, a)*-1;
        }

        protected override int CompareInsertChanges(InsertChange a, InsertChange b)
        {
            if (a.Line < b.Line || (a.Line == b.Line && a.Column < b.Column))
                return -1;
            if(a.Line == b.Line && a.Column == b.Column)
                return 0;
            return 1;
        }

        protected override int CompareRangeChanges(AbstractRangeChange a, AbstractRangeChange b)
        {
            if (a.StartLine < b.StartLine || (a.StartLine == b.StartLine && a.StartColumn < b.StartColumn))
                return -1;
            if(a.StartLine == b.StartLine && a.StartColumn == b.StartColumn)
                return 0;
            return 1;
        }

    }
}
