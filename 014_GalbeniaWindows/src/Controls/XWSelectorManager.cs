using System;
using System.Collections.Generic;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// How a registered selector's base data is organised.
    /// </summary>
    public enum XWSelectorKind
    {
        /// <summary>A plain list.</summary>
        List,
        /// <summary>A tree in which each record has one parent.</summary>
        SingleParentKind,
    }

    /// <summary>
    /// The selectors of the base-data types: the client registers each type's XWSelector class at
    /// start, and each XWSelectorEdit of that TypeName creates one.
    /// </summary>
    public static class XWSelectorManager
    {
        /// <summary>
        /// One registered base-data type.
        /// </summary>
        public class SelectorInfo
        {
            public string TypeName { get; internal set; }

            public Type SelectorType { get; internal set; }

            public string DisplayName { get; internal set; }

            public XWSelectorKind SelectorKind { get; internal set; }

            public string BaseInfoTypeName { get; internal set; }
        }

        static readonly Dictionary<string, SelectorInfo> selectors = new Dictionary<string, SelectorInfo>(StringComparer.OrdinalIgnoreCase);

        public static void RegisterSelector(string typeName, Type selectorType)
        {
            RegisterSelector(typeName, selectorType, typeName, XWSelectorKind.List, typeName);
        }

        /// <summary>
        /// Registers (or replaces) the selector class of a base-data type.
        /// </summary>
        public static void RegisterSelector(string typeName, Type selectorType, string displayName, XWSelectorKind selectorKind, string baseInfoTypeName)
        {
            if (string.IsNullOrEmpty(typeName)) throw new ArgumentNullException("typeName");
            if (selectorType == null || !typeof(XWSelector).IsAssignableFrom(selectorType))
            {
                throw new ArgumentException(string.Format("选择器类型“{0}”不是 XWSelector", selectorType), "selectorType");
            }
            selectors[typeName] = new SelectorInfo
            {
                TypeName = typeName,
                SelectorType = selectorType,
                DisplayName = displayName,
                SelectorKind = selectorKind,
                BaseInfoTypeName = baseInfoTypeName,
            };
        }

        /// <summary>
        /// The registration of a type, or null.
        /// </summary>
        public static SelectorInfo FindSelector(string typeName)
        {
            SelectorInfo info;
            return typeName != null && selectors.TryGetValue(typeName, out info) ? info : null;
        }

        /// <summary>
        /// A new selector of the type's registered class, or null for an unregistered type.
        /// </summary>
        public static XWSelector CreateSelector(string typeName)
        {
            SelectorInfo info = FindSelector(typeName);
            return info == null ? null : (XWSelector)Activator.CreateInstance(info.SelectorType);
        }
    }
}
