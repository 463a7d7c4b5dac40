/*
 * Stack of named, comparable elements built on List, with the top at the end of the list. It adds
 * bulk popping, a case-insensitive name search, ordering through the elements' CompareTo, and a
 * bracketed text form.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ASPNETParser.HtmlDom.HtmlSoup
{
    public class ElementStack<T> : List<T>
        where T : INameable, IComparable<T>
    {
        internal ElementStack()
            : base()
        { }

        internal ElementStack(int n)
            : base(n)
        { }

        public virtual void ClearMe()
        {
            base.Clear();
        }

        public void popN(int n)
        {
            // n must lie between 0 and Count, or RemoveRange throws. For example, with Count 5,
            // popN(2) removes indexes 3 and 4.
            RemoveRange(Count - n, n);
        }

        public bool ContainsLowerCase(String Name)
        {
            foreach (T element in this)
            {
                // Both names are lowercased with the current culture on each iteration, so the
                // search ignores case.
                if (element.Name.ToLower().Equals(Name.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        public void SortByPosition()
        {
            Sort(delegate(T first, T second)
            {
                return first.CompareTo(second);
            });
        }

        public override string ToString()
        {
            if (Count == 0)
            {
                return "[]";
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            foreach (T element in this)
            {
                sb.Append(element.ToString());
                sb.Append(",");
            }
            // This drops the trailing comma, so two elements "a" and "b" print as "[a,b]". The
            // empty case is handled above, so the removal never strips the opening bracket.
            sb.Remove(sb.Length - 1, 1);
            sb.Append("]");
            return sb.ToString();
        }
    }
}
