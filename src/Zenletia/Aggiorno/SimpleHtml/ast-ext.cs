/*
 * Holds an attribute name and value with equality based on both strings, plus two constant marker
 * strings and a RemovedDecoration type that adds only a parameterless constructor to the XHtml Dec
 * base.
 */
using System;

using Zenletia.Aggiorno;


namespace Zenletia.Aggiorno.SimpleHtml
{
  public class AttributeData
  {
    public const String NULL_VALUE = "@@@@AISNullValue";
    public const String NULL_NAME = "@@@@AISNullName";

    private String name;
    private String value;

    public String Name
    {
      get { return name; }
      set { name = value; }
    }

    public String Value
    {
      get { return value; }
      set { this.value = value; }
    }

    public AttributeData(String name, String value)
    {
      this.name = name;
      this.value = value;
    }

    public override bool Equals(object obj)
    {
      if(obj is AttributeData)
      {        
        AttributeData o = (AttributeData)obj;
        // String == compares contents, so separate instances with the same name and value are
        // equal, and a null name or value matches only null.
        return o.name == name && o.value == value;
      }
      else return false;
    }
    
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

  }

  public class RemovedDecoration : Zenletia.Aggiorno.XHtml.Dec
  {
    public RemovedDecoration()
      : base()
    {
    }
  }
}
