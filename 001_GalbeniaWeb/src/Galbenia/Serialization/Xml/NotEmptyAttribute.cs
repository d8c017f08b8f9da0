/*
 * Marks a writable property that must be neither null nor empty once its element is read.
 */
using System;

namespace Galbenia.Serialization.Xml {
  /// <summary>
  /// 指定反序列化后内容不能为空，否则认为反序列化失败，
  /// 此时会抛出异常（并不会隐藏异常）
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class NotEmptyAttribute : Attribute {
    public NotEmptyAttribute() { }
  }
}
