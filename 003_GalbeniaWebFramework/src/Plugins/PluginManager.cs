/*
 * Reads *.plugin configuration files into Plugin objects and indexes their items for lookup. The
 * constructor does all loading at once. It deserializes each file, groups Facade and Entity items
 * into per-interface collections, lets each collection refresh its own cache, then attaches every
 * Advice to the facade it targets. Afterwards GetFacade and GetEntity pick a descriptor by key, or
 * the collection's default when no key is given, and GetPlugin finds a loaded plugin by name. An
 * advice with no target interface, or whose target facade cannot be found, makes construction
 * throw.
 */
namespace Galbenia.Web.Framework.Plugins {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;

    using Galbenia.Web.Framework.Common;
    using Galbenia.Web.Framework.Models.Server;

    internal sealed class PluginManager {
        #region 构造函数
        /// <summary>
        /// A null or empty list means scan the whole bin path recursively; otherwise each entry
        /// names a directory directly under the bin path.
        /// </summary>
        public PluginManager(IList<string> pluginList) {
            this.pluginList = pluginList;
            LoadPlugins();
        }
        #endregion

        #region 共有方法
        public Facade GetFacade(string interfaceFullName, string key) {
            #region Not Code
            if (facadeCache == null) {
                throw new InvalidOperationException();
            }

            if (String.IsNullOrEmpty(interfaceFullName)) {
                throw new ArgumentNullException("interfaceFullName");
            }
            #endregion

            FacadeCollection list;
            // Interface names must match exactly the Interface values read from the plugin files;
            // ObjectFactory passes typeof(T).FullName.
            if (!facadeCache.TryGetValue(interfaceFullName, out list)) {
                throw new InvalidOperationException(String.Format("找不到接口为“{0}”的Facade“{1}”", interfaceFullName, key));
            }

            return GetObject<Facade>(list, key);
        }

        public Entity GetEntity(string interfaceFullName, string key) {
            #region Not Code
            if (entityCache == null) {
                throw new InvalidOperationException();
            }

            if (String.IsNullOrEmpty(interfaceFullName)) {
                throw new ArgumentNullException("interfaceFullName");
            }
            #endregion

            EntityCollection list;
            if (!entityCache.TryGetValue(interfaceFullName, out list)) {
                throw new InvalidOperationException(String.Format("找不到接口为“{0}”的Entity", interfaceFullName));
            }

            return GetObject<Entity>(list, key);
        }

        /// <summary>
        /// A null or empty key selects the collection's DefaultObject; any other key is looked up
        /// through TryGetObject. Both missing cases throw, naming the interface and the kind
        /// (Facade or Entity).
        /// </summary>
        private T GetObject<T>(ObjectCollectionBase list, string key) where T : ObjectBase {
            if (String.IsNullOrEmpty(key)) {
                if (list.DefaultObject == null) {
                    throw new InvalidOperationException(String.Format("找不到接口“{0}”的默认{1}", list.Interface, typeof(T).Name));
                }
                return (T)((object)list.DefaultObject);
            } else {
                ObjectBase obj;
                if (!list.TryGetObject(key, out obj)) {
                    throw new InvalidOperationException(String.Format("找不到“{0}”，Name=“{1}”的{2}", list.Interface, key, typeof(T).Name));
                }
                return (T)((object)obj);
            }
        }
        #endregion

        #region LoadPlugins
        private object loadLock = new object();
        /// <summary>
        /// Runs only from the constructor, so each manager reads its files once; ObjectFactory
        /// keeps one manager per product name.
        /// </summary>
        private void LoadPlugins() {
            if (plugins == null) {
                lock (loadLock) {
                    if (plugins == null) {
                        DoLoadPlugins();
                    }
                }
            }
        }
        #endregion

        #region GetPlugin
        /// <summary>
        /// 获取指定的插件
        /// </summary>
        /// <param name="pluginName">插件名</param>
        /// <returns>插件</returns>
        internal Plugin GetPlugin(string pluginName) {
            Plugin plugin = FindPlugin(pluginName);
            if (plugin == null) {
                throw new InvalidOperationException("找不到插件 " + pluginName);
            }
            return plugin;
        }

        /// <summary>
        /// 获取指定的插件
        /// </summary>
        /// <param name="pluginName">插件名</param>
        /// <returns>插件</returns>
        private Plugin FindPlugin(string pluginName) {
            // Linear scan with an exact, case-sensitive name match; if names repeat, the first
            // loaded plugin wins.
            foreach (Plugin plugin in plugins) {
                if (plugin.Name == pluginName) {
                    return plugin;
                }
            }
            return null;
        }
        #endregion

        #region DoLoadPlugins
        /// <summary>
        /// The order matters. All files are read before RefreshCache indexes them, and the
        /// collections refresh before advices attach. AddAdvicesToFacade goes through GetFacade, so
        /// facadeCache must already be filled.
        /// </summary>
        private void DoLoadPlugins() {
            plugins = new PluginCollection();

            string binPath = ConfigUtils.BinPath;
            string[] files;

            if (pluginList == null || pluginList.Count == 0) {
                files = GetPluginConfigFiles(binPath, SearchOption.AllDirectories);
                DoLoadPlugins(files);
            } else {
                foreach (string item in pluginList) {
                    string root = Path.Combine(binPath, item);
                    files = GetPluginConfigFiles(root, SearchOption.TopDirectoryOnly);
                    DoLoadPlugins(files);
                }
            }

            RefreshCache();

            CheckFacadeCache();
            CheckEntityCache();

            AddAdvicesToFacade();
        }

