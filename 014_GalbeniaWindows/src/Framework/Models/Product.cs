/*
 * Holds a product's Name and its comma-separated Plugins and Depends strings. Init splits those
 * strings into PluginList and DependList. FullPluginList starts empty, IsDependsProcessed starts
 * false, and this class only stores them.
 */
using System.Collections.Generic;
using Galbenia.Serialization.Xml;

namespace Galbenia.Windows.Framework.Models
{
    public sealed class Product
    {
        private string name;

        [NotEmpty]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string plugins;

        public string Plugins
        {
            get { return plugins; }
            set { plugins = value; }
        }

        private string depends;

        public string Depends
        {
            get { return depends; }
            set { depends = value; }
        }

        private IList<string> pluginList = new List<string>();
        private IList<string> dependList = new List<string>();
        private List<string> fullPluginList = new List<string>();

        internal void Init()
        {
            ParseList(Plugins, pluginList);
            ParseList(Depends, dependList);
        }

        private bool isDependsProcessed = false;

        internal bool IsDependsProcessed
        {
            get { return isDependsProcessed; }
            set { isDependsProcessed = value; }
        }

        /// <summary>
        /// Splits on commas, trims each entry, skips blank entries and adds only names not already
        /// present. For example, " a, b,,a" adds a and b. Null or empty input leaves the list
        /// unchanged, and calling it again adds no duplicates.
        /// </summary>
        private static void ParseList(string str, IList<string> list)
        {
            if (string.IsNullOrEmpty(str)) return;

            string[] items = str.Split(',');
            foreach (string item in items)
            {
                string item2 = item.Trim();
                if (string.IsNullOrEmpty(item2)) continue;
                if (!list.Contains(item2))
                {
                    list.Add(item2);
                }
            }
        }

        internal IList<string> DependList
        {
            get { return dependList; }
        }

        internal IList<string> PluginList
        {
            get { return pluginList; }
        }

        internal List<string> FullPluginList
        {
            get { return fullPluginList; }
        }
    }
}
