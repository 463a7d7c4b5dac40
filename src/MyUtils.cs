/*
 * Keeps a static registry that maps an XML namespace and local name to a reader delegate, and uses
 * it to rebuild syntax nodes from XML elements. Node types add their readers through Register.
 * ReadSingleFrom then looks up the element's namespace and local name and calls the matching
 * delegate, and the ReadManyFromChilds overloads do the same for each child element. Writing goes
 * the other way through each node's WriteTo, and the remaining helpers cover attribute reading,
 * equality and hashing.
 */
using System.Xml;
using System.Collections.Generic;
using System;
using System.Xml.XPath;

public static class MyUtils
{
    public delegate AbstractSyntaxNode ReadFromDelegate(XmlElement e);       
    /// <summary>
    /// Created by the first Register call; until then GetAllForNamespace and ReadSingleFrom throw
    /// NullReferenceException, and an unregistered namespace or local name throws
    /// KeyNotFoundException.
    /// </summary>
    static Dictionary<string, Dictionary<string, ReadFromDelegate>> registry;

    public static IEnumerable<string> GetAllForNamespace(string namesp) { 
        return registry[namesp].Keys; 
    }

    public static void Register(string ns,string name, ReadFromDelegate d) {
        if (registry == null)
            registry = new Dictionary<string, Dictionary<string, ReadFromDelegate>>();
        Dictionary<string, ReadFromDelegate> funcs;
        if (registry.ContainsKey(ns))
            funcs = registry[ns];
        else
            registry[ns] =  funcs = new Dictionary<string, ReadFromDelegate>();
        // Registering the same name again replaces the earlier delegate, so the last registration
        // wins.
        funcs[name] = d;
    }

    public static string GetAttributeValue(XmlAttribute att)
    {
        string value = null;
        if (att != null)
        {
            value = att.Value;
        }
        return value;
    }

    public static int GetIntegerAttributeValue(XmlAttribute att)
    {
        // -1 stands for a missing attribute; present text that is not an integer makes int.Parse
        // throw.
        int value = -1;
        if (att != null)
        {
            value = int.Parse(att.Value);
        }
        return value;
    }

    public static AbstractSyntaxNode ReadSingleFrom(XmlElement e)
    {
        Dictionary<string, ReadFromDelegate> funcs = registry[e.NamespaceURI];
        var f = funcs[e.LocalName];
        return f(e);
    }

    public static AbstractSyntaxNode ReadSingleFrom(XmlNode n)
    {
        // A text, comment or other non-element node fails this cast.
        return ReadSingleFrom((XmlElement)n);
    }

    public static List<T> ReadManyFromChilds<T>(XmlElement theElement) where T : AbstractSyntaxNode
    {
        var result = new List<T>();
        foreach (XmlNode elem in theElement.ChildNodes)
        {
            // Text and comment children are skipped; a reader result that is not a T fails the
            // cast.
            if (elem is XmlElement)
            {
                result.Add((T)ReadSingleFrom((XmlElement)elem));
            }
        }
        return result;
    }

    public static List<T> ReadManyFromChilds<T>(XmlElement theElement, int position) where T : AbstractSyntaxNode
    {
        var result = new List<T>();
        // position indexes all child nodes, not only elements, so position 2 skips the first two
        // nodes whatever their kind.
        for (int i = position; i < theElement.ChildNodes.Count; i++)
        {
            XmlNode elem = theElement.ChildNodes[i];
            if (elem is XmlElement)
            {
                result.Add((T)ReadSingleFrom((XmlElement)elem));
            }
        }
        return result;
    }

    public static void WriteAllTo<T>(IEnumerable<T> elems, XmlWriter w) where T : AbstractSyntaxNode
    {
        foreach (var elem in elems)
        {
            elem.WriteTo(w);
        }
    }

    /// <summary>
    /// Writes an element holding text that must read back unchanged: xml:space keeps whitespace-only
    /// text, and carriage returns go out as character entities so the reader does not turn them
    /// into line feeds.
    /// </summary>
    public static void WritePreservedElementString(XmlWriter w, string localName, string ns, string text)
    {
        w.WriteStartElement(localName, ns);
        w.WriteAttributeString("xml", "space", null, "preserve");
        if (text != null)
        {
            // For "a\rb" the parts are "a" and "b", written as a, the carriage-return entity, then
            // b.
            string[] parts = text.Split('\r');
            for (int i = 0; i < parts.Length; i++)
            {
                if (i > 0) w.WriteCharEntity('\r');
                w.WriteString(parts[i]);
            }
        }
        w.WriteEndElement();
    }

    public static bool ElementsEquals<T>(IEnumerable<T> e1, IEnumerable<T> e2)
    {
        bool eq = true;
        bool hasNextE1, hasNextE2;
        var e1Enum = e1.GetEnumerator();
        var e2Enum = e2.GetEnumerator();
        hasNextE1 = e1Enum.MoveNext();
        hasNextE2 = e2Enum.MoveNext();
        // Stops at the first unequal pair; true only if every pair matched and both ran out
        // together, so [1,2] against [1,2,3] gives false.
        while (hasNextE1 && hasNextE2 && eq != false)
        {
            // Equals is called on the second sequence's item, so a null there throws.
            eq = eq && e2Enum.Current.Equals(e1Enum.Current);
            hasNextE1 = e1Enum.MoveNext();
            hasNextE2 = e2Enum.MoveNext();
        }
        return eq && !hasNextE1 && !hasNextE2;
    }

    public static bool CheckEqualObjects(Object o1, Object o2)
    {
        // The reference check makes two nulls equal; otherwise a null matches nothing.
        return o1 == o2 || (o1 != null && o2 != null && o1.Equals(o2));
    }

    /// <summary>
    /// Combines the hashes of the values, a null counting as 0, so nodes whose values are equal by
    /// CheckEqualObjects hash alike.
    /// </summary>
    public static int HashOf(params string[] values)
    {
        int hash = 17;
        foreach (string value in values)
        {
            // unchecked lets the sum wrap instead of throwing; a single null gives 17*31+0 = 527.
            hash = unchecked(hash * 31 + (value == null ? 0 : value.GetHashCode()));
        }
        return hash;
    }

    internal static bool CheckEqualStrings(string first, string second, bool ignoreCase)
    {
        // Case is ignored only when both are non-null; with a null the plain comparison applies,
        // so null matches only null.
        if (ignoreCase && first != null && second != null)
            return first.Equals(second, StringComparison.CurrentCultureIgnoreCase);
        return MyUtils.CheckEqualObjects(first, second);
    }
}
