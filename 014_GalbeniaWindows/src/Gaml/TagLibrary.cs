using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;

namespace Galbenia.Windows.Gaml
{
    /// <summary>
    /// How a view's tag is built: its control type, whether its child elements are controls put
    /// into it, and the property that takes the form's server context value under the control's
    /// name.
    /// </summary>
    public class TagInfo
    {
        public Type Type { get; set; }

        public bool IsUIObjectContainer { get; set; }

        public string ServerContextPropName { get; set; }
    }

    /// <summary>
    /// The tags that views use under a prefix ("cc:FXGrid"). A tag registered by name only is the
    /// type of that name in the library's namespace, else in the library's assembly. The tags
    /// without a prefix are the framework's controls (Galbenia.Windows.Controls, then GraspControls).
    /// </summary>
    public class TagLibrary
    {
        static readonly Dictionary<string, TagLibrary> libraries = new Dictionary<string, TagLibrary>();
        static readonly TagLibrary framework = new TagLibrary(string.Empty);
        readonly Dictionary<string, TagInfo> tags = new Dictionary<string, TagInfo>();

        public TagLibrary(string prefix)
        {
            if (prefix == null) throw new ArgumentNullException("prefix");
            Prefix = prefix;
        }

        public string Prefix { get; private set; }

        /// <summary>
        /// Makes the library's tags usable in views; a library registered again under the same
        /// prefix replaces the earlier one.
        /// </summary>
        public static void Register(TagLibrary library)
        {
            if (library == null) throw new ArgumentNullException("library");
            libraries[library.Prefix] = library;
        }

        protected void RegisterTag(Type type)
        {
            if (type == null) throw new ArgumentNullException("type");
            RegisterTag(type.Name, new TagInfo { Type = type, IsUIObjectContainer = GetContentProperty(type) != null });
        }

        protected void RegisterTag(string name, TagInfo info)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException("name");
            if (info == null) throw new ArgumentNullException("info");
            tags[name] = info;
        }

        /// <summary>
        /// The tag of the prefix and name; null when no registered library knows it.
        /// </summary>
        internal static TagInfo FindTag(string prefix, string name)
        {
            TagLibrary library;
            if (string.IsNullOrEmpty(prefix)) library = framework;
            else if (!libraries.TryGetValue(prefix, out library)) return null;
            return library.FindTag(name);
        }

        TagInfo FindTag(string name)
        {
            TagInfo info;
            tags.TryGetValue(name, out info);
            if (info != null && info.Type != null) return info;
            Type type = this == framework ? FindFrameworkType(name) : FindOwnType(name);
            if (type == null) return null;
            if (info == null)
            {
                info = new TagInfo { IsUIObjectContainer = GetContentProperty(type) != null };
                tags[name] = info;
            }
            info.Type = type;
            return info;
        }

        Type FindOwnType(string name)
        {
            Assembly assembly = GetType().Assembly;
            return assembly.GetType(GetType().Namespace + "." + name)
                ?? assembly.GetTypes().FirstOrDefault(t => t.IsPublic && t.Name == name);
        }

        static Type FindFrameworkType(string name)
        {
            return typeof(TagLibrary).Assembly.GetType("Galbenia.Windows.Controls." + name) ?? typeof(TagLibrary).Assembly.GetType("GraspControls." + name);
        }

        /// <summary>
        /// The property that a type's child elements go into.
        /// </summary>
        internal static PropertyInfo GetContentProperty(Type type)
        {
            ContentPropertyAttribute content = (ContentPropertyAttribute)Attribute.GetCustomAttribute(type, typeof(ContentPropertyAttribute), true);
            return content == null ? null : GamlReader.FindProperty(type, content.Name);
        }
    }
}