        private static string[] GetPluginConfigFiles(string binPath, SearchOption searchOption) {
            // Directory.GetFiles throws for a directory that does not exist, so a missing listed
            // plugin directory aborts the whole load.
            return Directory.GetFiles(binPath, "*.plugin", searchOption);
        }

        private void DoLoadPlugins(string[] files) {
            foreach (string filename in files) {
                Plugin plugin = LoadPlugin(filename);
                plugins.Add(plugin);
            }
        }

        /// <summary>
        /// 刷新缓存
        /// </summary>
        private void RefreshCache() {
            // The caches are rebuilt from scratch; items sharing one interface collect into the
            // same collection in load order.
            facadeCache = new Dictionary<String, FacadeCollection>();
            entityCache = new Dictionary<String, EntityCollection>();
            advices = new List<Advice>();

            foreach (Plugin plugin in plugins) {
                foreach (Object obj in plugin.Items) {
                    // Items of any other type are ignored.
                    if (obj is Facade) {
                        AddFacade(plugin, (Facade)obj);
                    } else if (obj is Entity) {
                        AddEntity(plugin, (Entity)obj);
                    } else if (obj is Advice) {
                        AddAdvice(plugin, (Advice)obj);
                    }
                }
            }
        }

        private void AddFacade(Plugin plugin, Facade service) 
		{
            InitObject(plugin, service);

            FacadeCollection list;
            // A collection is created on first use for its interface and records that interface
            // name, which GetObject uses in its error messages.
            if (!facadeCache.TryGetValue(service.Interface, out list)) {
                list = new FacadeCollection();
                list.Interface = service.Interface;
                facadeCache[service.Interface] = list;
            }

            list.Add(service);
        }

        /// <summary>
        /// Back-reference that ObjectFactory later follows to find the plugin's assembly and base
        /// directory.
        /// </summary>
        private void InitObject(Plugin plugin, ObjectBase obj) {
            obj.Plugin = plugin;
        }

        private void AddEntity(Plugin plugin, Entity entity) {
            InitObject(plugin, entity);

            EntityCollection list;
            if (!entityCache.TryGetValue(entity.Interface, out list)) {
                list = new EntityCollection();
                list.Interface = entity.Interface;
                entityCache[entity.Interface] = list;
            }

            list.Add(entity);
        }

        private void AddAdvice(Plugin plugin, Advice advice) 
		{
            // Advices are only collected here; they are attached to facades once every collection
            // has been built.
            advice.Plugin = plugin;

            advices.Add(advice);
        }

        private void AddAdvicesToFacade() 
		{
            foreach (Advice advice in advices) {
				// TargetInterface is required. TargetName may be empty, which selects the default
				// facade of the target interface.
				if (string.IsNullOrEmpty(advice.TargetInterface))
				{
					throw new InvalidOperationException(string.Format("“{0}”中Type=“{1}”的Advice没有指定 TargetInterface", advice.Plugin.Filename, advice.TypeFullName));
				}

                try
				{
                    Facade facade = GetFacade(advice.TargetInterface, advice.TargetName);

                    facade.Advices.Add(advice);
                }
				catch (Exception ex)
				{
                    // Lookup failures are rethrown naming the advice's plugin file and type, with
                    // the original kept as InnerException.
                    throw new InvalidOperationException(string.Format("处理“{0}”中Type=“{1}”的Advice时出错", advice.Plugin.Filename, advice.TypeFullName), ex);
                }
            }
        }
        #endregion

        #region LoadPlugin
        private Plugin LoadPlugin(string filename) {
            // The file name is stored so later error messages can name the source file.
            Plugin plugin = ConfigUtils.LoadConfig<Plugin>(filename);
            plugin.Filename = filename;
            return plugin;
        }
        #endregion

        #region CheckCache
        /// <summary>
        /// 检查FacadeCache
        /// </summary>
        private void CheckFacadeCache() {
            // Each collection recomputes its own lookup data once all of its items are added;
            // GetObject then relies on DefaultObject and TryGetObject.
            foreach (KeyValuePair<string, FacadeCollection> pair in facadeCache) {
                pair.Value.RefreshCache();
            }
        }

        private void CheckEntityCache() {
            foreach (KeyValuePair<string, EntityCollection> pair in entityCache) {
                pair.Value.RefreshCache();
            }
        }
        #endregion

        #region 私有变量
        private IList<string> pluginList;

        /// <summary>
        /// Stays null until loading; RefreshCache replaces the caches and the advice list as a
        /// whole.
        /// </summary>
        private PluginCollection plugins;
        private IDictionary<string, FacadeCollection> facadeCache;
        private IDictionary<string, EntityCollection> entityCache;
        private IList<Advice> advices;
        #endregion
    }
}
