/*
 * Holds one default value for a property; the serializer assigns it when the XML attribute is
 * absent and omits values equal to it when writing.
 */
using System;

namespace Galbenia.Serialization.Xml {
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class DefaultValueAttribute : Attribute {
    private object value;

    public DefaultValueAttribute(string value) {
      this.value = value;
    }
    public DefaultValueAttribute(int value) {
      this.value = value;
    }
    public DefaultValueAttribute(bool value) {
      this.value = value;
    }
    public DefaultValueAttribute(double value) {
      this.value = value;
    }
    /// <summary>
    /// Values of any other type are kept as given.
    /// </summary>
    public DefaultValueAttribute(object value) {
      this.value = value;
    }

    public object Value {
      get { return value; }
    }
  }
}
