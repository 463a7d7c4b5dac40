/*
 * Adds a name to the ASP.NET base node. The directive types derive from it, set the name through
 * Name in their ReadFrom methods and read _name directly in their WriteTo methods. Its own WriteTo
 * writes a Directive element, and its Equals compares only the names of two Directive instances,
 * subclasses included.
 */
using System;

namespace Zenletia.Aggiorno.AspNet
{
	public class Directive : Zenletia.Aggiorno.AspNet.BaseAspNetElement
	{
		protected string _name;
		
		public Directive() : base() {}
        
		public Directive(string _name) : base() 
		{
			this._name = _name;
		}

		public virtual string Name
		{
			get { return _name; }
			set { this._name = value;}
		}

		public override void WriteTo(System.Xml.XmlWriter w) 
		{
			w.WriteStartElement("Directive","urn:asp.ais");
			if (_name != null)
			{
				w.WriteAttributeString("name", _name );
			}
			if (UnknownAttributes != null)
			{
				UnknownAttributes.WriteTo(w);
			}
			if (Decs != null)
			{
				Decs.WriteTo(w);
			}

			w.WriteEndElement();
		}

		public override bool Equals(Object obj)
		{
			if ( obj != null && typeof(Directive).IsAssignableFrom(obj.GetType())
				&& MyUtils.CheckEqualObjects(_name, ((Directive)obj)._name))
				return true;
			else 
				return false;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
