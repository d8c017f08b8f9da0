using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using Galbenia.Web.Ajax;

namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// A grid's saved layout as the client sends it: ColumnsVisible, ColumnsCaption and the
    /// other settings under their own keys.
    /// </summary>
    [Serializable]
    public class GridConfigData : HashObject
    {
        public IHashObject ColumnsVisible
        {
            get { return GetValue<IHashObject>("ColumnsVisible"); }
            set { this["ColumnsVisible"] = value; }
        }

        public IHashObject ColumnsCaption
        {
            get { return GetValue<IHashObject>("ColumnsCaption"); }
            set { this["ColumnsCaption"] = value; }
        }
    }

    /// <summary>
    /// A user's own configuration of a page element.
    /// </summary>
    [Serializable]
    public class CustomConfigData : HashObject
    {
    }

    /// <summary>
    /// Keeps UI settings per user in JSON files: one file per user (and per profile, when a
    /// profile key session variable is named) under data/UIConfig/&lt;config name&gt;, holding one
    /// entry per element id; with no user id session variable, one file &lt;config name&gt;.json
    /// shared by all users. Files are read once and cached until ClearCache.
    /// </summary>
    public abstract class UIConfigJsonFileStoreBase
    {
        private static readonly Dictionary<string, HashObject> cache = new Dictionary<string, HashObject>();
        private readonly string configName;
        private readonly string profileKeySessionVarName;
        private readonly string userIdSessionVarName;

        protected UIConfigJsonFileStoreBase(string configName, string profileKeySessionVarName, string userIdSessionVarName)
        {
            this.configName = configName;
            this.profileKeySessionVarName = profileKeySessionVarName;
            this.userIdSessionVarName = userIdSessionVarName;
        }

        public static void ClearCache()
        {
            lock (cache)
            {
                cache.Clear();
            }
        }

        /// <summary>
        /// The folder that holds the files; data/UIConfig under the application.
        /// </summary>
        public static string RootPath
        {
            get { return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), "UIConfig"); }
        }

        protected object LoadObject(string elementId)
        {
            string file = GetFileName();
            if (file == null) return null;
            lock (cache)
            {
                return Load(file)[elementId];
            }
        }

        /// <summary>
        /// Stores data under elementId; null removes the entry.
        /// </summary>
        protected void SaveObject(string elementId, object data)
        {
            string file = GetFileName();
            if (file == null) throw new InvalidOperationException("未登录，不能保存界面配置");
            lock (cache)
            {
                HashObject all = Load(file);
                if (data == null) all.Remove(elementId);
                else all[elementId] = data;
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, JavaScriptSerializer.CreateInstance().Serialize(all), Encoding.UTF8);
            }
        }

        private static HashObject Load(string file)
        {
            HashObject all;
            if (!cache.TryGetValue(file, out all))
            {
                all = File.Exists(file)
                    ? JavaScriptSerializer.CreateInstance().Deserialize<HashObject>(File.ReadAllText(file, Encoding.UTF8))
                    : new HashObject();
                cache[file] = all;
            }
            return all;
        }

        /// <summary>
        /// Null when the session holds no user id (no one logged in); the shared file when the
        /// store is not per user.
        /// </summary>
        private string GetFileName()
        {
            if (String.IsNullOrEmpty(userIdSessionVarName)) return Path.Combine(RootPath, configName + ".json");
            HttpContext context = HttpContext.Current;
            if (context == null || context.Session == null) return null;
            object userId = context.Session[userIdSessionVarName];
            if (userId == null) return null;
            string folder = Path.Combine(RootPath, configName);
            if (!String.IsNullOrEmpty(profileKeySessionVarName))
            {
                object profileKey = context.Session[profileKeySessionVarName];
                folder = Path.Combine(folder, SafeName(Convert.ToString(profileKey)));
            }
            return Path.Combine(folder, SafeName(userId.ToString()) + ".json");
        }

        private static string SafeName(string name)
        {
            if (String.IsNullOrEmpty(name)) return "_";
            StringBuilder sb = new StringBuilder(name.Length);
            foreach (char c in name)
            {
                sb.Append(Array.IndexOf(Path.GetInvalidFileNameChars(), c) >= 0 || c == '.' ? '_' : c);
            }
            return sb.ToString();
        }
    }

    public class GridConfigJsonFileStore : UIConfigJsonFileStoreBase, IGridConfigStoreProvider
    {
        public GridConfigJsonFileStore(string userIdSessionVarName)
            : base("Grid", null, userIdSessionVarName)
        {
        }

        public GridConfigJsonFileStore(string profileKeySessionVarName, string userIdSessionVarName)
            : base("Grid", profileKeySessionVarName, userIdSessionVarName)
        {
        }

        public virtual void SaveData(string gridId, GridConfigData data)
        {
            SaveObject(gridId, data);
        }

        public virtual GridConfigData LoadData(string gridId)
        {
            IDictionary<string, object> data = LoadObject(gridId) as IDictionary<string, object>;
            if (data == null) return null;
            GridConfigData config = new GridConfigData();
            foreach (KeyValuePair<string, object> pair in data) config[pair.Key] = pair.Value;
            return config;
        }
    }

    /// <summary>
    /// Keeps any UI element's settings (forms, menus, selectors) per user, or shared by all users.
    /// </summary>
    public class UIConfigJsonFileStore : UIConfigJsonFileStoreBase, IUIConfigStoreProvider
    {
        /// <summary>
        /// Per user, the user id in the login session variable.
        /// </summary>
        public UIConfigJsonFileStore(string configName)
            : this(configName, true)
        {
        }

        /// <summary>
        /// Per user when byUser, else one store shared by all users.
        /// </summary>
        public UIConfigJsonFileStore(string configName, bool byUser)
            : base(configName, null, byUser ? LoginPageInfo.SessionVarName : null)
        {
        }

        public UIConfigJsonFileStore(string configName, string userIdSessionVarName)
            : base(configName, null, userIdSessionVarName)
        {
        }

        public void SaveData(string elementId, object data)
        {
            SaveObject(elementId, data);
        }

        public object LoadData(string elementId)
        {
            return LoadObject(elementId);
        }
    }

    /// <summary>
    /// Grid layouts, in the store the application registers.
    /// </summary>
    public static class GridConfig
    {
        private static IGridConfigStoreProvider storeProvider;

        public static void RegisterStoreProvider(IGridConfigStoreProvider provider)
        {
            storeProvider = provider;
        }

        public static IGridConfigStoreProvider CreateDefaultStore(string userIdSessionVarName)
        {
            return new GridConfigJsonFileStore(userIdSessionVarName);
        }

        /// <summary>
        /// Null when nothing was saved or no store is registered.
        /// </summary>
        public static GridConfigData LoadData(string gridId)
        {
            if (storeProvider == null) return null;
            GridConfigData data = storeProvider.LoadData(gridId);
            IGridConfigAfterLoadData after = storeProvider as IGridConfigAfterLoadData;
            if (data != null && after != null) after.AfterLoadData(gridId, data);
            return data;
        }

        public static void SaveData(string gridId, GridConfigData data)
        {
            if (storeProvider == null) throw new InvalidOperationException("没有注册表格配置的存储");
            IGridConfigBeforeSaveData before = storeProvider as IGridConfigBeforeSaveData;
            if (before != null) before.BeforeSaveData(gridId, data);
            storeProvider.SaveData(gridId, data);
        }
    }

    /// <summary>
    /// The settings of one kind of UI element, per user, in the JSON file store unless the
    /// application registers another.
    /// </summary>
    public abstract class UIConfig
    {
        private IUIConfigStoreProvider storeProvider;
        private readonly string configName;

        protected UIConfig(string configName)
        {
            this.configName = configName;
        }

        internal static IHashObject ToHashObject(object data)
        {
            IDictionary<string, object> dictionary = data as IDictionary<string, object>;
            return dictionary == null ? null : dictionary as IHashObject ?? new HashObject(dictionary);
        }

        internal IUIConfigStoreProvider StoreProvider
        {
            get
            {
                if (storeProvider == null)
                {
                    storeProvider = new UIConfigJsonFileStore(configName, LoginPageInfo.SessionVarName);
                }
                return storeProvider;
            }
            set { storeProvider = value; }
        }
    }

    public sealed class FormConfig : UIConfig
    {
        private static readonly FormConfig instance = new FormConfig();

        private FormConfig() : base("Form") { }

        public static void RegisterStoreProvider(IUIConfigStoreProvider provider) { instance.StoreProvider = provider; }

        public static IHashObject LoadData(string formId) { return ToHashObject(instance.StoreProvider.LoadData(formId)); }

        public static void SaveData(string formId, HashObject data) { instance.StoreProvider.SaveData(formId, data); }
    }

    public sealed class MenuConfig : UIConfig
    {
        private static readonly MenuConfig instance = new MenuConfig();

        private MenuConfig() : base("Menu") { }

        public static void RegisterStoreProvider(IUIConfigStoreProvider provider) { instance.StoreProvider = provider; }

        public static IHashObject LoadData(string menuId) { return ToHashObject(instance.StoreProvider.LoadData(menuId)); }

        public static void SaveData(string menuId, HashObject data) { instance.StoreProvider.SaveData(menuId, data); }
    }

    /// <summary>
    /// Where a selector was left (page, row, parent), under the element id that the client sends
    /// as "elementId".
    /// </summary>
    public sealed class SelectorConfig : UIConfig
    {
        private static readonly SelectorConfig instance = new SelectorConfig();

        private SelectorConfig() : base("Selector") { }

        public static void RegisterStoreProvider(IUIConfigStoreProvider provider) { instance.StoreProvider = provider; }

        public static IHashObject LoadData(string elementId)
        {
            return ToHashObject(instance.StoreProvider.LoadData(elementId));
        }

        public static void SaveData(HashObject data)
        {
            string elementId = data.GetValue<string>("elementId");
            if (String.IsNullOrEmpty(elementId)) throw new ArgumentException("选择器配置缺少 elementId");
            instance.StoreProvider.SaveData(elementId, data);
        }

        public static void RemoveData(string elementId)
        {
            instance.StoreProvider.SaveData(elementId, null);
        }
    }

    /// <summary>
    /// The user's correlative actions (which action follows which), sent to the client as the
    /// client cache "CorrelativeActionConfig".
    /// </summary>
    public sealed class CorrelativeActionConfig : UIConfig, IClientCacheProvider
    {
        internal const string CacheKey = "CorrelativeActionConfig";
        private const string ElementId = "CorrelativeActions";
        private static readonly CorrelativeActionConfig instance = new CorrelativeActionConfig();

        private CorrelativeActionConfig() : base("CorrelativeAction") { }

        internal static void Register()
        {
            Settings.RegisterClientCacheProvider(CacheKey, instance);
        }

        public static object LoadData()
        {
            return instance.StoreProvider.LoadData(ElementId);
        }

        public static void SaveData(HashObject data)
        {
            instance.StoreProvider.SaveData(ElementId, data);
            Settings.InvalidateClientCache(CacheKey);
        }

        object IClientCacheProvider.GetData()
        {
            return LoadData();
        }
    }
}
