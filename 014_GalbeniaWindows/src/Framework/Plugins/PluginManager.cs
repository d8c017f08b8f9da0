/*
 * Builds client-side registries from plugin and product configuration. PluginManager collects
 * loaded plugins; Init then rebuilds a name-to-action lookup and menu and limit lists ordered by
 * After. Attach actions are bound in a second pass once every plugin's actions are registered.
 * ProductManager parses Client.config and resolves product dependencies recursively. A product
 * with dependencies gathers their full plugin lists; a product without them takes its own
 * PluginList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Framework.Common;
using Galbenia.Windows.Framework.Models;
using Action = Galbenia.Windows.Framework.Models.Action;

namespace Galbenia.Windows.Framework.Plugins {
    /// <summary>
    /// 插件管理器。
    /// </summary>
    sealed class PluginManager {

        /// <summary>
        /// 排序后的菜单项集合。
        /// </summary>
        internal MenuItemCollection MenuItems {
            get { return menuItems; }
        }

        /// <summary>
        /// 排序后的权限集合。
        /// </summary>
        internal LimitCollection Limits {
            get { return limits; }
        }

        /// <summary>
        /// Plugins loaded after Init stay out of the lookups until Init runs again.
        /// </summary>
        internal Plugin LoadPlugin(string filename, string xml) {
            Plugin plugin = ConfigUtils.LoadConfig<Plugin>(filename, xml);
            plugin.Filename = filename;
            plugins.Add(plugin);
            return plugin;
        }

        /// <summary>
        /// 取得命令。
        /// </summary>
        public Action GetAction(string name) {
            // The lookup is null until Init has run.
            if (actionCache == null) throw new InvalidOperationException();
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException("name");
            Action action;
            if (!actionCache.TryGetValue(name, out action)) throw new InvalidOperationException(string.Format("找不到Name为“{0}”的Action", name));
            return action;
        }

        IDictionary<string, Action> actionCache;
        readonly PluginCollection plugins = new PluginCollection();
        MenuItemCollection menuItems;
        LimitCollection limits;

        internal void Init() {
            RefreshCache();
        }

        /// <summary>
        /// All three collections are replaced, so repeated Init calls rebuild from scratch.
        /// </summary>
        void RefreshCache() {
            actionCache = new Dictionary<string, Action>();
            menuItems = new MenuItemCollection();
            limits = new LimitCollection();
            foreach (Plugin plugin in plugins) {
                // Counters and the previous item restart for each plugin, so generated names are
                // numbered per plugin and implicit After chains never cross plugins.
                int menuItemIndex = 0;
                int limitIndex = 0;
                Models.MenuItem lastMenuItem = null;
                Limit lastLimit = null;
                foreach (object obj in plugin.Items) {
                    if (obj is Action) {
                        // 注意先处理
                        AddAction(plugin, (Action)obj);
                    }
                    else if (obj is Models.MenuItem) {
                        AddMenuItem(plugin, (Models.MenuItem)obj, menuItemIndex, lastMenuItem);
                        menuItemIndex++;
                        lastMenuItem = (Models.MenuItem)obj;
                    }
                    else if (obj is Limit) {
                        AddLimit(plugin, (Limit)obj, limitIndex, lastLimit);
                        limitIndex++;
                        lastLimit = (Limit)obj;
                    }
                }
            }
            // Runs only after every plugin's actions are registered, because a Target may name an
            // action from a later plugin; GetAction throws when none matches.
            foreach (Plugin plugin in plugins) {
                foreach (object obj in plugin.Items) {
                    if (obj is AttachAction) {
                        // 第二次处理AttachAction
                        AddAttachAction(plugin, (AttachAction)obj);
                    }
                }
            }
            // Sort returns a new, reordered collection that replaces the unsorted one.
            menuItems = menuItems.Sort();
            limits = limits.Sort();
        }

        void AddAction(Plugin plugin, Action action) {
            Action oldAction;
            string name = action.Name;
            // A repeated action name, in the same plugin or another one, throws with both plugin
            // names.
            if (actionCache.TryGetValue(name, out oldAction)) {
                throw new InvalidOperationException(string.Format("处理插件“{1}”时发现Name=“{0}”的Action已经在插件“{2}”中定义", name, plugin.Name, oldAction.Plugin.Name));
            }
            action.Plugin = plugin;
            actionCache[action.Name] = action;
        }

        void AddAttachAction(Plugin plugin, AttachAction attachAction) {
            Action action = GetAction(attachAction.Target);
            attachAction.Plugin = plugin;
            action.AddAttachAction(attachAction);
        }

        void AddMenuItem(Plugin plugin, Models.MenuItem item, int index, Models.MenuItem lastMenuItem) {
            item.Plugin = plugin;
            InitItemAfter(item, plugin, index, lastMenuItem);
            menuItems.Add(item);
        }

        static void InitItemAfter(IItemAfter item, Plugin plugin, int index, IItemAfter lastItem) {
            if (string.IsNullOrEmpty(item.Name)) {
                // For example, the third unnamed menu item of plugin "Sales" gets the name
                // "Sales_MenuItem2".
                item.Name = string.Format("{0}_{1}{2}", plugin.Name, item.GetType().Name, index);
            }
            // An item without After follows the previous item of the same kind in its plugin,
            // keeping file order; the first item keeps an empty After.
            if (lastItem != null && string.IsNullOrEmpty(item.After)) {
                item.After = lastItem.Name;
            }
        }

        void AddLimit(Plugin plugin, Limit item, int index, Limit lastLimit) {
            item.Plugin = plugin;
            InitItemAfter(item, plugin, index, lastLimit);
            limits.Add(item);
        }
    }

    sealed class ProductManager {
        internal const string Filename = "Client.config";

        IList<Product> products;

        /// <summary>
        /// Load XML string of the config file.
        /// </summary>
        internal void Load(string xml) {
            // Empty or null XML yields no products and leaves LoginAction and DesktopAction
            // unchanged.
            if (string.IsNullOrEmpty(xml)) {
                products = new List<Product>();
            }
            else {
                Client client = ConfigUtils.LoadConfig<Client>(Filename, xml);
                products = client.Items;
                LoginAction = client.LoginAction;
                DesktopAction = client.DesktopAction;
                foreach (Product product in products) {
                    product.Init();
                    CheckProcessDepends(product);
                }
            }
        }

        /// <summary>
        /// 登录命令。
        /// </summary>
        public string LoginAction {
            get { return loginAction; }
            set { loginAction = value; }
        }
        string loginAction;

        /// <summary>
        /// 桌面命令。
        /// </summary>
        public string DesktopAction {
            get { return desktopAction; }
            set { desktopAction = value; }
        }
        string desktopAction;

        void CheckProcessDepends(Product product) {
            // The flag is set only after the recursion returns, so a dependency shared by several
            // products is resolved once, and depends lists must not form a cycle.
            if (!product.IsDependsProcessed) {
                ProcessDepends(product);
            }
        }

        void ProcessDepends(Product product) {
            IList<string> dependList = product.DependList;
            if (dependList.Count == 0) {
                product.FullPluginList.AddRange(product.PluginList);
            }
            else {
                foreach (string productName in dependList) {
                    Product dependProduct = GetProductByName(productName);
                    CheckProcessDepends(dependProduct);
                    // Dependencies are merged in depends-list order, and a name already present
                    // keeps its first position.
                    AddUniqueToList(dependProduct.FullPluginList, product.FullPluginList);
                }
            }
            product.IsDependsProcessed = true;
        }

        internal Product GetProductByName(string name) {
            foreach (Product product in products) {
                // Exact, case-sensitive name match; an unknown name throws.
                if (product.Name == name) return product;
            }
            throw new InvalidOperationException(string.Format("找不到Name为“{0}”的产品", name));
        }

        static void AddUniqueToList(List<string> fromList, List<string> toList) {
            foreach (string item in fromList) {
                if (!toList.Contains(item)) {
                    toList.Add(item);
                }
            }
        }
    }

    sealed class PluginCollection : List<Plugin> {
    }
}

/* vim: set sts=4 ts=4 sw=4 et: */ 
