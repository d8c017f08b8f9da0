using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Script.Internal;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// A compiled script: text, expressions and tags that write into an HtmlTextWriter.
    /// </summary>
    public interface IScript
    {
        IScript Compile();

        void Run(ScriptContext context, HtmlTextWriter writer);
    }

    /// <summary>
    /// An expression of a script ("${order.total > 0}"), evaluated against the variables of a
    /// context.
    /// </summary>
    public interface IExpression
    {
        object Evaluate(ScriptContext context);

        bool EvaluateAsBool(ScriptContext context);

        string EvaluateAsString(ScriptContext context);

        IEnumerator EvaluateAsEnumerator(ScriptContext context);
    }

    /// <summary>
    /// A tag that takes any attribute, not only its properties.
    /// </summary>
    public interface IDynaTag : ITag
    {
        void SetAttribute(string name, object value);

        Type GetAttributeType(string name);
    }

    /// <summary>
    /// Makes the tag of an element.
    /// </summary>
    public interface ITagFactory
    {
        ITag CreateTag(string name, XmlAttributes attributes);
    }

    /// <summary>
    /// The tags of one XML namespace of scripts. Libraries registered with Register serve every
    /// script; a context can hold its own as well.
    /// </summary>
    public abstract class TagLibrary
    {
        private static readonly Hashtable libraries = Hashtable.Synchronized(new Hashtable());
        private readonly Dictionary<string, ITagFactory> factories = new Dictionary<string, ITagFactory>(StringComparer.OrdinalIgnoreCase);

        public static void Register(string namespaceURI, TagLibrary library)
        {
            libraries[namespaceURI] = library;
        }

        public static TagLibrary GetTagLibrary(string namespaceURI)
        {
            return GetStatic(namespaceURI) as TagLibrary;
        }

        public static object GetStatic(string namespaceURI)
        {
            return namespaceURI == null ? null : libraries[namespaceURI];
        }

        public static bool IsRegistered(string namespaceURI)
        {
            return namespaceURI != null && libraries.ContainsKey(namespaceURI);
        }

        public void RegisterTag(string name, Type type)
        {
            if (!typeof(ITag).IsAssignableFrom(type))
            {
                throw new ArgumentException(type.FullName + " 不是标签类型");
            }
            factories[name] = new DefaultTagFactory(type);
        }

        public void RegisterTag(Type type)
        {
            RegisterTag(type.Name, type);
        }

        /// <summary>
        /// The factory of the tag name, or null when the library has no such tag.
        /// </summary>
        public virtual ITagFactory GetTagFactory(string name)
        {
            ITagFactory factory;
            return factories.TryGetValue(name, out factory) ? factory : null;
        }
    }
}
