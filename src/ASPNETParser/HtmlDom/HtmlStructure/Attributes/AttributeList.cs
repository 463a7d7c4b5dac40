/*
 * A list of IAttribute with name lookups and shortcuts for adding attributes built from a name and
 * a value. Contains compares names case-insensitively through ToLower, while FindIndex needs an
 * exact match and returns -1 when there is none, so a name that Contains finds can still give -1.
 * RemoveFirst returns a new list without the first element and leaves this one unchanged; an empty
 * list gives an empty copy. AddAttribute(string, string) gives the attribute fresh Locations,
 * while AddSerializedAttribute keeps the given value start and end locations.
 */
using System;
using System.Collections.Generic;
using ParserCommon;
namespace ASPNETParser.HtmlDom.HtmlStructure.Attributes
{
    public class AttributeList : List<IAttribute>
    {
        public AttributeList(IEnumerable<IAttribute> NewAttributes)
            : base(NewAttributes)
        { }
        public AttributeList()
            : base()
        { }

        public AttributeList RemoveFirst()
        {
            int toSkip = 1;
            AttributeList copy = new AttributeList();
            foreach (IAttribute a in this)
            {
                if (toSkip == 0)
                    copy.AddAttribute(a);
                else
                    toSkip--;
            }
            return copy;
        }
        
        public void AddAttribute(IAttribute a)
        {
            this.Add(a);
        }

        public bool Contains(string name)
        {
            foreach (IAttribute a in this)
            {
                if (a.Name.ToLower() == name.ToLower())
                    return true;
            }
            return false;
        }

        public int FindIndex(string name)
        {
            for (int i = 0; i < this.Count; i++)
            {
                IAttribute attr = this[i];
                if (attr.Name == name)
                {
                    return i;
                }
            }
            return -1;
        }

        public void AddSerializedAttribute(string id, string value, ILocation valueStartLocation, ILocation valueFinalLocation)
        {
            AddAttribute(new AttributeSerialized(new IdAttribute(id, new Location()), value, new Location(), valueStartLocation, valueFinalLocation));
        }

        public void AddAttribute(string id, string value)
        {
            AddAttribute(new IdValueAttribute(new IdAttribute(id, new Location()), value, new Location(), new Location(), new Location()));
        }
    }
}
