/*
 * Builds configured objects from plugin metadata. Each call gets the PluginManager for the current
 * product name and looks up a Facade or Entity descriptor by the requested type's full name and an
 * optional key. It then resolves the implementing Type through the plugin's assembly, creates the
 * instance, sets the configured properties and runs any after-creating hook. Facades are also
 * passed through AdviceInvoker. Plugin managers, resolved types and singleton facades live in
 * process-wide synchronized hashtables filled under double-checked locks.
 */
namespace Galbenia.Web.Framework {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;

    using Galbenia.Web.Framework.Common;
    using Galbenia.Web.Framework.Internal;
    using Galbenia.Web.Framework.Models.Server;
	using Galbenia.Web.Framework.Plugins;
    using Galbenia.Web.ORM;

    public static class ObjectFactory
    {
        /// <summary>
        /// Optional: while it is null, every lookup uses the empty product name, which makes
        /// PluginManager read every *.plugin file under the bin path.
        /// </summary>
        public static IContextProvider ContextProvider { set; get; }

        #region Facade
        public static T GetFacade<T>() {
            return GetFacade<T>((string)null);
        }

        /// <summary>
        /// Singletons always use the default facade (null key) and are cached by T alone. The first
        /// instance built is handed to every later caller asking for T, whatever product context
        /// those callers run under.
        /// </summary>
        public static T GetFacade<T>(bool isSingleton) {
            #region Not Code
            if (!isSingleton) {
                return GetFacade<T>((string)null);
            }
            #endregion

            Type type = typeof(T);

            T result = (T)singletonCache[type];
            if (result == null) {
                lock (singletonCache) {
                    result = (T)singletonCache[type];
                    if (result == null) {
                        result = GetFacade<T>((string)null);
                        singletonCache[type] = result;
                    }
                }
            }

            return result;
        }

        public static T GetFacade<T>(string key) {
            IContext context;
            // Throws InvalidOperationException when no facade is registered for T's full name, or
            // when the given key, or with no key the default, is not found.
            Facade facade = GetPluginManager(out context).GetFacade(typeof(T).FullName, key);

            Type interfaceType = typeof(T);
            // Throws if the assembly lacks the class, or if the class does not implement T.
            Type type = GetType(facade.Plugin, facade.TypeAssemblyName, facade.TypeFullName, interfaceType);

            // Activator.CreateInstance requires the implementing class to have a public
            // parameterless constructor.
            object obj = Activator.CreateInstance(type);
            ApplyProperties(obj, facade.Properties);
            ProcessAfterCreating(obj, facade);
            // Properties and the hook act on the created instance; the caller receives whatever
            // ProcessAdvices returns, cast to T.
            obj = AdviceInvoker.ProcessAdvices(facade, typeof(T), obj);

            return (T)obj;
        }
        #endregion

        #region LoadPlugin
        /// <summary>
        /// Only forces the default facade's plugin assembly to load and register, without creating
        /// any object.
        /// </summary>
        public static void LoadPlugin<T>() {
            IContext context;
            Facade facade = GetPluginManager(out context).GetFacade(typeof(T).FullName, null);

            Plugin plugin = facade.Plugin;
            assemblyManager.GetAssembly(plugin.Assembly, plugin);
        }

        /// <summary>
        /// Same as above, but looks the plugin up by name, and throws if no loaded plugin has that
        /// name.
        /// </summary>
        public static void LoadPlugin(string pluginName) {
            IContext context;
            Plugin plugin = GetPluginManager(out context).GetPlugin(pluginName);
            assemblyManager.GetAssembly(plugin.Assembly, plugin);
        }
        #endregion

        #region 创建PluginManager
        private static PluginManager GetPluginManager(out IContext context) {
            #region Init ProductName
            // Context stays null when no provider is set; callers in this class ignore it.
            string productName = string.Empty;
            context = null;
            if (ContextProvider != null)
            {
                context = ContextProvider.GetContext();
                productName = context.ProductName;
            }
            #endregion

            // One PluginManager per product name; building one reads and indexes all plugin files,
            // so it happens once under the lock.
            PluginManager manager = (PluginManager)pluginManagerCache[productName];
            if (manager == null) {
                lock (pluginManagerCache) {
                    manager = (PluginManager)pluginManagerCache[productName];
                    if (manager == null) {
                        IList<string> pluginList = null;
                        // A named product limits loading to the directories in its FullPluginList.
                        // The empty name passes null, which loads everything.
                        if (!String.IsNullOrEmpty(productName)) {
                            Product product = productManager.GetProductByName(productName);
                            pluginList = product.FullPluginList;
                        }
                        manager = new PluginManager(pluginList);
                        pluginManagerCache[productName] = manager;
                    }
                }
            }

            return manager;
        }
        #endregion

        #region GetType
        /// <summary>
        /// The cache key is the type's full name only. Once a name is resolved, later calls get the
        /// cached Type back without loading the assembly again and without repeating the interface
        /// check.
        /// </summary>
        internal static Type GetType(Plugin plugin, string assemblyName, string typeFullName, Type interfaceType) {
            Type type = (Type)typeCache[typeFullName];
            if (type == null) {
                lock (typeCache) {
                    type = (Type)typeCache[typeFullName];
                    if (type == null) {
                        type = DoGetType(plugin, assemblyName, typeFullName, interfaceType);
                        typeCache[typeFullName] = type;
                    }
                }
            }

            return type;
        }

