/*
 * Shared configuration model for facades and entities, filled by deserialization through the Items
 * content property and the string properties. Setting Plugin triggers DoInit, so the items and
 * AfterCreating must already be in place. DoInit collects Property items and splits type strings
 * into a full name and an assembly name, defaulting the assembly to the plugin's.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Galbenia.Serialization.Xml;
namespace Galbenia.Web.Framework.Models.Server
{
    [ContentProperty("Items")]
    public abstract class ObjectBase
    {
        #region 字段
        IList items = new ArrayList();
        IList<Property> properties;
        Plugin plugin;
        private string name;
        private string interfaceName;
        private string afterCreating;
        string afterCreatingTypeFullname;
        string afterCreatingTypeAssemblyName;
        #endregion

        #region 属性
        /// <summary>
        /// Facade或Entity的名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Facade或Entity对应的接口类型
        /// </summary>
        [NotEmpty]
        public string Interface
        {
            get { return interfaceName; }
            set { interfaceName = value; }
        }
        /// <summary>
        /// Facade或Entity的构造项
        /// </summary>
        public IList Items
        {
            get { return items; }
        }
        /// <summary>
        /// Null until DoInit has run.
        /// </summary>
        internal IList<Property> Properties
        {
            get { return properties; }
        }
        /// <summary>
        /// Facade或Entity创建之后处理类型
        /// </summary>
        public string AfterCreating
        {
            get { return afterCreating; }
            set { afterCreating = value; }
        }
        internal Plugin Plugin
        {
            get { return plugin; }
            set
            {
                plugin = value;
                // Each assignment re-runs DoInit, which rebuilds the derived lists from the
                // current items.
                this.DoInit();
            }
        }
        #endregion

        #region ParseType
        /// <summary>
        /// 解析字符串为类型全名和程序集名称
        /// </summary>
        protected void ParseType(string type, out string typeFullName, out string typeAssemblyName)
        {
            ParseType(this.Plugin, type, out typeFullName, out typeAssemblyName);
        }
        /// <summary>
        /// 解析字符串为类型全名和程序集名称
        /// </summary>
        internal static void ParseType(Plugin plugin, string type, out string typeFullName, out string typeAssemblyName)
        {
            typeFullName = null;
            typeAssemblyName = null;

            // Null or empty input leaves both outputs null without touching the plugin.
            if (string.IsNullOrEmpty(type)) return;

            // Example: "Shop.OrderFacade, Shop.Core" gives full name "Shop.OrderFacade" and
            // assembly "Shop.Core"; any parts after the second comma are ignored.
            string[] splits = type.Split(',');
            if (splits.Length == 1)
            {
                typeFullName = splits[0].Trim();
            }
            else
            {
                typeFullName = splits[0].Trim();
                typeAssemblyName = splits[1].Trim();
            }
            // Example: "Shop.OrderFacade" alone, or with a trailing comma, takes the plugin's
            // Assembly; this step needs a non-null plugin.
            if (string.IsNullOrEmpty(typeAssemblyName))
            {
                typeAssemblyName = plugin.Assembly;
            }
        }
        #endregion
        #region 构造函数和初始化方法
        protected ObjectBase()
        {
        }
        protected virtual void DoInit()
        {
            properties = new List<Property>();
            foreach (object item in items)
            {
                // Items that are not Property instances are left for subclasses, such as Facade
                // with its advices.
                if (item is Property)
                {
                    properties.Add(item as Property);
                }
            }
            // An empty AfterCreating leaves both after-creating names null.
            this.ParseType(this.AfterCreating, out this.afterCreatingTypeFullname, out this.afterCreatingTypeAssemblyName);
        }

        internal string AfterCreatingTypeFullname
        {
            get { return afterCreatingTypeFullname; }
        }
        internal string AfterCreatingTypeAssemblyName
        {
            get { return afterCreatingTypeAssemblyName; }
        }
        #endregion
    }
}
