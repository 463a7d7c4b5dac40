/*
 * Wraps XmlSerializer for reading an object from a stream and writing one to a text writer. It
 * also produces an XmlDocument by serializing into memory and loading those bytes. A list wrapper
 * keeps its own List copy, and after a change it hands a freshly converted array to a callback, so
 * an owner can keep an array field matching the list.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Zenletia.Aggiorno.Navigation
{
    static class NavExtensionsUtils
    {
        /// <summary>
        /// Disposing the StreamReader also closes the passed stream, so the caller cannot reuse it
        /// afterwards.
        /// </summary>
        public static T Read<T>(Stream container)
        {
            var xmlSerializer = new XmlSerializer(typeof(T));
            using (TextReader input = new StreamReader(container))
            {
                return (T)xmlSerializer.Deserialize(input);
            }
        }

        /// <summary>
        /// Leaves output open and unflushed; the caller owns the writer.
        /// </summary>
        public static void Write<T>(TextWriter output, T data)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            serializer.Serialize(output, data);
        }

        public static XmlDocument ToXmlDocument<T>(T data)
        {
            XmlDocument doc = new XmlDocument();
            MemoryStream ms = new MemoryStream();

            using (var output = new StreamWriter(ms, System.Text.Encoding.UTF8))
            {
                Write<T>(output, data);
                // StreamWriter buffers text, so without this flush ms could hold incomplete XML
                // when it is loaded.
                output.Flush();
                // GetBuffer returns the whole internal array, which can be longer than the data
                // written, so ms.Length limits the load to the serialized bytes.
                doc.Load(new MemoryStream(ms.GetBuffer(), 0, (int)ms.Length));
            }
            return doc;
        }

    }
    delegate void SynchArray<T>(T[] newArray);
    /// <summary>
    /// Elements must actually be ArrayType instances, because each change casts every element to
    /// ArrayType.
    /// </summary>
    class ArraySynchedList<ListType, ArrayType> : System.Collections.Generic.IList<ListType>
        where ArrayType : ListType
    {
        private bool isReadOnly;
        private System.Collections.Generic.List<ListType> contents;
        private SynchArray<ArrayType> arrayChangedEvent;
        /// <summary>
        /// A null source yields an empty list and fires the callback at once with an empty array. A
        /// non-null source is copied and fires nothing.
        /// </summary>
        public ArraySynchedList(System.Collections.Generic.IEnumerable<ListType> contents, SynchArray<ArrayType> arrayChangedEvent)
        {
            this.arrayChangedEvent = arrayChangedEvent;
            if (contents == null)
            {
                this.contents = new System.Collections.Generic.List<ListType>();
                RaiseChangeEvent();
            }
            else
                this.contents = new System.Collections.Generic.List<ListType>(contents);
        }

        public int IndexOf(ListType item)
        {
            return contents.IndexOf(item);
        }

        public void Insert(int index, ListType item)
        {
            contents.Insert(index, item);
            RaiseChangeEvent();
        }

        /// <summary>
        /// Builds a new array on every call, for example a list of two items gives a fresh
        /// two-element array. A cast throws if any element is not an ArrayType.
        /// </summary>
        private void RaiseChangeEvent()
        {
            if (arrayChangedEvent != null)
                arrayChangedEvent(Array.ConvertAll<ListType, ArrayType>(contents.ToArray(), (element) => (ArrayType)element));
        }

        public void RemoveAt(int index)
        {
            contents.RemoveAt(index);
            RaiseChangeEvent();
        }

        public ListType this[int index]
        {
            get
            {
                return contents[index];
            }
            set
            {
                contents[index] = value;
                RaiseChangeEvent();
            }
        }

        public void Add(ListType item)
        {
            contents.Add(item);
            RaiseChangeEvent();
        }

        public void Clear()
        {
            contents.Clear();
            RaiseChangeEvent();
        }

        public bool Contains(ListType item)
        {
            return contents.Contains(item);
        }

        public void CopyTo(ListType[] array, int arrayIndex)
        {
            contents.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// The callback fires only when an item was actually removed.
        /// </summary>
        public bool Remove(ListType item)
        {
            bool removed = contents.Remove(item);
            if (removed)
                RaiseChangeEvent();
            return removed;
        }

        public int Count
        {
            get { return contents.Count; }
        }

        public bool IsReadOnly
        {
            get { return isReadOnly; }
        }

        System.Collections.Generic.IEnumerator<ListType> System.Collections.Generic.IEnumerable<ListType>.GetEnumerator()
        {
            return contents.GetEnumerator();
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return ((System.Collections.Generic.IEnumerable<ListType>)this).GetEnumerator();
        }
    }
}
