/*
 * List of facades or entities for one interface, indexed by name after RefreshCache. At most one
 * unnamed object becomes the default, and named objects go into a dictionary. A second default or
 * a repeated name throws, naming both plugins involved.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Framework.Models.Server;
namespace Galbenia.Web.Framework.Plugins
{
    /// <summary>
    /// Facade或Entity列表
    /// </summary>
    abstract class ObjectCollectionBase : List<ObjectBase>
    {
        private ObjectBase defaultObject;
        private string interfaceName;

        #region 属性
        public void RefreshCache()
        {
            foreach (ObjectBase objectBase in this)
            {
                // Names are matched exactly and case-sensitively by the dictionary's default
                // comparer.
                string key = objectBase.Name;
                if (string.IsNullOrEmpty(key))
                {
                    if (defaultObject != null)
                    {
                        throw new InvalidOperationException(string.Format(
                            "处理插件“{2}”时发现接口“{0}”的默认{1}已经在插件“{3}”中定义",
                            Interface, objectBase.GetType().Name, objectBase.Plugin.Name, defaultObject.Plugin.Name));
                    }
                    defaultObject = objectBase;
                    continue;
                }

                ObjectBase oldValue;
                // The cache and the default persist between calls, so a second pass over items
                // already cached reports them as duplicates.
                if (nameCache.TryGetValue(key, out oldValue))
                {
                    throw new InvalidOperationException(string.Format(
                        "处理插件“{3}”时发现接口“{0}”，Key=“{1}”的{2}已经在插件“{4}”中定义",
                        Interface, key, objectBase.GetType().Name, objectBase.Plugin.Name, oldValue.Plugin.Name));
                }

                nameCache[key] = objectBase;
            }
        }
        public string Interface
        {
            get { return interfaceName; }
            set { interfaceName = value; }
        }
        public ObjectBase DefaultObject
        {
            get { return defaultObject; }
        }
        #endregion
        #region 构造函数
        protected ObjectCollectionBase()
        {
        }
        #endregion
        #region nameCache
        private IDictionary<string, ObjectBase> nameCache = new Dictionary<string, ObjectBase>();
        public bool TryGetObject(string name, out ObjectBase obj)
        {
            // A null or empty name throws; the default object is reached through DefaultObject
            // instead.
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("key");
            return nameCache.TryGetValue(name, out obj);
        }
        #endregion
    }
}
