/*
 * Callbacks that each take one change of a given kind (point, range, insertion, deletion or
 * replacement) and return a value of T.
 */
using Zenletia.Aggiorno.TextChanges;

namespace Zenletia.Aggiorno.PrettyPrinters
{
    public delegate T OnPoint<T>(AbstractPointChange pointChange);
    public delegate T OnRange<T>(AbstractRangeChange rangeChange);
    public delegate T OnInsert<T>(InsertChange pointChange);
    public delegate T OnDelete<T>(DeleteChange deleteChange);
    public delegate T OnReplace<T>(ReplaceChange replaceChange);
}
