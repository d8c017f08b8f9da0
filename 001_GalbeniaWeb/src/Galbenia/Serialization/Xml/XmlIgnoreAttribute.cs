/*
 * Keeps a property out of the XML when an object is serialized.
 */
using System;

namespace Galbenia.Serialization.Xml {
  [AttributeUsage(AttributeTargets.Property)]
  public class XmlIgnoreAttribute : Attribute {
    public XmlIgnoreAttribute() { }
  }
}