        private static Type DoGetType(Plugin plugin, string assemblyName, string typeFullName, Type interfaceType) {
            Assembly assembly = assemblyManager.GetAssembly(assemblyName, plugin);
            Type type = assembly.GetType(typeFullName, false);
            if (type == null) {
                throw new InvalidOperationException(String.Format("“{0}”中没有定义类“{1}”", assembly.FullName, typeFullName));
            }

            // IsAssignableFrom accepts both a class implementing the interface and an interface
            // extending it; the error message says which of the two failed.
            if (!interfaceType.IsAssignableFrom(type)) {
                string msg;
                if (type.IsInterface) {
                    msg = String.Format("接口“{0}”没有继承接口“{1}”", type.FullName, interfaceType.FullName);
                } else {
                    msg = String.Format("类“{0}”没有实现接口“{1}”", type.FullName, interfaceType.FullName);
                }
                throw new InvalidOperationException(msg);
            }

            return type;
        }
        #endregion

        #region CreateEntity
        public static T CreateEntity<T>() where T : IEntity {
            return CreateEntity<T>(null);
        }

        /// <summary>
        /// Entities are built by a new DbSession rather than by Activator. Without a Replacement
        /// the session creates T itself; with one, the replacement type is resolved and checked
        /// against T first. Entities get properties and the hook but no advices.
        /// </summary>
        public static T CreateEntity<T>(string key) where T : IEntity {
            IContext context;
            Entity entity = GetPluginManager(out context).GetEntity(typeof(T).FullName, key);
            DbSession session = new DbSession();

            T obj;
            if (String.IsNullOrEmpty(entity.Replacement)) {
                obj = session.Create<T>();
            } else {
                #region 创建替代实例
                Type type = GetType(entity.Plugin, entity.ReplacementTypeAssemblyName, entity.ReplacementTypeFullName, typeof(T));
                obj = (T)session.Create(type, null);
                #endregion
            }

            ApplyProperties(obj, entity.Properties);
            ProcessAfterCreating(obj, entity);

            return obj;
        }
        #endregion

        #region ApplyProperties
        /// <summary>
        /// Applies Property items from the plugin file; an unknown name throws before any later
        /// item is set.
        /// </summary>
        private static void ApplyProperties(object instance, IList<Property> properties) {
            Type type = instance.GetType();
            foreach (Property item in properties) {
                ApplyProperty(instance, type, item.Name, item.Value);
            }
        }

        /// <summary>
        /// Public overload for a name-to-value map. A null map does nothing, and each entry goes
        /// through the same lookup as the configured properties.
        /// </summary>
        public static void ApplyProperties(object instance, IDictionary<string, object> properties) {
            #region Not Code
            if (properties == null) {
                return;
            }
            #endregion

            Type type = instance.GetType();

            foreach (KeyValuePair<string, object> pair in properties) {
                string attrName = pair.Key;
                object attrValue = pair.Value;

                ApplyProperty(instance, type, attrName, attrValue);
            }
        }

        private static void ApplyProperty(object instance, Type type, string propName, object propValue) {
            // Matches only public instance properties, by exact case-sensitive name, so static or
            // non-public properties count as missing.
            PropertyInfo info = type.GetProperty(propName, flags);
            if (info == null) {
                throw new InvalidOperationException(String.Format("类“{0}”没有属性“{1}”", type.FullName, propName));
            }
            PropUtils.SetControlProp(instance, info, propName, propValue);
        }
        #endregion

        #region ProcessAfterCreating
        /// <summary>
        /// The hook type comes from the same plugin and must implement IAfterCreatingAdvice. A
        /// fresh hook instance is created for every object.
        /// </summary>
        private static void ProcessAfterCreating(object instance, ObjectBase obj) {
            #region Not Code
            if (String.IsNullOrEmpty(obj.AfterCreating)) {
                return;
            }
            #endregion

            Type type = GetType(obj.Plugin, obj.AfterCreatingTypeAssemblyName, obj.AfterCreatingTypeFullname, typeof(IAfterCreatingAdvice));
            IAfterCreatingAdvice afterCreating = (IAfterCreatingAdvice)Activator.CreateInstance(type);
            afterCreating.AfterCreating(instance);
        }
        #endregion

		private const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
        private static ProductManager productManager = new ProductManager();

        /// <summary>
        /// These tables are process-wide; the locks around them only serialize the build-and-store
        /// step after a miss.
        /// </summary>
        private readonly static Hashtable pluginManagerCache = Hashtable.Synchronized(new Hashtable());
        private readonly static Hashtable typeCache = Hashtable.Synchronized(new Hashtable());
        private readonly static Hashtable singletonCache = Hashtable.Synchronized(new Hashtable());

        private static AssemblyManager assemblyManager = new AssemblyManager();
    }
}
