/*
 * Gathers tokens keyed by their position in a sorted map, so output follows position order
 * whatever order they were collected in; tokens at position -1 and repeated positions are ignored.
 * StartedCollectingFrom drops the entries up to the given token and marks the collector started,
 * and Empty wipes everything while it is not started. GetCollectedVal joins the token values in
 * position order, first removing the last token when its kind equals the kind given to the
 * constructor.
 */
using System.Collections.Generic;

using ParserCommon;
using System.Text;

namespace ASPNETParser.HtmlDom
{
    /**
     * Supports the collection of tokens and their eventual output.
     * This collector trims off the end of its input on-demand.
     **/ 
    public class DefaultCollector
    {
        private bool started;
        /// <summary>
        /// Token kind that GetCollectedVal strips from the end; the constructor always replaces the
        /// -1.
        /// </summary>
        private int trimToken = -1;
        private readonly IDictionary<int, Token> collected = new SortedDictionary<int, Token>();
        public DefaultCollector(int skipThisToken)
        {
            trimToken = skipThisToken;
        }

        public bool Started
        {
            get { return started; }
            set { started = value; }
        }


        public void StartedCollectingFrom(Token t)
        {
            if (started)
            {
                return;
            }
            if (t.Pos == -1)
            {
                return;
            }

            // Keys are copied because removing from the dictionary while enumerating it would
            // throw. Removal runs in ascending position and stops after the key equal to t.Pos, so
            // when no key matches, every entry is removed.
            IList<int> keys = new List<int>(collected.Keys);
            while (keys.Count > 0)
            {
                int key = keys[0];
                keys.RemoveAt(0);
                collected.Remove(key);
                if (key == t.Pos)
                {
                    break;
                }
            }
            // Any entry at t's position was removed above, so this Add cannot hit a duplicate key.
            collected.Add(t.pos, t);
            started = true;
        }

        public void Clear()
        {
            collected.Clear();
            started = false;
        }

        public void Collect(Token token)
        {
            int pos = token.pos;
            if (pos == -1)
            {
                return;
            }
            if (collected.ContainsKey(pos))
            {
                return;
            }
            collected.Add(pos, token);
        }

        public int GetCollectedLength()
        {
            int length = 0;
            foreach (Token token in collected.Values)
            {
                length = length + token.Length;
            }
            return length;
        }

        public string GetCollectedVal()
        {
            // Requires at least one token, since GetLast indexes the list. The trim is permanent:
            // with tokens at positions 3, 5 and 7 where 7 has the trim kind, 7 is removed, and a
            // later call tests the token at 5.
            Token last = GetLast();
            if (last.kind == trimToken)
            {
                collected.Remove(last.pos);
            }
            StringBuilder val = new StringBuilder();
            foreach (Token token in collected.Values)
            {
                val.Append(token.val);
            }
            return val.ToString();
        }

        public Token GetFirst()
        {
            List<Token> list = new List<Token>(collected.Values);
            return list[0].Clone();
        }

        public Token GetLast()
        {
            List<Token> list = new List<Token>(collected.Values);
            return list[collected.Count-1].Clone();
        }

        /// <summary>
        /// Checking emptiness has a side effect: until a start is recorded, everything collected is
        /// discarded here.
        /// </summary>
        public bool Empty()
        {
            if (!started)
            {
                collected.Clear();
            }
            return collected.Count == 0;
        }
    }
}
