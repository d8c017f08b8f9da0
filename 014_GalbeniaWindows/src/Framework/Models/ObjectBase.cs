/*
 * The base of the configuration models. Deserialized content goes into Items, and assigning Plugin
 * calls DoInit, which collects Property items into Properties and parses AfterCreating. ParseType
 * splits "TypeName, Assembly" strings and falls back to the plugin's Assembly. Properties stays
 * null until Plugin is set.
 */
using System;
using System.Collections;
using Galbenia.Serialization.Xml;
using System.Collections.Generic;

namespace Galbenia.Windows.Framework.Models
{
    [ContentProperty("Items")]
    public abstract class ObjectBase
    {
        IList items = new ArrayList();
        IList<Property> properties;
        Plugin plugin;
        string afterCreatingTypeFullname;
        string afterCreatingTypeAssemblyName;
        string m_Name;
        string m_AfterCreating;

        [NotEmpty]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public IList Items
        {
            get { return items; }
        }

        internal IList<Property> Properties
        {
            get { return properties; }
        }

        public string AfterCreating
        {
            get { return m_AfterCreating; }
            set { m_AfterCreating = value; }
        }

        /// <summary>
        /// For example "A.B, Asm" gives "A.B" and "Asm", and "A.B" or "A.B," gives "A.B" and
        /// Plugin.Assembly. In "A.B, Asm, X" the third part is ignored. A null or empty type
        /// returns both values as null without the default. The default reads this.Plugin, so it
        /// must be set first.
        /// </summary>
        protected void ParseType(string type, out string typeFullName, out string typeAssemblyName)
        {
            typeFullName = null;
            typeAssemblyName = null;
            if (string.IsNullOrEmpty(type)) return;

            string[] typeArray = type.Split(',');
            if (typeArray.Length == 1)
            {
                typeFullName = typeArray[0].Trim();
            }
            else
            {
                typeFullName = typeArray[0].Trim();
                typeAssemblyName = typeArray[1].Trim();
            }

            //如果程序集为空，则使用插件默认的程序集名称
            if (string.IsNullOrEmpty(typeAssemblyName))
            {
                typeAssemblyName = this.Plugin.Assembly;
            }
        }

        internal Plugin Plugin
        {
            get { return plugin; }
            set
            {
                plugin = value;

                // Every assignment reruns DoInit, rebuilding Properties and the parsed type names.
                DoInit();
            }
        }

        protected virtual void DoInit()
        {
            properties = new List<Property>();
            foreach (object item in items)
            {

                if (item is Property)
                {
                    properties.Add((Property)item);
                }

            }

            ParseType(AfterCreating, out afterCreatingTypeFullname, out afterCreatingTypeAssemblyName);
        }

        internal string AfterCreatingTypeFullname
        {
            get { return afterCreatingTypeFullname; }
        }

        internal string AfterCreatingTypeAssemblyName
        {
            get { return afterCreatingTypeAssemblyName; }
        }
    }
}
