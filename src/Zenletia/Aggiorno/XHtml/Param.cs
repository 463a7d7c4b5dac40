/*
 * Maps a param element between an XmlElement and a node object, in both directions. ReadFrom
 * copies five attributes plus the optional unknownAttributes and decs children, and WriteTo writes
 * them back in the same order inside a param element in the urn:xhtml.ais namespace. Param has no
 * content: any further child is skipped on read and none is written.
 */
using System;
using System.Xml;
using System.Reflection;

// This is a thin node tree, meaning that it does not contains extra 
// temps or results values to the used to process the tree.
// This resembles closely a custom XML DOM library
namespace Zenletia.Aggiorno.XHtml {
	public class Param : BaseHtmlElement
{
		protected string _id; //document-wide unique id # IMPLIED
		protected string _name;
		protected string _value; //property value # IMPLIED
		protected string _valuetype; //How to interpret value
		protected string _type; //content type for value when valuetype=ref # IMPLIED

		public Param() : base() {}

		/// <summary>
		/// The this. prefix is needed because the parameters shadow the fields.
		/// </summary>
		public Param(string _id, string _name, string _value, string _valuetype, string _type) {
			this._id = _id;
			this._name = _name;
			this._value = _value;
			this._valuetype = _valuetype;
			this._type = _type;
		}

		public  virtual string Id {
			get{ return _id; }
			set{ _id=value; }
		}

		public  virtual string Name {
			get{ return _name; }
			set{ _name=value; }
		}

		public  virtual string Value {
			get{ return _value; }
			set{ _value=value; }
		}

		public  virtual string Valuetype {
			get{ return _valuetype; }
			set{ _valuetype=value; }
		}

		public  virtual string Type {
			get{ return _type; }
			set{ _type=value; }
		}

		/// <summary>
		/// Example: with children [decs, x], decs is taken at position 0 and x is never looked at,
		/// so x does not reappear on a later WriteTo.
		/// </summary>
		public static new AbstractSyntaxNode ReadFrom(XmlElement element)
		{
			Param _node = new Param();
			int childNo = 0;
			_node.Id = MyUtils.GetAttributeValue(element.Attributes["id"]);
			_node.Name = MyUtils.GetAttributeValue(element.Attributes["name"]);
			// The value is copied as text whatever valuetype says; no reference is resolved, even
			// when valuetype is ref.
			_node.Value = MyUtils.GetAttributeValue(element.Attributes["value"]);
			_node.Valuetype = MyUtils.GetAttributeValue(element.Attributes["valuetype"]);
			_node.Type = MyUtils.GetAttributeValue(element.Attributes["type"]);
			if(childNo < element.ChildNodes.Count && element.ChildNodes[childNo].LocalName == "unknownAttributes") {
				_node.UnknownAttributes = (UnknownAttributes) MyUtils.ReadSingleFrom(element.ChildNodes[childNo]);
				childNo++;
			}
			if(childNo < element.ChildNodes.Count && element.ChildNodes[childNo].LocalName == "decs") {
				_node.Decs = (Decs) MyUtils.ReadSingleFrom(element.ChildNodes[childNo]);
				childNo++;
			}
			return _node;
		}

		/// <summary>
		/// Attributes come before the optional blocks, as XmlWriter requires. With neither block
		/// set, WriteEndElement produces an empty, self-closing param tag.
		/// </summary>
		public override void WriteTo(XmlWriter w)
		{
			w.WriteStartElement("param", "urn:xhtml.ais");
			if(_id != null) {
				w.WriteAttributeString("id", this._id.ToString());
			}
			if(_name != null) {
				w.WriteAttributeString("name", this._name.ToString());
			}
			if(_value != null) {
				w.WriteAttributeString("value", this._value.ToString());
			}
			if(_valuetype != null) {
				w.WriteAttributeString("valuetype", this._valuetype.ToString());
			}
			if(_type != null) {
				w.WriteAttributeString("type", this._type.ToString());
			}
			if(this.UnknownAttributes != null) {
				this.UnknownAttributes.WriteTo(w);
			}
			if(this.Decs != null) {
				this.Decs.WriteTo(w);
			}
			w.WriteEndElement();
		}

		public override bool Equals(object obj)
		{
			 // Only the five attribute strings are compared, and IsAssignableFrom lets a subclass
			 // instance pass the type test.
			 return obj != null && typeof(Param).IsAssignableFrom(obj.GetType()) && MyUtils.CheckEqualObjects(_id, ((Param)obj)._id) && MyUtils.CheckEqualObjects(_name, ((Param)obj)._name) && MyUtils.CheckEqualObjects(_value, ((Param)obj)._value) && MyUtils.CheckEqualObjects(_valuetype, ((Param)obj)._valuetype) && MyUtils.CheckEqualObjects(_type, ((Param)obj)._type);
		}

		public override int GetHashCode()
		{
			 // Returns the base class hash unchanged; the five compared fields are not mixed in.
			 return base.GetHashCode();
		}
	}
}
