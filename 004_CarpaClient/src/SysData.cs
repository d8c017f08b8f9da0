using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient
{
    /// <summary>
    /// 系统设置(客户端缓存 sysdata)：服务端 SysDataClientCacheProvider 送来的系统设置表
    /// (SubName =&gt; SubValue)。每个属性按同名的 SubName 读取，无此设置时为类型的默认值。
    /// </summary>
    public class SysData : IClientCacheConsumer
    {
        public const string CacheName = "sysdata";

        static IHashObject data = new HashObject();

        public void SetData(object value)
        {
            if (!(value is IHashObject))
            {
                throw new System.Exception("不可预期的缓存值");
            }
            data = (IHashObject)value;
        }

        /// <summary>按设置名读取系统设置</summary>
        public static object GetSysData(string name)
        {
            return data[name];
        }

        /// <summary>按设置项读取系统设置(设置名即设置项的名字)</summary>
        public static object GetSysCfgData(CarcdeSysCfg item)
        {
            return GetSysData(item.ToString());
        }

        /// <summary>服务端保存设置后，同步本地缓存中的值</summary>
        public static void SetSysData(string name, object value)
        {
            data[name] = value;
        }

        /// <summary>是否已有 POS 数据</summary>
        public static bool HadPosData()
        {
            return data.GetValue<bool>("HadPosData");
        }

        /// <summary>条码秤版本(TraDevVersion 的取值)</summary>
        public enum UKDevVersion
        {
            Jiang = 1,
            Jin = 2,
            SnStandard = 3
        }

        /// <summary>科目体系(GetIsUseVoucher 的返回值)</summary>
        public enum IsUseVoucher
        {
            GRASP,
            ACCOUNT_QY,
            ACCOUNT_KQY,
            ACCOUNT_NEW
        }

        #region 设置
        public static bool Acallowthesame { get { return data.GetValue<bool>("Acallowthesame"); } }
        public static bool Acbfsummary { get { return data.GetValue<bool>("Acbfsummary"); } }
        public static bool Acnobatchchk { get { return data.GetValue<bool>("Acnobatchchk"); } }
        public static bool Acnomodno { get { return data.GetValue<bool>("Acnomodno"); } }
        public static int AcPeriod { get { return data.GetValue<int>("AcPeriod"); } }
        public static int AcPeriodSystem { get { return data.GetValue<int>("AcPeriodSystem"); } }
        public static bool Acpitdataflow { get { return data.GetValue<bool>("Acpitdataflow"); } }
        public static bool Acsummary { get { return data.GetValue<bool>("Acsummary"); } }
        public static bool Actellerchk { get { return data.GetValue<bool>("Actellerchk"); } }
        public static bool Acvhrchk { get { return data.GetValue<bool>("Acvhrchk"); } }
        public static int AcVoucherTypeGroup { get { return data.GetValue<int>("AcVoucherTypeGroup"); } }
        public static int AcYearPeriod { get { return data.GetValue<int>("AcYearPeriod"); } }
        public static string Address { get { return data.GetValue<string>("Address"); } }
        public static bool AllowNegativeStock { get { return data.GetValue<bool>("AllowNegativeStock"); } }
        public static bool allowpopbatch { get { return data.GetValue<bool>("allowpopbatch"); } }
        public static bool aloneusebsys { get { return data.GetValue<bool>("aloneusebsys"); } }
        public static string Assets { get { return data.GetValue<string>("Assets"); } }
        public static int BalanceMode { get { return data.GetValue<int>("BalanceMode"); } }
        public static int BarIdent { get { return data.GetValue<int>("barident"); } }
        public static int BarPosType { get { return data.GetValue<int>("barpostype"); } }
        public static string BeginDate { get { return data.GetValue<string>("begindate"); } }
        public static string BeginDates { get { return data.GetValue<string>("begindate_s"); } }
        public static IHashObject BubbleConfig { get { return data.GetValue<IHashObject>("BubbleConfig") ?? new HashObject(); } }
        public static bool CombinAtionProduct { get { return data.GetValue<bool>("CombinAtionProduct"); } }
        public static string CompanyFullname { get { return data.GetValue<string>("CompanyFullname"); } }
        public static string controlautorankbilltype { get { return data.GetValue<string>("controlautorankbilltype"); } }
        public static int Costing { get { return data.GetValue<int>("Costing"); } }
        public static string CruDate { get { return data.GetValue<string>("CruDate"); } }
        public static string curdate { get { return data.GetValue<string>("curdate"); } }
        public static string dlinfo { get { return data.GetValue<string>("dlinfo"); } }
        public static int draftpassbillcount { get { return data.GetValue<int>("draftpassbillcount"); } }
        public static string Edition { get { return data.GetValue<string>("Edition"); } }
        public static string EndDate { get { return data.GetValue<string>("EndDate"); } }
        public static int expenseloadbillcount { get { return data.GetValue<int>("expenseloadbillcount"); } }
        public static int expensetoar { get { return data.GetValue<int>("expensetoar"); } }
        public static string FaxNo { get { return data.GetValue<string>("FaxNo"); } }
        public static bool FINANCE { get { return data.GetValue<bool>("FINANCE"); } }
        public static int FinanceIsRed { get { return data.GetValue<int>("FinanceIsRed"); } }
        public static int FinanceIsRedSaveType { get { return data.GetValue<int>("FinanceIsRedSaveType"); } }
        public static int FixedMode { get { return data.GetValue<int>("FixedMode"); } }
        public static int fperiod { get { return data.GetValue<int>("fperiod"); } }
        public static decimal FullSaleDiscountPercent { get { return data.GetValue<decimal>("fullsalediscountpercent"); } }
        public static string FullSaleName { get { return data.GetValue<string>("fullsalename"); } }
        public static decimal FullSalePercent { get { return data.GetValue<decimal>("fullsalepercent"); } }
        public static bool FxOrNet { get { return data.GetValue<bool>("FxOrNet"); } }
        public static string fyear { get { return data.GetValue<string>("fyear"); } }
        public static string Getxunikucun { get { return data.GetValue<string>("xunikucun"); } }
        public static string HHMSG { get { return data.GetValue<string>("HHMSG"); } }
        public static string hyyunsms_appkey { get { return data.GetValue<string>("hyyunsms_appkey"); } }
        public static string hyyunsms_usercode { get { return data.GetValue<string>("hyyunsms_usercode"); } }
        public static string IdentCode { get { return data.GetValue<string>("identcode"); } }
        public static bool IfMoveBillUserDefined { get { return data.GetValue<bool>("IfMoveBillUserDefined"); } }
        public static bool IfQP { get { return data.GetValue<bool>("IfQP"); } }
        public static bool IfSType { get { return data.GetValue<bool>("IfSType"); } }
        public static bool IfUseEntryCodeEXT { get { return data.GetValue<bool>("IfUseEntryCodeEXT"); } }
        public static bool IfValidateAccount { get { return data.GetValue<bool>("IfValidateAccount"); } }
        public static int IniAcPeriod { get { return data.GetValue<int>("IniAcPeriod"); } }
        public static string IniCanModify { get { return data.GetValue<string>("IniCanModify"); } }
        public static string iniCanModify { get { return data.GetValue<string>("iniCanModify"); } }
        public static int IniOver { get { return data.GetValue<int>("iniover"); } }
        public static int innerstypesaleralation { get { return data.GetValue<int>("innerstypesaleralation"); } }
        public static int Intellectivestocktruncateoptn { get { return data.GetValue<int>("intellectivestocktruncateoptn"); } }
        public static bool Iscombinationproduct { get { return data.GetValue<bool>("Iscombinationproduct"); } }
        public static bool IsForeignCurrency { get { return data.GetValue<bool>("IsForeignCurrency"); } }
        public static bool IsFreeItem { get { return data.GetValue<bool>("IsFreeItem"); } }
        public static int IsInvocation { get { return data.GetValue<int>("IsInvocation"); } }
        public static bool IsInvoice { get { return data.GetValue<bool>("IsInvoice"); } }
        public static bool IsPhysicalsStock { get { return data.GetValue<bool>("IsPhysicalsStock"); } }
        public static bool isuseacsystem { get { return data.GetValue<bool>("isuseacsystem"); } }
        public static bool isusemobile { get { return data.GetValue<bool>("isusemobile"); } }
        public static int JMMenDianID { get { return data.GetValue<int>("JMMenDianID"); } }
        public static bool JSPrint { get { return data.GetValue<bool>("js_print"); } }
        public static string kdbirdaccountkey { get { return data.GetValue<string>("kdbirdaccountkey"); } }
        public static string kdbirdaccountno { get { return data.GetValue<string>("kdbirdaccountno"); } }
        public static string KwTypeName { get { return data.GetValue<string>("KwTypeName"); } }
        public static bool LIMIT_MENU_AC { get { return data.GetValue<bool>("LIMIT_MENU_AC"); } }
        public static bool LIMIT_MENU_BUY { get { return data.GetValue<bool>("LIMIT_MENU_BUY"); } }
        public static bool LIMIT_MENU_COME { get { return data.GetValue<bool>("LIMIT_MENU_COME"); } }
        public static bool LIMIT_MENU_CRM { get { return data.GetValue<bool>("LIMIT_MENU_CRM"); } }
        public static bool LIMIT_MENU_FINANCE { get { return data.GetValue<bool>("LIMIT_MENU_FINANCE"); } }
        public static bool LIMIT_MENU_FIXE { get { return data.GetValue<bool>("LIMIT_MENU_FIXE"); } }
        public static bool LIMIT_MENU_MGR { get { return data.GetValue<bool>("LIMIT_MENU_MGR"); } }
        public static bool LIMIT_MENU_REPAIR { get { return data.GetValue<bool>("LIMIT_MENU_REPAIR"); } }
        public static bool LIMIT_MENU_SALE { get { return data.GetValue<bool>("LIMIT_MENU_SALE"); } }
        public static bool LIMIT_MENU_STOCK { get { return data.GetValue<bool>("LIMIT_MENU_STOCK"); } }
        public static bool LIMIT_MENU_TE { get { return data.GetValue<bool>("LIMIT_MENU_TE"); } }
        public static bool LIMIT_MENU_VIP { get { return data.GetValue<bool>("LIMIT_MENU_VIP"); } }
        public static string MenInBtype { get { return data.GetValue<string>("MenInBtype"); } }
        public static int MenType { get { return data.GetValue<int>("MenType"); } }
        public static string MonthProcDate { get { return data.GetValue<string>("MonthProcDate"); } }
        public static string MothFirstDay { get { return data.GetValue<string>("MothFirstDay"); } }
        public static string MutiYearBill { get { return data.GetValue<string>("MutiYearBill"); } }
        public static bool NewVoucherShow { get { return data.GetValue<bool>("NewVoucherShow"); } }
        public static int Period { get { return data.GetValue<int>("Period"); } }
        public static int personiconcount { get { return data.GetValue<int>("personiconcount"); } }
        public static int personnaviconcount { get { return data.GetValue<int>("personnaviconcount"); } }
        public static int postingparameter { get { return data.GetValue<int>("postingparameter"); } }
        public static int Product_Trade { get { return data.GetValue<int>("Product_Trade"); } }
        public static string ProInfo { get { return data.GetValue<string>("ProInfo"); } }
        public static string PromoPriceExpress { get { return data.GetValue<string>("promopriceexpress"); } }
        public static int PtypeBar { get { return data.GetValue<int>("ptypebar"); } }
        public static int PtypeWeight { get { return data.GetValue<int>("ptypeweight"); } }
        public static bool recordmulptypeselector { get { return data.GetValue<bool>("recordmulptypeselector"); } }
        public static string Replenish { get { return data.GetValue<string>("replenish"); } }
        public static bool RetailMWipeZero { get { return data.GetValue<bool>("retailmwipezero"); } }
        public static decimal RetailMWipTotal { get { return data.GetValue<decimal>("retailmwiptotal", 0); } }
        public static bool RetailPtypeCon { get { return data.GetValue<bool>("retail_ptypecon"); } }
        public static int RetailSaveOption { get { return data.GetValue<int>("retail_save_option"); } }
        public static int SaleTotal { get { return data.GetValue<int>("saletotal"); } }
        public static string SBank { get { return data.GetValue<string>("SBank"); } }
        public static int SchemeCount { get { return data.GetValue<int>("SchemeCount"); } }
        public static int SelectedVoucherCount { get { return data.GetValue<int>("SelectedVoucherCount"); } }
        public static int SetSysDesktop { get { return data.GetValue<int>("SetSysDesktop"); } }
        public static int SetSysHomePage { get { return data.GetValue<int>("SetSysHomePage"); } }
        public static int SetSysNavigation { get { return data.GetValue<int>("SetSysNavigation"); } }
        public static int ShowTipTime { get { return data.GetValue<int>("ShowTipTime"); } }
        public static string StartDate { get { return data.GetValue<string>("StartDate"); } }
        public static bool StypeIndependentOpen { get { return data.GetValue<bool>("StypeIndependentOpen"); } }
        public static bool SupportDZT { get { return data.GetValue<bool>("SupportDZT"); } }
        public static bool SupportPos { get { return data.GetValue<bool>("SupportPos"); } }
        public static string SysStartDate { get { return data.GetValue<string>("SysStartDate"); } }
        public static string TaxNo { get { return data.GetValue<string>("TaxNo"); } }
        public static string Telephone { get { return data.GetValue<string>("Telephone"); } }
        public static int template { get { return data.GetValue<int>("template"); } }
        public static string TimeM { get { return data.GetValue<string>("time_m"); } }
        public static string TimeMs { get { return data.GetValue<string>("time_m_s"); } }
        public static string TimeY { get { return data.GetValue<string>("time_y"); } }
        public static string TimeYs { get { return data.GetValue<string>("time_y_s"); } }
        public static int TraDevVersion { get { return data.GetValue<int>("TraDevVersion"); } }
        public static string ttydemourl { get { return data.GetValue<string>("ttydemourl"); } }
        public static decimal UnSaleDiscountPercent { get { return data.GetValue<decimal>("unsalediscountpercent"); } }
        public static string UnSaleName { get { return data.GetValue<string>("unsalename"); } }
        public static decimal UnSalePercent { get { return data.GetValue<decimal>("unsalepercent"); } }
        public static bool UseAtypeFrom { get { return data.GetValue<bool>("UseAtypeFrom"); } }
        public static bool useLanvatoType { get { return data.GetValue<bool>("useLanvatoType"); } }
        public static bool UseOnShelves { get { return data.GetValue<bool>("UseOnShelves"); } }
        public static bool UsePickGoods { get { return data.GetValue<bool>("UsePickGoods"); } }
        public static int useserviceproduct { get { return data.GetValue<int>("useserviceproduct"); } }
        public static bool UseTransport { get { return data.GetValue<bool>("UseTransport"); } }
        public static string vercomment { get { return data.GetValue<string>("vercomment"); } }
        public static int voucherdatetype { get { return data.GetValue<int>("voucherdatetype"); } }
        public static string WaveType { get { return data.GetValue<string>("wave_type"); } }
        public static string WaveTypes { get { return data.GetValue<string>("wave_type_s"); } }
        public static string wms_companyname { get { return data.GetValue<string>("wms_companyname"); } }
        public static string wms_password { get { return data.GetValue<string>("wms_password"); } }
        public static bool wms_rebuilt { get { return data.GetValue<bool>("wms_rebuilt"); } }
        public static string wms_username { get { return data.GetValue<string>("wms_username"); } }
        public static string WorkLogDays { get { return data.GetValue<string>("WorkLogDays"); } }
        public static string WxPulicAppID { get { return data.GetValue<string>("WxPulicAppID"); } }
        public static int YearPeriod { get { return data.GetValue<int>("YearPeriod"); } }
        public static string ZqQty { get { return data.GetValue<string>("ZQ_Qty"); } }
        public static string ZqQtys { get { return data.GetValue<string>("ZQ_Qty_s"); } }
        public static string ZqType { get { return data.GetValue<string>("ZQ_type"); } }
        public static string ZqTypes { get { return data.GetValue<string>("ZQ_type_s"); } }
        #endregion
    }

    /// <summary>
    /// 页面按设置项读取的系统设置(SysData.GetSysCfgData)。No file numbers these items: own codes.
    /// </summary>
    public enum CarcdeSysCfg
    {
        BarCodeApplyMode, // 条码应用方式：3 时录入商品自动带出生产日期或有效期限
    }
}
