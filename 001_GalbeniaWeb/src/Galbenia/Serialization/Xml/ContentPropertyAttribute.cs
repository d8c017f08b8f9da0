using System;
using System.Collections.Generic;

namespace Galbenia.Serialization.Xml {
  /// <summary>
  /// 把 XML 中直接包含在根节点内的所有内容插入到 <see cref="Name"/> 属性对应的 IList 中。<br/>
  /// 支持类型：
  /// 1. IList 类型的只读属性且由类自己创建实例
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
  public sealed class ContentPropertyAttribute : Attribute {

    /// <summary>
    /// Name of a public instance property whose IList takes child elements that match no property.
    /// </summary>
    private string name;

    public ContentPropertyAttribute(string name) {
      // An empty name is rejected as well as null.
      if (string.IsNullOrEmpty(name))
        throw new ArgumentNullException("name");
      Name = name;
    }
    public string Name {
      get { return this.name; }
      private set { this.name = value; }
    }
  }
}
