/*
 * Models a closing tag such as </TR>, plus a temporal variant that reports Temporal as true. Each
 * instance takes the next value of a static counter as its id. That counter is shared by all
 * EndTag subclasses and by clones, because Clone goes through the constructor.
 */
using System;
using ASPNETParser.HtmlDom.HtmlStructure.Attributes;

namespace ASPNETParser.HtmlDom.HtmlStructure
{
	public class EndTag : HtmlElement
	{
		public static int count = 0;
		public int id;

		string tagName, originalTagName;

		public EndTag(string t)
		{
			SetName(t);
            id = count++;
		}

        #region INameable
        protected internal void SetName(string t)
		{
			tagName = t;
			originalTagName = t;
        }

		public string TagName
		{
			get { return tagName; }
			set { tagName = value; }
		}

		public override string OriginalTagName
		{
			get { return originalTagName; }
			set { originalTagName = value; }
		}
		#endregion

		public override void Accept(HtmlVisitor v)
		{
			v.Visit(this);
        }

        public int Length()
        {
            // Adds the two angle brackets and the slash to the name, e.g. TR gives 3 + 2 = 5, the
            // length of </TR>.
            return 3 + this.tagName.Length;
        }

		public override string ToString()
		{
			// Lowercases the current tag name, so TR prints as </tr>; OriginalTagName plays no
			// part here.
			return "</" + tagName.ToLower() + ">";

        }

        public override string Name
        {
			get { return tagName; }
        }

        public override EndTag GetEndTag
        {
			get { return this; }
        }

		public virtual bool Temporal
		{
			get { return false; }
        }

		public override HtmlElement Clone()
		{
			return new EndTag(this.tagName) {
				OriginalTagName = this.originalTagName,
				StartLocation = StartLocation.SafeInstance(),
				FinalLocation = FinalLocation.SafeInstance(),
			};
		}
	}

	public class EndTagTemporal : EndTag
	{
        public EndTagTemporal(string t) : base(t) {}

        public override bool Temporal
        {
			get { return true; }
        }

		/// <summary>
		/// Copies only the tag name, so the original name falls back to it and the start and final
		/// locations are not carried over.
		/// </summary>
		public override HtmlElement Clone()
		{
			return new EndTagTemporal(this.TagName);
		}
    }
}
