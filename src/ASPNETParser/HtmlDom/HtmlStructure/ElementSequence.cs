/*
 * Provides an HtmlElement list with helpers used to build, reorder and slice runs of elements.
 * ElementSequence is itself the List, so Elements returns this same object rather than a copy, and
 * every helper edits this one list. Appending may also stamp start and end locations onto an
 * element, SortByPosition orders by HtmlElement.CompareTo, and GetRange clamps an oversized
 * request instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace ASPNETParser
{
    namespace HtmlDom
    {
        namespace HtmlStructure
        {
            public class ElementSequence : List<HtmlElement>
            {
                public ElementSequence(HtmlElement element)
                    : this()
                {
                    AppendElement(element);
                }
                public ElementSequence(HtmlElement first, HtmlElement second)
                    : this()
                {
                    AppendElement(first);
                    AppendElement(second);

                }


                /// <summary>
                /// n sets the initial capacity only; the sequence still starts empty.
                /// </summary>
                public ElementSequence(int n)
                    : base(n)
                {

                }

                public ElementSequence()
                    : base()
                {

                }

                public ElementSequence(IEnumerable<HtmlElement> scope)
                    : base(scope)
                {
                }
                /// <summary>
                /// To access the list of HtmlElements
                /// </summary>
                public List<HtmlElement> Elements
                {
                    get
                    {
                        return this;
                    }
                    set
                    {
                        // Clears before copying, so the setter replaces the contents rather than
                        // adding to them.
                        this.Clear();
                        this.AddRange(value);
                    }
                }

                /// <summary>
                /// Overwrites the element's own StartLocation and FinalLocation before adding it,
                /// so the passed element object itself is changed.
                /// </summary>
                public void AppendElement(HtmlElement o, ParserCommon.ILocation start, ParserCommon.ILocation end)
                {
                    o.StartLocation = start;
                    o.FinalLocation = end;
                    AppendElement(o);
                }

                public void AppendElement(HtmlElement o)
                {
                    Elements.Add(o);
                }

                public void PrependElement(HtmlElement o)
                {
                    // Inserting at index 0 shifts every existing element up by one.
                    this.Insert(0, o);
                }
                /// <summary>
                /// Retrieves the length of Elements
                /// </summary>
                /// <returns>The length of the inner List</returns>
                public int Size()
                {
                    return Elements.Count;
                }

                /// <summary>
                /// Sorts the elements by position
                /// </summary>
                public void SortByPosition()
                {
                    // List.Sort is not stable, so elements that compare equal may end up in either
                    // order.
                    this.Sort(delegate(HtmlElement first, HtmlElement second)
                    {
                        return first.CompareTo(second);
                    });
                }

                public void AppendElements(ElementSequence newElements)
                {
                    foreach (HtmlElement element in newElements.Elements)
                    {
                        AppendElement(element);
                    }
                }
                /// <summary>
                /// Gets a subrange from the Elements List, either of HtmlElement and NamedElement types
                /// </summary>
                /// <param name="index">Index to start</param>
                /// <param name="count">Amount of Ellements to add to the range</param>
                /// <returns>A new ElementList with the given range of Elements</returns>
                public ElementSequence GetRange(int index, int count)
                {
                    // An index past the end yields an empty sequence rather than an exception.
                    ElementSequence range = new ElementSequence();
                    if (index > Count)
                        return range;

                    // Example: with Count 5, GetRange(3, 10) trims count to 2 and returns elements
                    // 3 and 4; GetRange(5, 1) trims count to 0 and returns an empty sequence.
                    // Negative arguments still reach List.GetRange and throw
                    // ArgumentOutOfRangeException.
                    if ((index + count) > Count)
                    {
                        count = Count - index;
                    }
                    // The new sequence holds the same element objects, not copies of them.
                    range.Elements = base.GetRange(index, count);
                    return range;
                }
            }
        }
    }
}
