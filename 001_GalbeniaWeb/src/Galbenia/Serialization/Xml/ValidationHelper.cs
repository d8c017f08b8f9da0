/*
 * Passed to an IValidation object's Validate after its element and children are read, so the
 * object can check its own properties; every error goes through the owning XmlSerializer and so
 * carries its current line, position and file name.
 */
namespace Galbenia.Serialization.Xml {
  public sealed class ValidationHelper {
    private object instance;
    private XmlSerializer serializer;
    internal ValidationHelper(XmlSerializer serializer, object instance) {
      this.serializer = serializer;
      if (instance == null)
        throw new System.ArgumentNullException("instance");
      this.instance = instance;
    }
    public void CheckMissingProperty(string name, object value) {
      if (IsNullOrEmpty(value))
        MissingProperty(name);
    }
    /// <summary>
    /// Null, a zero-length string and an ICollection with Count 0 are empty; other values, such as
    /// 0 or false, never are.
    /// </summary>
    public static bool IsNullOrEmpty(object value) {
      if (value == null) {
        return true;
      } else if (value is string) {
        return ((string)value).Length == 0;
      } else if (value is System.Collections.ICollection) {
        return ((System.Collections.ICollection)value).Count == 0;
      }
      return false;
    }
    public void MissingProperty(string name) {
      ThrowError("“{0}”必须指定“{1}”属性", instance.GetType().Name, name);
    }
    public void ThrowError(string format, params object[] args) {
      ThrowError(string.Format(format, args));
    }
    public void ThrowError(string message) {
      serializer.ThrowError(message);
    }
  }
}
