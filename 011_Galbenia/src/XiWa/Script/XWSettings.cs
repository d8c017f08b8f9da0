/*
 * Holds process-wide static settings and registries: base-info configurations, business data
 * providers and system reports, plus the providers for column permissions, queries and host
 * services. The static constructor runs once, before any member is used, and registers the grid
 * info processor, path aliases and client cache providers with the web framework. Base-info
 * configurations live in one dictionary, and every access to it locks on the dictionary itself.
 * Names registered for an account set are prefixed with a hash of the session's account key.
 * FindBaseInfo prefers that prefixed entry over the plain one, and first asks the profile
 * provider, once per account key, to register its entries.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.Web.Script; 
using Galbenia.XiWa.Script.Internal;
using Galbenia.Web.Configuration;
using Galbenia.Common; 
using Galbenia.Web; 
using Galbenia.Web.Script.UI;
using System.Collections;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 配置信息
    /// </summary>
    public class XWSettings
    {
        /// <summary>
        /// 获取或设置存储最大版本号的字段名称
        /// </summary>
        public static string BaseInfoMaxVersionField
        {
            get
            {
                return XWSettings.baseInfoMaxVersionField;
            }
            set
            {
               baseInfoMaxVersionField = value;
            }
        }
        /// <summary>
        /// 获取或设置用于存储账套键值的Session变量名。
        /// </summary>
        public static string ProfileKeySessionVarName
        {
            get
            {
                // Reads and writes go straight through to the web script setting, so both
                // libraries use the same session variable name.
                return Galbenia.Web.Script.Settings.ProfileKeySessionVarName;
            }
            set
            {
                Galbenia.Web.Script.Settings.ProfileKeySessionVarName = value;
            }
        }
        internal static IXWColumnPermitProvider ColumnPermitProvider
        {
            get { return columnPermitProvider; }
        }
        /// <summary>
        /// Default name of the version column; apart from case it matches the XiWaMaxNumber column
        /// of xw_SelfData.
        /// </summary>
        static string baseInfoMaxVersionField = "xiwamaxnumber";
        /// <summary>
        /// Keyed by plain type names and by account-prefixed names such as hash_typeName; every
        /// access in this class locks on this dictionary.
        /// </summary>
        static IDictionary<string, XWBaseInfoConfig> baseInfoConfigs = new Dictionary<string, XWBaseInfoConfig>();
        static IXWColumnPermitProvider columnPermitProvider;
        static bool gridDefaultAllowXiWa = true;
        static IDictionary<string, IXWBusinessDataProvider> businessDataProviders;
        internal static IDictionary<string, XWBaseInfoConfig> BaseInfoConfigs
        {
            get
            {
                return baseInfoConfigs;
            }
        }
        internal static IDictionary<string, IXWBusinessDataProvider> BusinessDataProviders
        {
            get
            {
                // Created on first read, so callers of this property never get null.
                if (businessDataProviders == null)
                    businessDataProviders = new Dictionary<string, IXWBusinessDataProvider>();

                return businessDataProviders;
            }
        }
        /// <summary>
        /// Stays null until the first RegisterSystemReport call, so SystemReports can return null
        /// before then.
        /// </summary>
        static IDictionary<string, string> systemReports;
        internal static IDictionary<string, string> SystemReports
        {
            get
            {
                return systemReports;
            }
            private set
            {
                systemReports = value;
            }
        }

        public static bool GridDefaultAllowXiWa
        {
            get
            {
                return gridDefaultAllowXiWa;
            }
            set
            {
                gridDefaultAllowXiWa = value;
            }
        }
        static XWSettings()
        {
            // These registrations run once per application domain, on the first use of any
            // XWSettings member.
            Galbenia.Web.Script.Settings.DbPagerDataSourceDefaultUseMemorySort = true;
            Galbenia.Web.Ajax.PageService.RegisterGridInfoProcessor(new XWGridInfoProcessor());
            Galbenia.Web.Script.Settings.RegisterClientCacheProvider("__SkinConfig", new SkinConfigClientCacheProvider());
            GalbeniaWebSection.ApplicationSettings.PathMap["_XW"] = "Carpa.XiWa";
            GalbeniaWebSection.ApplicationSettings.PathMap["_CXW"] = "Carpa.Windows.Controls.XiWa";
            Galbenia.Web.Script.Settings.RegisterClientCacheProvider("__ReportLimitData", new Galbenia.XiWa.UI.ReportLimitDataProvider());
            Galbenia.Web.Script.Settings.RegisterClientCacheProvider("__CustomReportConfig", new CustomReportConfigCacheProvider());
            Galbenia.Web.Script.Settings.RegisterClientCacheProvider("__BusinessData", new BusinessDataListClientCacheProvider());
            Galbenia.Web.Script.Settings.RegisterClientCacheProvider("__SelfDataType", new SelfDataTypeClientCacheProvider());
        }
        public static void RegisterSystemReport(string procedureName, string jsonCustomReport)
        {
            if (systemReports == null)
                systemReports = new Dictionary<string, string>();
            // A second registration for the same procedure name replaces the earlier JSON.
            systemReports[procedureName] = jsonCustomReport;
        }
        /// <summary>
        /// Records, by hashed account key, which account sets the profile provider has already
        /// handled. It is synchronized so that the unlocked ContainsKey check in FindBaseInfo can
        /// run alongside writes.
        /// </summary>
        static Hashtable profileBaseInfoRegistered = Hashtable.Synchronized(new Hashtable());
        static IXWProfileBaseInfoProvider profileBaseInfoProvider;
        public static void RegisterProfileBaseInfoProvider(IXWProfileBaseInfoProvider provider)
        {
            profileBaseInfoProvider = provider;
        }
        private XWSettings()
        {

        }
        public static void RegisterBaseInfo(string typeName, XWBaseInfoConfig baseInfoConfig)
        {
            // KeyField and DisplayName are checked before locking. A type name that is already
            // registered throws instead of replacing the entry, unlike RegisterProfileBaseInfo and
            // the internal RegisterSelfDataBaseInfo.
            if (string.IsNullOrEmpty(baseInfoConfig.KeyField))
                throw new InvalidOperationException("KeyField未指定");
            if (string.IsNullOrEmpty(baseInfoConfig.DisplayName))
                throw new InvalidOperationException("DisplayName未指定");
            lock (baseInfoConfigs)
            {
                if (baseInfoConfigs.ContainsKey(typeName))
                    throw new InvalidOperationException(typeName + "已注册");
                baseInfoConfigs.Add(typeName, baseInfoConfig);
            }
        }
        public static void RegisterSelfDataBaseInfo()
        {
            // Does nothing unless UseXiWa3 is set, which setting UseXiWa4 to true also does.
            if (!UseXiWa3)
                return;
            using (DbHelper dbHelper = SelfDataAppUtils.CreateDbHelper())
            {
                // The type table is set up before the select reads it.
                XWTableManager.CreateSelfDataType(dbHelper);
                IHashObjectList selfDataTypeInfoList = dbHelper.Select("select _Id,Name from xw_selfdatatype where deleted = 0");
                if (selfDataTypeInfoList == null)
                    return;
                int dataTypeId;
                string dataTypeName;
                SelfDataBaseInfoConfig selfDataBaseInfoConfig;
                foreach (IHashObject info in selfDataTypeInfoList)
                {
                    // Only rows with deleted = 0 are read; each becomes a SelfDataBaseInfoConfig
                    // registered under its numeric id.
                    dataTypeId = info.GetValue<int>("_id");
                    dataTypeName = info.GetValue<string>("Name");
                    selfDataBaseInfoConfig = new SelfDataBaseInfoConfig(dataTypeId, dataTypeName);
                    XWSettings.RegisterSelfDataBaseInfo(dataTypeId, selfDataBaseInfoConfig);
                } 
            }
        }
        internal static void RegisterSelfDataBaseInfo(int dataTypeId, XWBaseInfoConfig selfDataBaseInfoConfig)
        {
            // Id 7 gives __selfdatatype7; if that name is already registered, the existing entry
            // is kept and the new config is ignored without an error.
            string typeName = string.Format("__selfdatatype{0}", dataTypeId.ToString());
            lock (baseInfoConfigs)
            {
                if (!baseInfoConfigs.ContainsKey(typeName))
                    baseInfoConfigs.Add(typeName,selfDataBaseInfoConfig);
            }
        }
        public static void RegisterColumnPermitProvider(IXWColumnPermitProvider provider)
        {
            columnPermitProvider = provider;
        }
        /// <summary>
        /// 配置指定帐套键值的基础信息。
        /// </summary>
        public static void RegisterProfileBaseInfo(string typeName, XWBaseInfoConfig baseInfoConfig)
        {
            // Needs a web request with session state; without an account key in the session the
            // call throws.
            object objProfileKey = HttpContext.Current.Session[XWSettings.ProfileKeySessionVarName];
            if (objProfileKey == null)
                throw new InvalidOperationException("帐套为空!");

            // The hashed account key and an underscore prefix the type name, the same form
            // FindBaseInfo builds, so each account set gets its own entry.
            string newTypeName = StringUtils.GetHashCode(objProfileKey.ToString()) + "_" + typeName;

            lock (baseInfoConfigs)
            {
                // The old entry is removed so that RegisterBaseInfo's duplicate check does not
                // throw. RegisterBaseInfo locks the same dictionary again, which Monitor allows on
                // the thread that already holds it.
                if (baseInfoConfigs.ContainsKey(newTypeName)) //重置
                    baseInfoConfigs.Remove(newTypeName);

                RegisterBaseInfo(newTypeName, baseInfoConfig);
            }
        }
        /// <summary>
        /// 查找符合名称的基础信息配置
        /// </summary>
        public static XWBaseInfoConfig FindBaseInfo(string typeName)
        {
            // The plain entry is looked up first and is the answer when there is no account key or
            // no account-specific entry. For example, Product with hashed key H returns H_Product
            // if that is registered, otherwise Product, otherwise null.
            XWBaseInfoConfig baseInfoConfig;
            lock (baseInfoConfigs)
                baseInfoConfig = baseInfoConfigs.ContainsKey(typeName) ? baseInfoConfigs[typeName] : null;

            object objProfileKey = HttpContext.Current.Session[XWSettings.ProfileKeySessionVarName];
            if (objProfileKey == null)
                return baseInfoConfig;


            string profileKey = StringUtils.GetHashCode(objProfileKey.ToString());
            // Double-checked: the unlocked check skips the lock once this account set is done, and
            // the check inside the lock stops two requests from both calling the provider. The key
            // is marked only after the provider returns, so an exception from it leads to a retry
            // on the next call.
            if (profileBaseInfoProvider != null && !profileBaseInfoRegistered.ContainsKey(profileKey))
            {
                lock (profileBaseInfoRegistered)
                {
                    //双锁
                    if (!profileBaseInfoRegistered.ContainsKey(profileKey))
                    {
                        profileBaseInfoProvider.RegisterProfileBaseInfo();
                        profileBaseInfoRegistered[profileKey] = true;
                    }
                }

            }

            // Built the same way as in RegisterProfileBaseInfo, so entries registered there are
            // found here.
            string profileTypeName = string.Format("{0}_{1}", profileKey, typeName);
            lock (baseInfoConfigs)
            {
                if (baseInfoConfigs.ContainsKey(profileTypeName))
                    return baseInfoConfigs[profileTypeName];
                else
                    return baseInfoConfig;
            }
        }

        /// <summary>
        /// 查找自定义的基础信息信息
        /// </summary>
        internal static IList<XWDisplayFieldInfo> FindCustomFields(string typeName)
        {
            // Reads the custom field definitions stored for typeName in the BaseInfo JSON store
            // and returns them as new display field objects, without changing any registered
            // configuration. An empty list comes back when nothing is stored.
            IList<XWDisplayFieldInfo> lstFieldInfo = new List<XWDisplayFieldInfo>();
            UIConfigJsonFileStore store = new UIConfigJsonFileStore("BaseInfo");
            object value = store.LoadData(typeName);
            if (value != null && value is HashObject)
            {
                IHashObject obj = value as HashObject;

                IHashObject custom;
                XWDisplayFieldInfo customFieldInfo;
                int editKind;
                XWBaseInfoConfig baseInfoConfig;
                foreach (KeyValuePair<string, object> kvp in obj)
                {
                    // Each key of the stored object becomes the field's DataField, and its value
                    // holds that field's settings.
                    custom = kvp.Value as HashObject;
                    customFieldInfo = new XWDisplayFieldInfo();

                    editKind = custom.GetValue<int>("EditKind");
                    customFieldInfo.FiledType = GetFieldType(editKind);
                    customFieldInfo.TypeName = custom.GetValue<string>("BaseInfoTypeName");
                    customFieldInfo.CustomFieldTypeName = custom.GetValue<string>("TypeName");
                    customFieldInfo.DecimalScale = custom.GetValue<int>("DecimalScale", 0);

                    // Text and date fields never link to another base-info type, so any stored
                    // BaseInfoTypeName is dropped for them.
                    if (customFieldInfo.FiledType == XWFieldType.Text ||
                        customFieldInfo.FiledType == XWFieldType.Date)
                    {
                        customFieldInfo.TypeName = null;
                    }

                    customFieldInfo.DataField = kvp.Key;
                    customFieldInfo.Caption = custom.GetValue<string>("Label");
                    customFieldInfo.AllowDelete = custom.GetValue<bool>("AllowDelete");

                    customFieldInfo.AllowModify = custom.GetValue<bool>("AllowModify");

                    customFieldInfo.DisplayField = custom.GetValue<string>("DisplayField");

                    customFieldInfo.DefaultWidth = 80;
                    customFieldInfo.IsCustomField = true;

                    // A stored DisplayField wins. Otherwise the linked type's registered
                    // DisplayField is used, found through FindBaseInfo and so account-specific
                    // when such an entry exists.
                    if (customFieldInfo.TypeName != null && string.IsNullOrEmpty(customFieldInfo.DisplayField))
                    {
                        baseInfoConfig = FindBaseInfo(customFieldInfo.TypeName);
                        if (baseInfoConfig != null)
                            customFieldInfo.DisplayField = baseInfoConfig.DisplayField;
                    }

                    lstFieldInfo.Add(customFieldInfo);
                }
            }

            return lstFieldInfo;
        }

        /// <summary>
        /// 配置从基础信息定义集合中获取自定义字段及其相关配置
        /// </summary>
        internal static void LoadCustomFieldConfig(XWBaseInfoConfig baseInfoConfig, string typeName)
        {
            // Runs only while IsLoadedCustomConfig is true and clears the flag first, so later
            // calls do nothing until the flag is set again.
            if (baseInfoConfig == null || !baseInfoConfig.IsLoadedCustomConfig)
                return;
            baseInfoConfig.IsLoadedCustomConfig = false;

            // Custom fields are collected first and removed in a second loop, so DisplayFields is
            // not changed while it is being enumerated.
            IList<XWDisplayFieldInfo> list = new List<XWDisplayFieldInfo>();
            foreach (XWDisplayFieldInfo field in baseInfoConfig.DisplayFields)
            {
                if (field.IsCustomField)
                    list.Add(field);
            }

            foreach (XWDisplayFieldInfo field in list)
            {
                if (baseInfoConfig.DisplayFields.Contains(field))
                    baseInfoConfig.DisplayFields.Remove(field);
            }
            
            var store = new UIConfigJsonFileStore("BaseInfo");
            object value = store.LoadData(typeName);

            if (value != null && value is HashObject)
            {
                IHashObject obj = value as HashObject;

                IHashObject custom;
                XWDisplayFieldInfo customFieldInfo;
                int editKind;
                foreach (KeyValuePair<string, object> kvp in obj)
                {
                    custom = kvp.Value as HashObject;
                    customFieldInfo = new XWDisplayFieldInfo();

                    editKind = custom.GetValue<int>("EditKind");
                    customFieldInfo.FiledType = GetFieldType(editKind);
                    customFieldInfo.TypeName = custom.GetValue<string>("BaseInfoTypeName");
                    customFieldInfo.CustomFieldTypeName = custom.GetValue<string>("TypeName");
                    customFieldInfo.DecimalScale = custom.GetValue<int>("DecimalScale", 0);

                    if (customFieldInfo.FiledType == XWFieldType.Text ||
                        customFieldInfo.FiledType == XWFieldType.Date)
                    {
                        customFieldInfo.TypeName = null;
                    }

                    customFieldInfo.DataField = kvp.Key;
                    customFieldInfo.Caption = custom.GetValue<string>("Label");
                    customFieldInfo.DefaultWidth = 80;
                    customFieldInfo.IsCustomField = true;

                    // Unlike FindCustomFields, a linked type's DisplayField is used whenever that
                    // type is found, and AllowDelete, AllowModify and any stored DisplayField are
                    // not read.
                    if (customFieldInfo.TypeName != null)
                    {
                        XWBaseInfoConfig typeBaseInfoConfig = XWSettings.FindBaseInfo(customFieldInfo.TypeName);
                        if (typeBaseInfoConfig != null)
                            customFieldInfo.DisplayField = typeBaseInfoConfig.DisplayField;
                    }

                    baseInfoConfig.DisplayFields.Add(customFieldInfo);
                }
            }
        }

        private static XWFieldType GetFieldType(int editKind)
        {
            // Stored EditKind codes: 1 is number, 2 is custom base info, 3 is date; anything else,
            // including 0, is text.
            if (editKind == 1)
                return XWFieldType.Number;
            else if (editKind == 2)
                return XWFieldType.CustomBaseInfo;
            else if (editKind == 3)
                return XWFieldType.Date;
            else
                return XWFieldType.Text;
        }


        /// <summary>
        /// 注册确定自数据范围的信息提供者
        /// </summary>
        public static void RegisterBusinessDataProvider(string displayName, IXWBusinessDataProvider businessDataProvider)
        {
            // The first provider registered under a display name is kept; later ones with the same
            // name are ignored.
            if (businessDataProviders == null)
                businessDataProviders = new Dictionary<string, IXWBusinessDataProvider>();
            if (!businessDataProviders.ContainsKey(displayName))
                businessDataProviders.Add(displayName, businessDataProvider);
        }

        public static void ProfileBaseInfoClear()
        {
            // Forgets which account sets were handled, so the next FindBaseInfo for each account
            // key calls the profile provider again; entries already in the configuration
            // dictionary stay.
            if (profileBaseInfoRegistered != null)
                profileBaseInfoRegistered.Clear();
        }

        /// <summary>
        /// 设置查询实现提供者
        /// </summary>
        /// <remarks>由于查询中用到的一些常量值（如xw_userrole之类通常不直接写在代码中），需要宿主程序提供获取数据的方法。</remarks>
        public static IXWQueryProvider QueryProvider { get; set; }

        internal static string QueryConnectionString
        {
            get
            {
                // Throws when no QueryProvider is set; otherwise the connection string is fetched
                // from the provider on every read.
                if (QueryProvider == null)
                    throw new InvalidOperationException("没有设置 XWSettings.QueryProvider");

                return QueryProvider.GetConnectionString();
            }
        }
        internal static bool UseXiWa3
        {
            get;
            set;
        }
        private static bool useXiWa4;
        /// <summary>
        /// 是否使用喜娃4格式
        /// </summary>
        public static bool UseXiWa4
        {
            get
            {
                return useXiWa4;
            }
            set
            {
                // Only true is stored, and it switches UseXiWa3 on as well; assigning false leaves
                // both flags as they were.
                if (value)
                    UseXiWa3 = useXiWa4 = value;
            }
        }

        /// <summary>
        /// 删除自定义档案时是否进行物理删除
        /// </summary>
        public static bool PhysicalRemoveSelfData
        {
            get;
            set;
        }

        /// <summary>
        ///  自定义档案 由框架提供的相关操作
        /// </summary>
        public static ISelfData SelfData
        {
            get;
            set;
        }
        /// <summary>
        ///  分页数据源是否数据果如数量等于本身的长度则离制度下一页
        /// </summary>
        public static bool XWDbPagerDataSourceRound
        {
            get;set;
        }

        /// <summary>
        /// 宿主服务
        /// </summary>
        public static IXWHostService HostService { get; set; }
    }
}
