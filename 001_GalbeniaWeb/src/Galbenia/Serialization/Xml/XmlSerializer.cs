/*
 * Converts objects to and from XML by reflection. Writing emits one element per object named after
 * its type, simple public properties as attributes, then object and list properties as child
 * elements. Reading walks an XmlReader with a stack mirroring the open elements: each tag becomes
 * a property value of the parent, an item of its ContentProperty list, or an instance of the class
 * the tag names, gets its attributes, and is validated when it closes. Root object, namespace,
 * root type, last position and the content list cache live in fields and stay set between calls.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Xml;
using Galbenia.Common;
using System.IO;

namespace Galbenia.Serialization.Xml {
  /// <summary>
  /// XML序列化和反序列化，类似于官方的 <see cref="System.Xml.Serialization.XmlSerializer"/>
  /// </summary>
  public class XmlSerializer {

    private object rootObj;
    private string rootNamespace;
    public string Serialize(object obj) {
      return Serialize(obj, (string)null);
    }
    public string Serialize(object obj, string rootNamespace) {
      StringBuilder result = new StringBuilder();
      Serialize(obj, result, rootNamespace);
      return result.ToString();
    }
    public void Serialize(object obj, System.Text.StringBuilder output) {
      Serialize(obj, output, null);
    }
    /// <summary>
    /// Writes with two-space indentation and no XML declaration, appending to whatever output
    /// already holds.
    /// </summary>
    public void Serialize(object obj, System.Text.StringBuilder output, string rootNamespace) {
      if (obj == null) {
        throw new ArgumentNullException("obj");
      }

      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Indent = true;
      settings.IndentChars = "  ";
      settings.OmitXmlDeclaration = true;

      rootObj = obj;
      this.rootNamespace = rootNamespace;

      using (XmlWriter writer = XmlWriter.Create(output, settings)) {
        writer.WriteStartDocument();
        SerializeObject(obj, writer);
        writer.WriteEndDocument();
      }
    }

    /// <summary>
    /// Used only to label errors: ThrowError passes it on, and Deserialize copies it into
    /// exceptions that have none.
    /// </summary>
    private string filename;
    public string Filename {
      get { return filename; }
      set { filename = value; }
    }

    /// <summary>
    /// The root tag must name a class in T's namespace and assembly, and the resulting object must
    /// be castable to T.
    /// </summary>
    public T Deserialize<T>(string input) {
      return (T)Deserialize(input, typeof(T));
    }

    /// <param name="type">the type of data you expect to be returned</param>
    /// <exception cref="XmlSerializerException">if error occur</exception>
    private object Deserialize(string input, Type type) {
      // Thrown before the try block, so it reaches the caller without being wrapped.
      if (string.IsNullOrEmpty(input)) {
        throw new ArgumentNullException("input");
      }
      rootType = type;
      try {
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.IgnoreWhitespace = true;
        settings.IgnoreComments = true;

        using (XmlReader reader = XmlReader.Create(new StringReader(input), settings)) {
          return Parse(reader);
        }
      } catch (XmlSerializerException e) {
        // Only a missing line, position or file name is filled in, from the last tag Parse
        // recorded, so a location already set is kept.
        if (e.LineNumber == 0) {
          e.LineNumber = lineNumber;
        }
        if (e.LinePosition == 0) {
          e.LinePosition = linePosition;
        }

        if (string.IsNullOrEmpty(e.Filename)) {
          e.Filename = Filename;
        }
        throw;
      } catch (Exception e) {
        // Anything else, such as an XmlException from malformed input or a FormatException from a
        // bad number, is wrapped; Message then shows the XmlException's own position.
        throw new XmlSerializerException(e);
      }
    }

    /// <summary>
    /// Each start tag pushes one entry and each end tag, or the start of an empty element, pops
    /// one, so the top is the parent of the next element; the first object created is returned.
    /// </summary>
    private object Parse(XmlReader reader) {
      Stack<object> objectStack = new Stack<object>();
      object obj = null;
      while (reader.Read()) {
        switch (reader.NodeType) {
          case XmlNodeType.Element:
            string elementName = reader.LocalName;
            bool isEmpty = reader.IsEmptyElement;
            IXmlLineInfo info = reader as IXmlLineInfo;
            lineNumber = info.LineNumber;
            linePosition = info.LinePosition;

            // Names keep any prefix, so only plain names can match a property in DeserializeTo.
            XmlAttributes attributes = new XmlAttributes();
            if (reader.MoveToFirstAttribute()) {
              do {
                attributes.Add(reader.Name, reader.Value);
              } while (reader.MoveToNextAttribute());
            }

            object lastText = null;
            if (objectStack.Count > 0) {
              lastText = objectStack.Peek();
            }
            object newObj = TryCreateNewObject(lastText, elementName);
            objectStack.Push(newObj);
            if (newObj != null) {
              // Attributes are set before any child is read, so Validate later sees both.
              DeserializeTo(newObj, attributes);
              // A child of a list property's element becomes an item of that list; ContentProperty
              // items were already added by TryCreateNewObject.
              if (lastText is IList) {
                (lastText as IList).Add(newObj);
              }
              if (obj == null) {
                obj = newObj;
              }
            }

            // An empty element has no EndElement, so it is popped here.
            // Validation runs once the element's children have been read.
            if (isEmpty) {
              ValidateObject(objectStack.Pop());
            }
            break;
          case XmlNodeType.EndElement:
            // Validation errors of an element with children point at its end tag.
            lineNumber = ((IXmlLineInfo)reader).LineNumber;
            linePosition = ((IXmlLineInfo)reader).LinePosition;
            ValidateObject(objectStack.Pop());
            break;
          // Values must be given as attributes; any text or CDATA inside an element is an error.
          case XmlNodeType.Text:
          case XmlNodeType.CDATA:
            ThrowError("不支持嵌入文本“{0}”", reader.Value);
            break;
          case XmlNodeType.Attribute:
          case XmlNodeType.Whitespace:
          case XmlNodeType.SignificantWhitespace:
            break;
        }
      }
      return obj;
    }

    /// <summary>
    /// Maps each object, by the dictionary's default comparer, to its ContentProperty list or null,
    /// so the attribute lookup runs once per object; Serialize uses it too.
    /// </summary>
    private IDictionary<object, IList> contentListCache = new Dictionary<object, IList>();
    /// <summary>
    /// Resolves a child tag in order: a public property of the parent with that name, then the
    /// parent's ContentProperty list, then a class named by the tag. Example: under an object with
    /// list property Items, &lt;Items&gt; returns that existing list, and a &lt;Foo&gt; inside it
    /// becomes a new Foo.
    /// </summary>
    private object TryCreateNewObject(object lastObject, string tagOrPropName) {
      if (lastObject == null) {
        return TryCreateInstance(tagOrPropName);
      } else {
        IList orgList = null;
        BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Public;
        Type lastType = lastObject.GetType();
        PropertyInfo propertyInfo = lastType.GetProperty(tagOrPropName, bindingFlags);
        if (propertyInfo != null) {
          Type propType = propertyInfo.PropertyType;
          if (typeof(IList).IsAssignableFrom(propType)) {
            // List properties are filled in place, never replaced, so the class must create the
            // list itself; a null list is an error.
            object newObject = propertyInfo.GetValue(lastObject, null);
            if (newObject == null) {
              ThrowError("“{0}.{1}”属性值为IList类型，该属性必须只读并且实例由类自己提供", lastType.Name, tagOrPropName);
            }
            return newObject;
          } else if (typeof(IDictionary).IsAssignableFrom(propType) || typeof(IEnumerable).IsAssignableFrom(propType)) {
            NotSupportedType(propType);
            return null;
          } else {
            // Any other property type gets a new instance from its parameterless constructor,
            // replacing the current value, so the property needs a setter.
            object newObject = Activator.CreateInstance(propType);
            propertyInfo.SetValue(lastObject, newObject, null);
            return newObject;
          }
        } else if (TryGetContentList(lastObject, out orgList)) {
          // Here the tag names the item's class; the item is added before its attributes are set.
          object newObject = TryCreateInstance(tagOrPropName);
          orgList.Add(newObject);
          return newObject;
        } else {
          // Attached to nothing here unless the parent is a list, which Parse handles.
          return TryCreateInstance(tagOrPropName);
        }
      }
    }

    /// <returns>如果类不支持 <see cref="ContentPropertyAttribute"/>，则返回 <c>false</c></returns>
    private bool TryGetContentList(object lastObject, out IList contentList) {
      // ContentPropertyAttribute may be inherited; a named property that is missing or holds no
      // IList instance is an error.
      if (!contentListCache.TryGetValue(lastObject, out contentList)) {
        contentList = null;
        Type lastType = lastObject.GetType();
        object[] contentPropAttr = lastType.GetCustomAttributes(typeof(ContentPropertyAttribute), true);
        if (contentPropAttr.Length > 0) {
          ContentPropertyAttribute attr = (ContentPropertyAttribute)contentPropAttr[0];
          BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Public;
          PropertyInfo propertyInfo = lastType.GetProperty(attr.Name, bindingFlags);
          if (propertyInfo != null) {
            Type propType = propertyInfo.PropertyType;
            object propValue = propertyInfo.GetValue(lastObject, null);
            contentList = propValue as IList;
            if (contentList == null) {
              ThrowError("“{0}.{1}”属性值必须为IList类型，该属性必须只读并且实例由类自己提供", lastType.Name, attr.Name);
            }
          } else {
            ThrowError("“{0}.{1}”属性不存在", lastType.Name, attr.Name);
          }
        }
        // Null is cached too, so this object is not inspected again.
        contentListCache[lastObject] = contentList;
      }
      return contentList != null;
    }

    /// <param name="tagName">标签名称</param>
    /// <exception cref="XmlSerializerException">找不到类的时候抛出</exception>
    private object TryCreateInstance(string tagName) {
      // Only the root type's assembly and namespace are searched: with root type A.B.Order, tag
      // Line resolves to A.B.Line; nested types are not found this way.
      string typeName = rootType.Namespace + '.' + tagName;
      Type type = rootType.Assembly.GetType(typeName, false);
      if (type == null) {
        ThrowError("找不到“{0}”对应的类“{1}”", tagName, typeName);
      }
      return Activator.CreateInstance(type);
    }

    /// <summary>
    /// Sets each writable simple property from the attribute with the same case-sensitive name or
    /// else from its DefaultValueAttribute; a property with neither keeps its constructor value.
    /// </summary>
    private void DeserializeTo(object obj, XmlAttributes attributes) {
      BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
      Type type = obj.GetType();
      PropertyInfo[] props = type.GetProperties(flags);
      foreach (PropertyInfo prop in props) {
        if (!prop.CanWrite) {
          continue;
        }
        string name = prop.Name;
        Type propType = prop.PropertyType;
        Type underlyingType;

        if (IsSimpleType(propType, out underlyingType)) {
          string strValue;
          if (!attributes.TryGetValue(name, out strValue)) {
            strValue = null;
          }

          object value;
          if (GetXmlAttrValue(prop, underlyingType, strValue, out value)) {
            prop.SetValue(obj, value, null);
          }
        }
      }
    }
    /// <summary>
    /// Only writable properties are checked; the message matches ValidationHelper.MissingProperty.
    /// </summary>
    private void ValidateNotEmptyProperties(object obj) {
      BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
      Type type = obj.GetType();
      PropertyInfo[] props = type.GetProperties(flags);
      foreach (PropertyInfo prop in props) {
        if (!prop.CanWrite) {
          continue;
        }
        if (prop.IsDefined(typeof(NotEmptyAttribute), true)) {
          object value = prop.GetValue(obj, null);
          if (ValidationHelper.IsNullOrEmpty(value))
            ThrowError("“{0}”必须指定“{1}”属性", obj.GetType().Name, prop.Name);
        }
      }
    }

    /// <summary>
    /// The NotEmpty check runs before the object's own Validate, which gets a new helper bound to
    /// this serializer.
    /// </summary>
    private void ValidateObject(object obj) {
      if (obj == null) {
        return;
      }
      ValidateNotEmptyProperties(obj);
      IValidation validation = obj as IValidation;
      if (validation != null) {
        validation.Validate(new ValidationHelper(this, obj));
      }
    }

    /// <summary>
    /// Returns false, leaving the property untouched, when there is neither value nor default, or
    /// an enum name does not parse; other types use Convert.ChangeType with the current culture, so
    /// a bad number throws FormatException.
    /// </summary>
    private static bool GetXmlAttrValue(MemberInfo member, Type type, string strValue, out object value) {
      value = null;
      // byte[] and char[] are refused even when no value is present.
      if (type == typeof(byte[]) || type == typeof(char[])) {
        NotSupportedType(type);
      }
      if (strValue != null) {
        if (type.IsEnum) {
          try {
            value = Enum.Parse(type, strValue);
          } catch (ArgumentException) {
            return false;
          }
        } else {
          value = Convert.ChangeType(strValue, type);
        }
        return true;
      }
      bool hasDefault = GetDefaultValueFromAttribute(member, out value);
      // A default is converted to the property type, for example int 5 to double 5; enum defaults
      // are used as stored.
      if (hasDefault && value != null && !type.IsEnum) {
        value = Convert.ChangeType(value, type);
      }
      return hasDefault;
    }

    private void ThrowError(string format, params object[] args) {
      ThrowError(string.Format(format, args));
    }
    internal void ThrowError(string message) {
      throw new XmlSerializerException(message, lineNumber, linePosition, Filename);
    }

    /// <summary>
    /// The tag is the runtime type's simple name, the same name TryCreateInstance looks up when
    /// reading back.
    /// </summary>
    private void SerializeObject(object obj, XmlWriter writer) {
      Type objType = obj.GetType();
      string tagName = GetTagName(objType);
      SerializeObject(tagName, objType, obj, writer);
    }
    /// <summary>
    /// tagName is the property name for a single-object property, else the type name; properties
    /// are read from type, which may be the declared type.
    /// </summary>
    private void SerializeObject(string tagName, Type type, object obj, XmlWriter writer) {
      if (obj == rootObj && !string.IsNullOrEmpty(rootNamespace)) {
        writer.WriteStartElement(tagName, rootNamespace);
      } else {
        writer.WriteStartElement(tagName);
      }
      WriteProperties(obj, type, writer);
      writer.WriteEndElement();
    }

    /// <summary>
    /// Simple types are written and read as attributes; an enum counts when ReflectionUtils reports
    /// an enum underlying type.
    /// </summary>
    private static bool IsSimpleType(Type propType, out Type underlyingType) {
      return ReflectionUtils.IsPrimitiveType(propType, out underlyingType) || underlyingType.IsEnum;
    }

    /// <summary>
    /// Written only when non-null, without XmlIgnore, and either writable or holding an IList, so
    /// read-only lists still round-trip.
    /// </summary>
    private static bool GetPropNeedWrite(PropertyInfo prop, Type propType, object value) {
      if (value == null) {
        return false;
      }
      IList listValue = value as IList;
      if ((prop.CanWrite || listValue != null) && !prop.IsDefined(typeof(XmlIgnoreAttribute), false)) {
        return true;
      } else {
        return false;
      }
    }
    /// <summary>
    /// DateTime goes through DateUtils.DateTimeToStr; other values use ToString in the current
    /// culture, with booleans lowered to true or false.
    /// </summary>
    private string GetPropStr(object value, Type type) {
      if (type == typeof(byte[]) || type == typeof(char[])) {
        NotSupportedType(type);
      }
      if (type == typeof(DateTime)) {
        // 日期转换 保证读写 * 做到一致 DateTime
        return DateUtils.DateTimeToStr(value);
      } else {
        object propertyValue = value.ToString();
        if (value is Boolean) {
          propertyValue = ((string)propertyValue).ToLower();
        }
        return (string)propertyValue;
      }
    }

    /// <summary>
    /// Throws InvalidOperationException; during Deserialize it is wrapped in
    /// XmlSerializerException, during Serialize it reaches the caller as is.
    /// </summary>
    private static void NotSupportedType(Type type) {
      throw new InvalidOperationException("不支持类型 " + type.FullName);
    }

    /// <summary>
    /// Decides which simple values Serialize may omit: a DefaultValueAttribute first, nothing for
    /// generic types such as Nullable&lt;int&gt;, 0 for numbers and false for bool. Example: an int
    /// property holding 0 with no attribute is omitted, and reading it back leaves the
    /// constructor's value.
    /// </summary>
    private static object GetDefaultValue(MemberInfo member, Type type, Type underlyingType) {
      object value;
      if (GetDefaultValueFromAttribute(member, out value)) {
        return value;
      } else if (type.IsGenericType) {
        return null;
      } else if (underlyingType == typeof(int) || underlyingType == typeof(decimal) ||
          underlyingType == typeof(long) || underlyingType == typeof(ulong) ||
          underlyingType == typeof(byte) || underlyingType == typeof(uint) ||
          underlyingType == typeof(double) || underlyingType == typeof(float) ||
          underlyingType == typeof(sbyte) || underlyingType == typeof(short) ||
          underlyingType == typeof(ushort)) {
        return 0;
      } else if (underlyingType == typeof(bool)) {
        return false;
      }
      return null;
    }
    /// <summary>
    /// Only an attribute declared directly on the member counts; a null value still counts as a
    /// default.
    /// </summary>
    private static bool GetDefaultValueFromAttribute(MemberInfo member, out object answer) {
      object[] attributes = member.GetCustomAttributes(typeof(DefaultValueAttribute), false);
      if (attributes.Length > 0) {
        answer = (attributes[0] as DefaultValueAttribute).Value;
        return true;
      } else {
        answer = null;
        return false;
      }
    }
    private static string GetTagName(Type type) {
      return type.Name;
    }
    private class XmlAttributes : Dictionary<string, string> { }
    /// <summary>
    /// Two passes, because XML attributes must precede child elements: first simple properties as
    /// attributes, then object and list properties as children.
    /// </summary>
    private void WriteProperties(object obj, Type type, XmlWriter writer) {
      BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
      PropertyInfo[] props = type.GetProperties(flags);

      foreach (PropertyInfo prop in props) {
        Type propType = prop.PropertyType;
        object value = prop.GetValue(obj, null);
        if (!GetPropNeedWrite(prop, propType, value)) { continue; }
        string name = prop.Name;
        Type underlyingType;

        if (IsSimpleType(propType, out underlyingType)) {
          bool saveValue = true;
          object defaultValue = GetDefaultValue(prop, propType, underlyingType);
          if (defaultValue != null) {
            defaultValue = Convert.ChangeType(defaultValue, underlyingType);
            // Equals compares boxed values of the exact type, which is why the default was first
            // converted, e.g. int 0 to double 0.
            if (defaultValue.Equals(value)) {
              saveValue = false;
            }
          }
          if (saveValue) {
            string strValue = GetPropStr(value, underlyingType);
            writer.WriteAttributeString(name, strValue);
          }
        }
      }
      IList contentList;
      // The object's ContentProperty list or null, compared by reference below.
      TryGetContentList(obj, out contentList);
      foreach (PropertyInfo prop in props) {
        Type propType = prop.PropertyType;
        object value = prop.GetValue(obj, null);
        if (!GetPropNeedWrite(prop, propType, value)) { continue; }
        string name = prop.Name;
        Type underlyingType;

        if (!IsSimpleType(propType, out underlyingType)) {
          IList listValue = value as IList;
          if (listValue != null) {
            // ContentProperty items go straight inside the parent, as TryCreateNewObject reads
            // them; other lists get a wrapper element named after the property.
            bool isContentList = listValue == contentList;
            if (!isContentList) {
              writer.WriteStartElement(name);
            }
            foreach (object item in listValue) {
              if (item != null) {
                SerializeObject(item, writer);
              }
            }
            if (!isContentList) {
              writer.WriteEndElement();
            }
          } else if (value is IDictionary || value is IEnumerable) {
            // string is a simple type and never gets here; other non-list dictionaries and
            // enumerables are refused.
            NotSupportedType(propType);
          } else {
            // A single object's element is named after the property, and reading it back creates
            // the declared property type.
            SerializeObject(name, propType, value, writer);
          }
        }
      }
    }

    // error-relative
    private int lineNumber;
    private int linePosition;

    private Type rootType;
  }

  /// <summary>
  /// Message appends line and position, plus the file name when known, only when the line is
  /// positive; an inner XmlException's own location wins over the stored one.
  /// </summary>
  public class XmlSerializerException : Exception {
    private int lineNumber;
    private int linePosition;
    private string filename;
    internal XmlSerializerException(string message)
      : base(message) {
    }
    internal XmlSerializerException(string message, int lineNumber, int linePosition, string filename)
      : base(message) {
      this.lineNumber = lineNumber;
      this.linePosition = linePosition;
      this.filename = filename;
    }
    internal XmlSerializerException(Exception innerException)
      : base(innerException.Message, innerException) {
    }
    internal XmlSerializerException(string message, Exception innerException)
      : base(message, innerException) {
    }
    public override string Message {
      get {
        XmlException xmlEx = this.InnerException as XmlException;
        if (xmlEx != null) {
          return base.Message + FormatLineInfo(xmlEx.LineNumber, xmlEx.LinePosition, xmlEx.SourceUri);
        } else {
          return base.Message + FormatLineInfo(this.lineNumber, this.linePosition, this.filename);
        }
      }
    }
    private static string FormatLineInfo(int lineNumber, int linePosition, string filename) {
      if (lineNumber > 0) {
        string message = string.Format("，在行 {0}，位置 {1}", lineNumber, linePosition);
        if (!string.IsNullOrEmpty(filename)) {
          message = string.Format("{0}, 文件“{1}”", message, filename);
        }
        return message;
      }
      return null;
    }
    public int LineNumber {
      get { return lineNumber; }
      internal set { lineNumber = value; }
    }
    public int LinePosition {
      get { return linePosition; }
      internal set { linePosition = value; }
    }
    public string Filename {
      get { return filename; }
      internal set { filename = value; }
    }
  }
}
