/*
 * Defines four decoration nodes that move between XML elements in the "urn:deco.ais" namespace and
 * objects. Each class has a static ReadFrom that builds a fresh instance from an XmlElement's
 * attributes through its property setters, and a WriteTo that writes the same attributes back
 * under an element named after the class. Attributes are written only when their field holds a
 * value: non-null for strings, and anything but -1 for positions. Equals compares a single string
 * field through MyUtils.CheckEqualObjects and accepts instances of subclasses.
 */
namespace Zenletia.Aggiorno.Decorations
{
	using System.Xml;
	using System.Xml.XPath;
	using Zenletia.Aggiorno.XHtml;

	/// <summary>
	/// Holds an element name together with a separate closing name, both plain strings that may be
	/// null.
	/// </summary>
	public class OriginalNameDecoration: Dec {
		public OriginalNameDecoration() {}
		public OriginalNameDecoration(string _name) {			
			this._name = _name;
		}
		
		protected string _name ;
		protected string _closingName ;
		
		
		public virtual string Name {
			get {
				return this._name;
			}
			set {
				this._name = value;
			}
		}
		public virtual string ClosingName {
			get {
				return this._closingName;
			}
			set {
				this._closingName = value;
			}
		}

		#region ReadFromRegion
		/// <summary>
		/// Always creates an OriginalNameDecoration, never a subclass, and reads only the name and
		/// closingName attributes; the element's own name and children are not checked.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new OriginalNameDecoration {
				Name = MyUtils.GetAttributeValue(element.Attributes["name"]),
				ClosingName = MyUtils.GetAttributeValue(element.Attributes["closingName"])
				};
		}
		#endregion
		
		
		#region WriteToRegion
		/// <summary>
		/// When both fields are null, this writes an empty OriginalNameDecoration element. It reads
		/// the fields directly rather than the virtual properties, so a subclass overriding Name or
		/// ClosingName does not change what is written.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("OriginalNameDecoration", "urn:deco.ais");
			if ((null != _name)) {
				w.WriteAttributeString("name", _name.ToString());
			}
			if ((null != _closingName)) {
				w.WriteAttributeString("closingName", _closingName.ToString());
			}
			w.WriteEndElement();
		}
		#endregion


		#region Equals Section
		public override bool Equals(object obj)
		{			
			// Only the opening name takes part. ClosingName is ignored.
			return obj != null && typeof(OriginalNameDecoration).IsAssignableFrom(obj.GetType()) &&			
				MyUtils.CheckEqualObjects(this._name, ((OriginalNameDecoration)obj)._name);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion
	}
	
	/// <summary>
	/// Stores one reason string and uses the same read, write and equality pattern as
	/// OriginalNameDecoration.
	/// </summary>
	public class NonClosedTagDecoration: Dec {
		public NonClosedTagDecoration() {}
		public NonClosedTagDecoration(string _reason) {			
			this._reason = _reason;
		}
		
		protected string _reason ;
		
		
		public virtual string Reason {
			get {
				return this._reason;
			}
			set {
				this._reason = value;
			}
		}

		#region ReadFromRegion
		/// <summary>
		/// A missing reason attribute is handled by MyUtils.GetAttributeValue, and its result is
		/// stored as is.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			return new NonClosedTagDecoration {
				Reason = MyUtils.GetAttributeValue(element.Attributes["reason"])
				};
		}
		#endregion
		
		
		#region WriteToRegion
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("NonClosedTagDecoration", "urn:deco.ais");
			if ((null != _reason)) {
				w.WriteAttributeString("reason", _reason.ToString());
			}
			w.WriteEndElement();
		}
		#endregion


		#region Equals Section
		public override bool Equals(object obj)
		{			
			return obj != null && typeof(NonClosedTagDecoration).IsAssignableFrom(obj.GetType()) &&			
				MyUtils.CheckEqualObjects(this._reason, ((NonClosedTagDecoration)obj)._reason);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion
	}
	
	/// <summary>
	/// Adds a section string to the eight start and end positions inherited from
	/// PositionDecoration.
	/// </summary>
	public class SectionPositionDecoration: PositionDecoration {
		public SectionPositionDecoration() {}
		public SectionPositionDecoration(string _section) {			
			this._section = _section;
		}
		
		protected string _section ;
		
		
		public virtual string Section {
			get {
				return this._section;
			}
			set {
				this._section = value;
			}
		}
		#region ReadFromRegion
		/// <summary>
		/// Each missing position attribute becomes -1. WriteTo leaves out any position equal to -1,
		/// so an omitted attribute survives a round trip unchanged.
		/// </summary>
		public static AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			// For example, an element with only initialStartRow="3" and section="head" gives
			// InitialStartRow 3, Section "head", and -1 for the other seven positions.
			return new SectionPositionDecoration {
				InitialStartCol = MyUtils.GetIntegerAttributeValue(element.Attributes["initialStartCol"]),
				InitialStartRow = MyUtils.GetIntegerAttributeValue(element.Attributes["initialStartRow"]),
				InitialEndCol = MyUtils.GetIntegerAttributeValue(element.Attributes["initialEndCol"]),
				InitialEndRow = MyUtils.GetIntegerAttributeValue(element.Attributes["initialEndRow"]),
				FinalStartCol = MyUtils.GetIntegerAttributeValue(element.Attributes["finalStartCol"]),
				FinalStartRow = MyUtils.GetIntegerAttributeValue(element.Attributes["finalStartRow"]),
				FinalEndCol = MyUtils.GetIntegerAttributeValue(element.Attributes["finalEndCol"]),
				FinalEndRow = MyUtils.GetIntegerAttributeValue(element.Attributes["finalEndRow"]),
				Section = MyUtils.GetAttributeValue(element.Attributes["section"])
				};
		}
		#endregion
		
		
		#region WriteToRegion
		/// <summary>
		/// The positions are written in a fixed order, initial before final and column before row,
		/// which sets the attribute order in the output. Because -1 marks an absent value, a real
		/// position of -1 cannot be written.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("SectionPositionDecoration", "urn:deco.ais");
			if ((-1 !=_initialStartCol)) {
				w.WriteAttributeString("initialStartCol", _initialStartCol.ToString());
			}
			if ((-1 !=_initialStartRow)) {
				w.WriteAttributeString("initialStartRow", _initialStartRow.ToString());
			}
			if ((-1 !=_initialEndCol)) {
				w.WriteAttributeString("initialEndCol", _initialEndCol.ToString());
			}
			if ((-1 !=_initialEndRow)) {
				w.WriteAttributeString("initialEndRow", _initialEndRow.ToString());
			}
			if ((-1 !=_finalStartCol)) {
				w.WriteAttributeString("finalStartCol", _finalStartCol.ToString());
			}
			if ((-1 !=_finalStartRow)) {
				w.WriteAttributeString("finalStartRow", _finalStartRow.ToString());
			}
			if ((-1 !=_finalEndCol)) {
				w.WriteAttributeString("finalEndCol", _finalEndCol.ToString());
			}
			if ((-1 !=_finalEndRow)) {
				w.WriteAttributeString("finalEndRow", _finalEndRow.ToString());
			}
			// A null section is left out, so reading the element back gives whatever
			// GetAttributeValue returns for a missing attribute.
			if ((null != _section)) {
				w.WriteAttributeString("section", _section.ToString());
			}
			w.WriteEndElement();
		}
		#endregion


		#region Equals Section
		public override bool Equals(object obj)
		{			
			// Compares only the section. The start and end positions are not part of equality.
			return obj != null && typeof(SectionPositionDecoration).IsAssignableFrom(obj.GetType()) &&			
				MyUtils.CheckEqualObjects(this._section, ((SectionPositionDecoration)obj)._section);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion
	}

    /// <summary>
    /// Has the same shape as NonClosedTagDecoration but is a separate type. Each Equals requires
    /// its own type, so instances of the two never compare equal, even when their reasons match.
    /// </summary>
    public class AttributeMalformation : Dec
    {
        public AttributeMalformation() { }
        public AttributeMalformation(string _reason)
        {
            this._reason = _reason;
        }

        protected string _reason;


        public virtual string Reason
        {
            get
            {
                return this._reason;
            }
            set
            {
                this._reason = value;
            }
        }

        #region ReadFromRegion
        public static AbstractSyntaxNode ReadFrom(XmlElement element)
        {
            return new AttributeMalformation
            {
                Reason = MyUtils.GetAttributeValue(element.Attributes["reason"])
            };
        }
        #endregion


        #region WriteToRegion
        /// <summary>
        /// The element name has no Decoration suffix, unlike the other three classes. Anything that
        /// looks up readers by element name must use this exact name.
        /// </summary>
        public override void WriteTo(XmlWriter w)
        {
            w.WriteStartElement("AttributeMalformation", "urn:deco.ais");
            if ((null != _reason))
            {
                w.WriteAttributeString("reason", _reason.ToString());
            }
            w.WriteEndElement();
        }
        #endregion


        #region Equals Section
        public override bool Equals(object obj)
        {
            // A null obj is unequal. Subclasses of AttributeMalformation compare equal when their
            // reasons match.
            return obj != null && typeof(AttributeMalformation).IsAssignableFrom(obj.GetType()) &&
                MyUtils.CheckEqualObjects(this._reason, ((AttributeMalformation)obj)._reason);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
