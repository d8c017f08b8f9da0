/*
 * The configuration model of one plugin: its required assembly name, dependencies, content items
 * and package file name. It also holds the modification time of its entry in the configuration zip
 * and, once loaded, its Assembly; a null PluginAssembly is how the boot loader knows the plugin
 * still has to be downloaded. Name is derived from Filename by a rule chosen by the current action
 * executor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Framework.Models;
using Galbenia.Serialization.Xml;
using System.IO;
using Galbenia.Windows.Framework.Common;
using System.Windows;
using System.Reflection;
using Galbenia.Windows.Controls;

namespace Galbenia.Windows.Framework.Models
{
    [ContentProperty("Items")]
    public sealed class Plugin
    {
        IList items = new ArrayList();
        string m_Assembly;
        DateTime lastModifiedTime;
        string m_Depends;
        string m_Filename;
        Assembly pluginAssembly;

        [NotEmpty]
        public string Assembly
        {
            get { return m_Assembly; }
            set { m_Assembly = value; }
        }

        /// <summary>
        /// Set from the zip entry time when the configuration is loaded, and turned into the plugin
        /// download's version tag.
        /// </summary>
        internal DateTime LastModifiedTime
        {
            get { return lastModifiedTime; }
            set { lastModifiedTime = value; }
        }

        public String Depends
        {
            get { return m_Depends; }
            set { m_Depends = value; }
        }

        public IList Items
        {
            get { return items; }
        }

        internal string Filename
        {
            get { return m_Filename; }
            set { m_Filename = value; }
        }

        /// <summary>
        /// 返回插件路径
        /// </summary>
        internal string Name
        {
            get
            {
                // For Filename "Sales/Orders.config": with the flag true the name is "Orders",
                // otherwise it is "Sales". An executor that is not a BootLoaderApplication, or no
                // executor, gives the folder name.
                if ((ActionManager.ActionExecutor as BootLoaderApplication)?.FileDividePluginName == true)
                    return Path.GetFileNameWithoutExtension(this.Filename);
                else
                    return Path.GetDirectoryName(this.Filename);
            }
        }

        /// <summary>
        /// Filled either by DoLoadPlugin after a download or directly in DoLoadConfigs when the
        /// plugin is the running assembly.
        /// </summary>
        internal Assembly PluginAssembly
        {
            get
            {
                return pluginAssembly;
            }
            set { pluginAssembly = value; }
        }
    }
}
