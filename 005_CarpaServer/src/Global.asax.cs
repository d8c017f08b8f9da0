/*
 * Sets up the web application once at start-up. It registers the login page and this assembly,
 * fixes numeric and UI defaults, installs client cache providers, and wires the XiWa extension
 * with a query provider and one base-info configuration per registered name. The Global instance
 * also acts as the report initializer, so printing calls back into it to set quick-print and to
 * add company-info fields, which are kept in the session cache until ClearCompanyInfo removes
 * them. Each XWBaseInfoConfig subclass names a key field, a display field and its columns, and
 * hands out a cache-data provider bound to a table name. The product configuration is registered
 * through ProfileBaseInfoProvider instead of the start-up list, and its constructor reads extra
 * columns from the database.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Galbenia.XiWa.Script;

namespace CarpaServer
{
    /// <summary>
    /// This instance is also assigned to Settings.ReportInit, so its explicit IReportInit members
    /// are the ones report printing uses.
    /// </summary>
    public class Global : HttpApplication, IReportInit
    {
        public Global()
        {
        }

        /// <summary>
        /// This is the session cache key for the company-info row. AddMasterFields fills it and
        /// ClearCompanyInfo removes it, so both must use this same key.
        /// </summary>
        const string cCompanyInfo = "公司信息";

        protected void Application_Start(object sender, EventArgs e)
        {
            Page.RegisterLoginPage("~/Login.gaml", "userID");
            Page.RegisterAssembly(typeof(Global).Assembly);

            // Logging uses the master connection string loaded once here, not the
            // AppUtils.ConnectionString that QueryProvider returns.
            Settings.LogModuleConnectionString = AppUtils.LoadMasterConnectionString();

            //全局配置
            Settings.DecimalPrecision = 20;//数字:可存储的最大总位数
            Settings.DecimalScale = 4; //数字:用于指定小数位置右边可以存储的十进制数字的最大个数
            // With scale 4 and 13 integer digits, a number uses at most 17 of the 20 digits of
            // precision.
            Settings.DecimalIntDigits = 13;//数字：表示整数部分的位数，以确保小数部分不会被截断
            Settings.GridRowNoColumnCaption = "No.";
            Settings.GridColumnDefaultHeaderAlign = HAlign.Center;
            Settings.OkButtonText = "确 定";
            Settings.CloseButtonText = "关 闭";
            Settings.CancelButtonText = "取 消";
            Settings.GotoPageButtonText = "转 到";
            Settings.CPrintDataDirName = "data_erp";
            Settings.ButtonAutoWidth = true;
            Settings.DefaultSelectorValue = string.Empty;
            Settings.ReportInit = this;//打印报表时，4行表头以及4行表尾的函数
            Settings.MaxMDIPageCount = 20;
            Settings.GridPagerDefaultShowRefreshButton = true;
            Settings.GridDefaultAllowResize = true;
            // Grid settings go to the default store built with the same "userID" name used for the
            // login page registration.
            GridConfig.RegisterStoreProvider(GridConfig.CreateDefaultStore("userID"));

            Settings.DbPagerDataSourceRoundValueForSummary = true;
            // 客户端缓存：系统设置、用户设置、当前用户
            Settings.RegisterClientCacheProvider(SysDataClientCacheProvider.CacheName, new SysDataClientCacheProvider());
            Settings.RegisterClientCacheProvider(SysData1ClientCacheProvider.CacheName, new SysData1ClientCacheProvider());
            Settings.RegisterClientCacheProvider(UserConfigClientCacheProvider.CacheName, new UserConfigClientCacheProvider());
            Settings.RegisterClientCacheProvider(UserInfoClientCacheProvider.CacheName, new UserInfoClientCacheProvider());
            Settings.RegisterClientCacheProvider(OperatorLimitClientCacheProvider.CacheName, new OperatorLimitClientCacheProvider());
            Settings.RegisterClientCacheProvider(SysConClientCacheProvider.CacheName, new SysConClientCacheProvider());

            // 应用西娃扩展
            XWSettings.RegisterProfileBaseInfoProvider(new ProfileBaseInfoProvider());//登记在xw中的数据

            XWSettings.QueryProvider = new QueryProvider();
            XWSettings.ProfileKeySessionVarName = "connectionString";

            // Each configuration is built and registered once, at start. The registration name
            // need not match the table name its cache provider uses; for example, "dtype" maps to
            // DtypeBaseInfoConfig, whose provider uses "department".
            XWBaseInfoConfig ktypeConfig = new KtypeBaseInfoConfig();
            XWSettings.RegisterBaseInfo("ktype", ktypeConfig);
            XWBaseInfoConfig bctypeConfig = new BctypeBaseInfoConfig();
            XWSettings.RegisterBaseInfo("bctype", bctypeConfig);
            XWBaseInfoConfig dtypeConfig = new DtypeBaseInfoConfig();
            XWSettings.RegisterBaseInfo("dtype", dtypeConfig);
            XWBaseInfoConfig atypeConfig = new AtypeBaseInfoConfig();
            XWSettings.RegisterBaseInfo("atype", atypeConfig);
            XWBaseInfoConfig etypeConfig = new EtypeBaseInfoConfig();
            XWSettings.RegisterBaseInfo("etype", etypeConfig);
            XWBaseInfoConfig btypeConfig = new BtypeBaseInfoConfig();
            XWSettings.RegisterBaseInfo("btype", btypeConfig);
            XWBaseInfoConfig rtypeConfig = new RtypeBaseInfoConfig();
            XWSettings.RegisterBaseInfo("rtype", rtypeConfig);
            XWBaseInfoConfig pctypeConfig = new PCtypeBaseInfoConfig();
            XWSettings.RegisterBaseInfo("pctype", pctypeConfig);
            XWBaseInfoConfig pstypeConfig = new PStypeBaseInfoConfig();
            XWSettings.RegisterBaseInfo("pstype", pstypeConfig);
            XWBaseInfoConfig psgtypeConfig = new PSGtypeBaseInfoConfig();
            XWSettings.RegisterBaseInfo("psgtype", psgtypeConfig);
            XWBaseInfoConfig pcgtypeConfig = new PCGtypeBaseInfoConfig();
            XWSettings.RegisterBaseInfo("pcgtype", pcgtypeConfig);
            XWBaseInfoConfig vtypeConfig = new VtypeBaseInfoConfig();
            // This one is registered as "vchtype", the same name as its KeyField and its cache
            // table.
            XWSettings.RegisterBaseInfo("vchtype", vtypeConfig);
        }

        protected void Application_End(object sender, EventArgs e)
        {
            WebUtils.LogApplicationEnd();
        }

        protected void Session_Start(object sender, EventArgs e)
        {
        }

        void Application_Error(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The cast requires the session value to be a string or null; any other stored type throws
        /// InvalidCastException.
        /// </summary>
        void IReportInit.SetReportParams(ReportParams reportParams)
        {
            String CloseQuickPrint;//快速打印添加
            CloseQuickPrint = (String)SessionCacheManager.Get("CloseQuickPrint");
            if (CloseQuickPrint == "1")
            {
                reportParams.QuickPrint = true;
            }
            reportParams.QuickPrint = true;
        }

        /// <summary>
        /// 公司信息（往来单位 00000）已改：清除本会话缓存的公司信息，下次打印时重新读取
        /// </summary>
        public static void ClearCompanyInfo()
        {
            SessionCacheManager.Remove(cCompanyInfo);
        }

        void IReportInit.AddMasterFields(IHashObject fields)
        {
            // The first call in a session reads the database. Later calls reuse the cached object
            // until ClearCompanyInfo removes it.
            IHashObject param = (IHashObject)SessionCacheManager.Get(cCompanyInfo);
            if (param == null)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // Reads the BType row with TypeID '00000'; param is cached here and then
                    // copied into fields.
                    string strSql = "SELECT TOP 1 * FROM BType WHERE TypeID = '00000'";
                    param = dbHelper.SelectFirstRow(strSql);

                    // Only a found row is cached. When no row exists, the query runs again on
                    // every call and fields is left unchanged.
                    if (param != null)
                    {
                        SessionCacheManager.Add(cCompanyInfo, param);
                    }
                }
            }
            if (param != null)
            {
                // Every column of the row is copied under its own name, overwriting any entry in
                // fields with the same key.
                foreach (string key in param.Keys)
                {
                    fields[key] = param[key];
                }
            }
        }
    }

    #region 扩展的数据访问

    /// <summary>
    /// 西娃查询提供者
    /// </summary>
    internal sealed class QueryProvider : IXWQueryProvider
    {
        /// <summary>
        /// XiWa gets its connection string from here, and it is returned exactly as AppUtils holds
        /// it.
        /// </summary>
        public string GetConnectionString()
        {
            return AppUtils.ConnectionString;
        }

        /// <summary>
        /// The procedure name and parameters go straight to the DbHelper that XiWa passes in, with
        /// nothing added.
        /// </summary>
        public System.Data.DataTable ExecuteProcedure(DbHelper dbHelper, string procedureName, IHashObject queryParams)
        {
            return dbHelper.ExecuteProcedure(procedureName, queryParams);
        }
    }

    #endregion

    #region 扩展的基础资料过滤设置

    /// <summary>
    /// This registers ptype through RegisterProfileBaseInfo. Every call builds a new
    /// PtypeBaseInfoConfig, and so reads ASSISTTYPE afresh.
    /// </summary>
    public class ProfileBaseInfoProvider : IXWProfileBaseInfoProvider
    {
        public void RegisterProfileBaseInfo()
        {
            XWBaseInfoConfig ptypeConfig = new PtypeBaseInfoConfig();
            XWSettings.RegisterProfileBaseInfo("ptype", ptypeConfig);

        }
    }

    /// <summary>
    /// This is the product configuration. Besides its fixed columns, it adds one column per
    /// selected assist type read at construction, so its columns follow the ASSISTTYPE rows present
    /// when it is built.
    /// </summary>
    public class PtypeBaseInfoConfig : XWBaseInfoConfig
    {
        public PtypeBaseInfoConfig()
        {
            KeyField = "ptypeid";
            DisplayName = "商品";
            DisplayField = "pfullname";
            // Every configuration in this region sets UpdateTag as its version field.
            BaseInfoMaxVersionField = "UpdateTag";

            // MaxLayer 10 and RootLayerIdLength 5 match the other layered configurations. The
            // rtype, pctype, pstype, psgtype, pcgtype and vchtype configurations leave both unset.
            MaxLayer = 10;
            RootLayerIdLength = 5;

            AddDisplayField(XWFieldType.Text, "pusercode", "商品编号", 100);
            AddDisplayField(XWFieldType.Text, "pfullname", "商品全名", 200);
            AddDisplayField(XWFieldType.Text, "pname", "商品简名", 80);
            AddDisplayField(XWFieldType.Text, "pnamepy", "拼音码", 80);
            AddDisplayField(XWFieldType.Text, "unit1", "基本单位", 60);
            AddDisplayField(XWFieldType.Text, "standard", "商品规格", 80);
            AddDisplayField(XWFieldType.Text, "type", "商品型号", 80);
            AddDisplayField(XWFieldType.Text, "area", "商品产地", 80);
            AddDisplayField(XWFieldType.Text, "barcode", "商品条码", 80);
            AddDisplayField(XWFieldType.Text, "unit2", "辅助单位", 80);
            AddDisplayField(XWFieldType.Date, "stopdate", "过季日期", 80);
            AddDisplayField(XWFieldType.Date, "issuedate", "上市日期", 80);
            AddDisplayField(XWFieldType.Text, "pcomment", "商品备注", 250);

            //辅助属性
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Only types with choose=1 become columns, added in typeorder order.
                string strSql = "select typeid,typename from ASSISTTYPE where choose=1 order by typeorder";
                IHashObjectList dt = dbHelper.Select(strSql);
                int col = 1;
                foreach (HashObject row in dt)
                {
                    // The field name is "assist" plus the numeric typeid, headed by typename. For
                    // example, typeid 3 gives "assist3". The typeid must read as an int.
                    AddDisplayField(XWFieldType.Text, "assist" + row.GetValue<int>("typeid").ToString(), row.GetValue<string>("typename"), 80);
                    col++;
                }
            }
            // 固定的参考数量
            AddFixedCacheField("psonnum");

        }

        public override IXWBaseInfoCacheDataProvider GetCacheDataProvider()
        {
            // Each call builds a new provider bound to the "ptype" name; every configuration below
            // follows this pattern with its own name.
            IXWBaseInfoCacheDataProvider provider = new XWBaseInfoCacheData("ptype");
            return provider;
        }
    }

    public class BctypeBaseInfoConfig : XWBaseInfoConfig
    {
        public BctypeBaseInfoConfig()
        {
            KeyField = "bctypeid";
            DisplayName = "分支机构";
            DisplayField = "bcfullname";
            MaxLayer = 10;
            RootLayerIdLength = 5;
            BaseInfoMaxVersionField = "UpdateTag";
            AddDisplayField(XWFieldType.Text, "bcusercode", "机构编号", 100);
            AddDisplayField(XWFieldType.Text, "bcfullname", "机构全名", 200);
            AddDisplayField(XWFieldType.Text, "bcnamepy", "机构拼音码", 80);
            AddDisplayField(XWFieldType.Text, "bcaddress", "机构地址", 80);
            AddDisplayField(XWFieldType.Text, "bctel", "机构电话", 80);
            AddDisplayField(XWFieldType.Text, "bcemail", "机构Email", 80);
            AddDisplayField(XWFieldType.Text, "bccomment", "机构备注", 250);

            // 固定的参考数量
            AddFixedCacheField("bcsonnum");
        }

        public override IXWBaseInfoCacheDataProvider GetCacheDataProvider()
        {
            IXWBaseInfoCacheDataProvider provider = new XWBaseInfoCacheData("bctype");
            return provider;
        }
    }

    /// <summary>
    /// This configuration has fourteen fixed display columns, with bsonnum as its fixed cache
    /// field.
    /// </summary>
    public class BtypeBaseInfoConfig : XWBaseInfoConfig
    {
        public BtypeBaseInfoConfig()
        {
            KeyField = "btypeid";
            DisplayName = "单位";
            DisplayField = "bfullname";
            MaxLayer = 10;
            RootLayerIdLength = 5;
            BaseInfoMaxVersionField = "UpdateTag";
            AddDisplayField(XWFieldType.Text, "busercode", "单位编号", 100);
            AddDisplayField(XWFieldType.Text, "bfullname", "单位全名", 200);
            AddDisplayField(XWFieldType.Text, "bname", "单位简名", 80);
            AddDisplayField(XWFieldType.Text, "bnamepy", "单位拼音码", 80);
            AddDisplayField(XWFieldType.Text, "address", "单位地址", 80);
            AddDisplayField(XWFieldType.Text, "tel1", "单位电话", 80);
            AddDisplayField(XWFieldType.Text, "faxno", "传真", 80);
            AddDisplayField(XWFieldType.Text, "email", "电子邮件", 80);
            AddDisplayField(XWFieldType.Text, "postcode", "邮政编码", 80);
            AddDisplayField(XWFieldType.Text, "bank", "开户银行", 80);
            AddDisplayField(XWFieldType.Text, "account", "银行账号", 80);
            AddDisplayField(XWFieldType.Text, "person", "联系人", 80);
            AddDisplayField(XWFieldType.Text, "taxno", "税号", 80);
            AddDisplayField(XWFieldType.Text, "bcomment", "单位备注", 250);
            
            // 固定的参考数量
            AddFixedCacheField("bsonnum");
        }

        public override IXWBaseInfoCacheDataProvider GetCacheDataProvider()
        {
            IXWBaseInfoCacheDataProvider provider = new XWBaseInfoCacheData("btype");
            return provider;
        }
    }

    public class EtypeBaseInfoConfig : XWBaseInfoConfig
    {
        public EtypeBaseInfoConfig()
        {
            KeyField = "etypeid";
            DisplayName = "职员";
            DisplayField = "efullname";
            MaxLayer = 10;
            RootLayerIdLength = 5;
            BaseInfoMaxVersionField = "UpdateTag";
            AddDisplayField(XWFieldType.Text, "eusercode", "职员编号", 100);
            AddDisplayField(XWFieldType.Text, "efullname", "职员全名", 200);
            AddDisplayField(XWFieldType.Text, "enamepy", "职员拼音码", 80);
            AddDisplayField(XWFieldType.Text, "department", "职员部门", 80);
            AddDisplayField(XWFieldType.Text, "address", "职员地址", 80);
            AddDisplayField(XWFieldType.Text, "tel", "职员电话", 80);
            AddDisplayField(XWFieldType.Text, "ecomment", "职员备注", 250);

            // 固定的参考数量
            AddFixedCacheField("esonnum");
        }

        public override IXWBaseInfoCacheDataProvider GetCacheDataProvider()
        {
            IXWBaseInfoCacheDataProvider provider = new XWBaseInfoCacheData("etype");
            return provider;
        }
    }

    public class AtypeBaseInfoConfig : XWBaseInfoConfig
    {
        public AtypeBaseInfoConfig()
        {
            // This one is keyed on "rec", while each other configuration uses a field ending in
            // "typeid" or, for vouchers, "vchtype".
            KeyField = "rec";
            DisplayName = "科目";
            DisplayField = "afullname";
            MaxLayer = 10;
            RootLayerIdLength = 5;
            BaseInfoMaxVersionField = "UpdateTag";
            AddDisplayField(XWFieldType.Text, "ausercode", "科目编号", 100);
            AddDisplayField(XWFieldType.Text, "afullname", "科目名称", 200);
            AddDisplayField(XWFieldType.Text, "aname", "科目简名", 80);
            AddDisplayField(XWFieldType.Text, "anamepy", "科目拼音码", 80);
            AddDisplayField(XWFieldType.Text, "acomment", "科目备注", 250);

            // 固定的参考数量
            AddFixedCacheField("asonnum");
        }

        public override IXWBaseInfoCacheDataProvider GetCacheDataProvider()
        {
            IXWBaseInfoCacheDataProvider provider = new XWBaseInfoCacheData("atype");
            return provider;
        }
    }

    /// <summary>
    /// The warehouse configuration follows the same layer, version and sonnum cache pattern as the
    /// unit and staff configurations.
    /// </summary>
    public class KtypeBaseInfoConfig : XWBaseInfoConfig
    {
        public KtypeBaseInfoConfig()
        {
            KeyField = "ktypeid";
            DisplayName = "仓库";
            DisplayField = "kfullname";
            MaxLayer = 10;
            RootLayerIdLength = 5;
            BaseInfoMaxVersionField = "UpdateTag";
            AddDisplayField(XWFieldType.Text, "kusercode", "仓库编号", 100);
            AddDisplayField(XWFieldType.Text, "kfullname", "仓库名称", 200);
            AddDisplayField(XWFieldType.Text, "kname", "仓库简名", 80);
            AddDisplayField(XWFieldType.Text, "knamepy", "仓库拼音码", 80);
            AddDisplayField(XWFieldType.Text, "kcomment", "仓库备注", 250);

            // 固定的参考数量
            AddFixedCacheField("ksonnum");
        }

        public override IXWBaseInfoCacheDataProvider GetCacheDataProvider()
        {
            IXWBaseInfoCacheDataProvider provider = new XWBaseInfoCacheData("ktype");
            return provider;
        }
    }

    public class DtypeBaseInfoConfig : XWBaseInfoConfig
    {
        public DtypeBaseInfoConfig()
        {
            KeyField = "dtypeid";
            DisplayName = "部门";
            DisplayField = "dfullname";
            MaxLayer = 10;
            RootLayerIdLength = 5;
            BaseInfoMaxVersionField = "UpdateTag";
            AddDisplayField(XWFieldType.Text, "dusercode", "部门编号", 100);
            AddDisplayField(XWFieldType.Text, "dfullname", "部门全名", 200);
            AddDisplayField(XWFieldType.Text, "dcomment", "部门备注", 250);

            // 固定的参考数量
            AddFixedCacheField("dsonnum");
        }

        public override IXWBaseInfoCacheDataProvider GetCacheDataProvider()
        {
            // The provider uses "department", not "dtype", the name this configuration is
            // registered under at start.
            IXWBaseInfoCacheDataProvider provider = new XWBaseInfoCacheData("department");
            return provider;
        }
    }


    /// <summary>
    /// This one has only two display columns and no layer or fixed cache settings, like the colour
    /// and size configurations below.
    /// </summary>
    public class RtypeBaseInfoConfig : XWBaseInfoConfig
    {
        public RtypeBaseInfoConfig()
        {
            KeyField = "rtypeid";
            DisplayName = "仓位";
            DisplayField = "rfullname";
            BaseInfoMaxVersionField = "UpdateTag";
            AddDisplayField(XWFieldType.Text, "rusercode", "仓位编号", 100);
            AddDisplayField(XWFieldType.Text, "rfullname", "仓位名称", 200);
        }

        public override IXWBaseInfoCacheDataProvider GetCacheDataProvider()
        {
            IXWBaseInfoCacheDataProvider provider = new XWBaseInfoCacheData("rtype");
            return provider;
        }
    }

    public class PCtypeBaseInfoConfig : XWBaseInfoConfig
    {
        public PCtypeBaseInfoConfig()
        {
            KeyField = "pctypeid";
            DisplayName = "颜色";
            DisplayField = "pcfullname";
            BaseInfoMaxVersionField = "UpdateTag";
            AddDisplayField(XWFieldType.Text, "pcusercode", "颜色编号", 100);
            AddDisplayField(XWFieldType.Text, "pcfullname", "颜色名称", 200);
        }

        public override IXWBaseInfoCacheDataProvider GetCacheDataProvider()
        {
            IXWBaseInfoCacheDataProvider provider = new XWBaseInfoCacheData("pctype");
            return provider;
        }
    }

    public class PStypeBaseInfoConfig : XWBaseInfoConfig
    {
        public PStypeBaseInfoConfig()
        {
            KeyField = "pstypeid";
            DisplayName = "尺码";
            DisplayField = "psfullname";
            BaseInfoMaxVersionField = "UpdateTag";
            AddDisplayField(XWFieldType.Text, "psusercode", "尺码编号", 100);
            AddDisplayField(XWFieldType.Text, "psfullname", "尺码名称", 200);
        }

        public override IXWBaseInfoCacheDataProvider GetCacheDataProvider()
        {
            IXWBaseInfoCacheDataProvider provider = new XWBaseInfoCacheData("pstype");
            return provider;
        }
    }

    public class PSGtypeBaseInfoConfig : XWBaseInfoConfig
    {
        public PSGtypeBaseInfoConfig()
        {
            KeyField = "psgtypeid";
            DisplayName = "配码组";
            DisplayField = "psgfullname";
            BaseInfoMaxVersionField = "UpdateTag";
            // Only the full name is shown; psgsizeidlist is added as a fixed cache field.
            AddDisplayField(XWFieldType.Text, "psgfullname", "配码组名称", 200);

            // 固定的参考数据
            AddFixedCacheField("psgsizeidlist");
        }

        public override IXWBaseInfoCacheDataProvider GetCacheDataProvider()
        {
            IXWBaseInfoCacheDataProvider provider = new XWBaseInfoCacheData("psgtype");
            return provider;
        }
    }

    public class PCGtypeBaseInfoConfig : XWBaseInfoConfig
    {
        public PCGtypeBaseInfoConfig()
        {
            KeyField = "pcgtypeid";
            DisplayName = "颜色组";
            DisplayField = "pcgfullname";
            BaseInfoMaxVersionField = "UpdateTag";
            // Only the full name is shown; pcgcoloridlist is added as a fixed cache field.
            AddDisplayField(XWFieldType.Text, "pcgfullname", "颜色组名称", 200);

            // 固定的参考数据
            AddFixedCacheField("pcgcoloridlist");
        }

        public override IXWBaseInfoCacheDataProvider GetCacheDataProvider()
        {
            IXWBaseInfoCacheDataProvider provider = new XWBaseInfoCacheData("pcgtype");
            return provider;
        }
    }

    public class VtypeBaseInfoConfig : XWBaseInfoConfig
    {
        public VtypeBaseInfoConfig()
        {
            // The key field is the same "vchtype" name used for its cache table and its
            // registration.
            KeyField = "vchtype";
            DisplayName = "单据类型";
            DisplayField = "vfullname";
            BaseInfoMaxVersionField = "UpdateTag";
            AddDisplayField(XWFieldType.Text, "vfullname", "单据名称", 200);

            // 固定的参考数据
            AddFixedCacheField("vsonnum");
        }

        public override IXWBaseInfoCacheDataProvider GetCacheDataProvider()
        {
            IXWBaseInfoCacheDataProvider provider = new XWBaseInfoCacheData("vchtype");
            return provider;
        }
    }

    #endregion
}
