/*
 * Configures the client framework and then routes the user to a first page. A static constructor
 * sets global grid, selector, dialog and report defaults. It also maps string keys to selector
 * classes, registers client cache consumers and themes, and installs the print interceptors, all
 * before any App instance exists. Initialize runs the base initialization first and then adds a
 * version permit provider and two more tag libraries. DoStartup reads values from the server
 * context to choose between plain base startup, the tray page, the main page or the login page.
 * The nested interceptors call one service proxy: with type 2 to load a voucher print style before
 * the print drop-down opens, and with type 1 to store the chosen style afterwards.
 */
using System;
using System.Linq;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Framework;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.QP;
using CarpaClient.QP.QP_Bill_Selector;
using CarpaClient.Selector;
using CarpaClient.Utils;
using GProgressBar;
using CarpaClient.Controls;
using CarpaClient.Vch;
using CarpaClient.ReportSelectorBase;
using CarpaServer.AC.Proxy;
using CarpaClient.Coupon;
using SelneFen.Common;
using SelneFen.QP.QP_Bill_Selector;
using SalePlanSelector = CarpaClient.Common.SalePlanSelector;

namespace CarpaClient
{
    /// <summary>
    /// Application entry class; its setup is split between the static constructor (process-wide
    /// settings), Initialize (registrations that need the base initialization done) and DoStartup
    /// (first navigation).
    /// </summary>
    public class App : BootLoaderApplication
    {
        /// <summary>
        /// Empty on purpose as far as this class goes; all configuration lives in the static
        /// constructor and the two overrides, so nothing here depends on instance state.
        /// </summary>
        public App()
        {

        }

        /// <summary>
        /// Runs once, before the first App instance is constructed, so every setting below is
        /// already in place when the base class constructor and later overrides run; each line is a
        /// plain assignment or registration, so a later assignment to the same setting replaces an
        /// earlier one.
        /// </summary>
        static App()
        {
            // Flags on XWClientSettings shape the self-data and grid behaviour of the framework's
            // forms; they are static and global, so changing one affects every page opened in this
            // client.
            XWClientSettings.UserXiWa4 = true;
            XWClientSettings.HideCustomColumnInSelfData = true;
            XWClientSettings.AllowCustomization = false;
            XWClientSettings.LayerInSelfData = false;
            XWClientSettings.HideEditSelfData = false;
            XWClientSettings.HideEditSelfDataType = true;
            XWClientSettings.SaveDynamicExpressionColumnValue = true;
            XWClientSettings.XWGridAutoBuildBaseInfo = true;
            #region 注册选择器
            //注册拆分选择器
            XWSelectorManager.RegisterSelector("autotype", typeof(MultAutoTypeSelector));
            // The five-argument overload adds a caption, an XWSelectorKind and a key besides the
            // key-to-type mapping; the two-argument calls around it register only the mapping.
            XWSelectorManager.RegisterSelector("stype", typeof(STypeSelector), "分支机构", XWSelectorKind.SingleParentKind, "stype");
            XWSelectorManager.RegisterSelector("castype", typeof(CreateAccountSTypeSelector));
            XWSelectorManager.RegisterSelector("stypeforaccount", typeof(STypeSelectorForAccount));
            // The waiting control is created here once and stored on ClientSettings, so a single
            // instance is shared for every wait indicator; it sits among selector registrations
            // but does not take part in them.
            ClientSettings.CustomWaitingControl = new GProgressBar.GProgressBar();
            XWSelectorManager.RegisterSelector("allstype", typeof(AllSTypeSelector));
            XWSelectorManager.RegisterSelector("etype", typeof(ETypeSelector), "职员", XWSelectorKind.SingleParentKind, "etype");
            XWSelectorManager.RegisterSelector("ktype", typeof(KTypeSelector), "仓库", XWSelectorKind.SingleParentKind, "ktype");
            XWSelectorManager.RegisterSelector("ktypeallot", typeof(KTypeSelectorAllot));
            XWSelectorManager.RegisterSelector("ktypeInclude", typeof(KTypeIncludeStypeSelector));
            XWSelectorManager.RegisterSelector("ktypeExclude", typeof(KTypeExcludeStypeSelector));
            XWSelectorManager.RegisterSelector("ktypemb", typeof(KTypeSelectorMb));
            XWSelectorManager.RegisterSelector("dtype", typeof(DTypeSelector), "部门", XWSelectorKind.SingleParentKind, "dtype");
            XWSelectorManager.RegisterSelector("btype", typeof(BTypeSelector), "往来单位", XWSelectorKind.SingleParentKind, "btype");

            // The last argument need not equal the registration key: bktype passes jtype, bgtype
            // passes gtype and bctype passes ctype, so code that looks up by either value must use
            // the right one.
            XWSelectorManager.RegisterSelector("bktype", typeof(BKTypeSelector), "客户", XWSelectorKind.SingleParentKind, "jtype");
            XWSelectorManager.RegisterSelector("bgtype", typeof(BGTypeSelector), "供货商", XWSelectorKind.SingleParentKind, "gtype");
            XWSelectorManager.RegisterSelector("bctype", typeof(BCTypeSelector), "承运商", XWSelectorKind.SingleParentKind, "ctype");
            // Selectors are found later by these string keys, so renaming a key breaks whatever
            // still refers to the old string, and the key text must match exactly, including case
            // (ktypeInclude, ACSelectorColumn).
            XWSelectorManager.RegisterSelector("atype", typeof(BankSelector));
            XWSelectorManager.RegisterSelector("banktype", typeof(BankCardSelector));
            XWSelectorManager.RegisterSelector("cashtype", typeof(PosCashTypeSelector));
            XWSelectorManager.RegisterSelector("taxtype", typeof(TaxInfoSelector));
            XWSelectorManager.RegisterSelector("branchtype", typeof(BranchInfoSelector));
            XWSelectorManager.RegisterSelector("posktype", typeof(PosKtypeSelector));
            XWSelectorManager.RegisterSelector("atypeout", typeof(AtypeOutSelector));
            XWSelectorManager.RegisterSelector("atypein", typeof(AtypeInSelector));
            XWSelectorManager.RegisterSelector("maacategory", typeof(AssistantMSelector));
            XWSelectorManager.RegisterSelector("aacategory", typeof(AssistantAccountingCategorySelector));
            // AssistColumnSelector is registered under both aacategorycolumn and the next key; one
            // class serving several keys is common in this block (AcAccountSelector,
            // NoStockPtypeColumnSelector and others), and at registration the key is the only
            // difference.
            XWSelectorManager.RegisterSelector("aacategorycolumn", typeof(AssistColumnSelector));
            XWSelectorManager.RegisterSelector("aassistcolumn", typeof(AssistColumnSelector));
            XWSelectorManager.RegisterSelector("aassistdetailscolumn", typeof(AssistDetailsColumnSelector));
            XWSelectorManager.RegisterSelector("ktypecolumn", typeof(KTypeColumnSelector));
            XWSelectorManager.RegisterSelector("ktypecolumnInclude", typeof(KTypeColumnIncludeSelector));
            XWSelectorManager.RegisterSelector("ktypecolumnExclude", typeof(KTypeColumnExcludeSelector));

            // Column selectors for product-type fields; ptypecolumn, ptype1column and
            // combinationptypecolumn each get their own class.
            XWSelectorManager.RegisterSelector("ptypecolumn", typeof(PtypeColumnSelector));
            XWSelectorManager.RegisterSelector("ptype1column", typeof(PType1ColumnSelector));
            XWSelectorManager.RegisterSelector("combinationptypecolumn", typeof(CombinationPtypeSelector));
            //内部单据调出仓库
            XWSelectorManager.RegisterSelector("ktypecolumncustom", typeof(KTypeColumnSelectorCustom));
            //报价联动
            XWSelectorManager.RegisterSelector("ptypecolumnbycustom", typeof(PtypeColumnSelectorByCustom));
            // The by-custom family covers employee, unit, department and branch columns as well as
            // the product column registered just above.
            XWSelectorManager.RegisterSelector("etypecolumnbycustom", typeof(EtypeColumnSelectorByCustom));
            XWSelectorManager.RegisterSelector("btypecolumnbycustom", typeof(BtypeColumnSelectorByCustom));
            XWSelectorManager.RegisterSelector("dtypecolumnbycustom", typeof(DtypeColumnSelectorByCustom));
            XWSelectorManager.RegisterSelector("stypecolumnbycustom", typeof(StypeColumnSelectorByCustom));

            // nostockptypecolumn and servicecolumn share NoStockPtypeColumnSelector.
            XWSelectorManager.RegisterSelector("nostockptypecolumn", typeof(NoStockPtypeColumnSelector));
            XWSelectorManager.RegisterSelector("servicecolumn", typeof(NoStockPtypeColumnSelector));
            XWSelectorManager.RegisterSelector("serialoutcolumn", typeof(SerialOutColumnSelector));
            XWSelectorManager.RegisterSelector("serialincolumn", typeof(SerialInColumnSelector));
            XWSelectorManager.RegisterSelector("serialstockcheckcolumn", typeof(SerialStockCheckColumnSelector));

            // Account, unit and accounting-related column selectors; ACSelectorColumn here and
            // ACSelectorEdit below both map to AcAccountSelector.
            XWSelectorManager.RegisterSelector("atypecolumn", typeof(AtypeColumnSelector));
            XWSelectorManager.RegisterSelector("credenceatypecolumn", typeof(CredenceAtypeColumnSelector));
            XWSelectorManager.RegisterSelector("btypecolumn", typeof(BtypeColumnSelector));
            XWSelectorManager.RegisterSelector("ACSelectorColumn", typeof(AcAccountSelector));
            XWSelectorManager.RegisterSelector("depmeanselector", typeof(DepmeanSelector));
            XWSelectorManager.RegisterSelector("cargoselectorcolumn", typeof(CargoSelector));
            XWSelectorManager.RegisterSelector("goodsnumbercolumn", typeof(GoodsNumberColumnSelector));
            XWSelectorManager.RegisterSelector("pricetablecolumn", typeof(PriceTableSelector));
            XWSelectorManager.RegisterSelector("ACSelectorEdit", typeof(AcAccountSelector));
            XWSelectorManager.RegisterSelector("newatypecolumn", typeof(NewAtypeColumnTypeSelector));
            XWSelectorManager.RegisterSelector("accashmoneyitemcolumn", typeof(ACCashMoneyItemsSelector));
            XWSelectorManager.RegisterSelector("accashmoneyitemcolumn1", typeof(ACCashMoneyItemsSelector1));
            XWSelectorManager.RegisterSelector("accomment", typeof(ACExplainCommentSelector));
            // grstypecolumn maps to StypeColumnSelector, while stypecolumn further down maps to
            // STypeColumnSelector, a name differing only in letter case, so the two keys are not
            // interchangeable.
            XWSelectorManager.RegisterSelector("grstypecolumn", typeof(StypeColumnSelector));
            XWSelectorManager.RegisterSelector("gratypecolumn", typeof(GridAtypeColumnSelector));

            // Eight keys from arstypecolumn through arareatype all resolve to
            // AccountIniColumnSelector.
            XWSelectorManager.RegisterSelector("arstypecolumn", typeof(AccountIniColumnSelector));
            XWSelectorManager.RegisterSelector("arjtypecolumn", typeof(AccountIniColumnSelector));
            XWSelectorManager.RegisterSelector("argtypecolumn", typeof(AccountIniColumnSelector));
            XWSelectorManager.RegisterSelector("ardtypecolumn", typeof(AccountIniColumnSelector));
            XWSelectorManager.RegisterSelector("aretypecolumn", typeof(AccountIniColumnSelector));
            XWSelectorManager.RegisterSelector("arbtypecolumn", typeof(AccountIniColumnSelector));
            XWSelectorManager.RegisterSelector("arktypecolumn", typeof(AccountIniColumnSelector));
            XWSelectorManager.RegisterSelector("arareatype", typeof(AccountIniColumnSelector));

            // Init-style selectors for cargo, item and bill type lookups, registered with the
            // plain two-argument form.
            XWSelectorManager.RegisterSelector("cargoselector", typeof(CargoSelectorInit));
            XWSelectorManager.RegisterSelector("itemselector", typeof(ItemSelectorInit));
            XWSelectorManager.RegisterSelector("billtypeselector", typeof(BilltypeSelectorInit));
            XWSelectorManager.RegisterSelector("ritypecolumn", typeof(RITypeColumnSelector));
            XWSelectorManager.RegisterSelector("ratype", typeof(RATypeColumnSelector));
            XWSelectorManager.RegisterSelector("etypecolumn", typeof(ETypeColumnSelector));
            XWSelectorManager.RegisterSelector("succorcolumn", typeof(SuccorChargeItemColumnSelector));
            XWSelectorManager.RegisterSelector("dtypecolumn", typeof(DTypeColumnSelector));
            XWSelectorManager.RegisterSelector("stypecolumn", typeof(STypeColumnSelector));
            XWSelectorManager.RegisterSelector("ptypesimplecolumn", typeof(PtypeSimpleColumnSelector));
            XWSelectorManager.RegisterSelector("assetcardcolumn", typeof(AssetCardSelectorColumnSelector));
            XWSelectorManager.RegisterSelector("acassetbusinesstype", typeof(AcAssetBusinessTypeSelector));
            // priceruleemployeecolumn reuses BillEtypeMultColumnSelector rather than a
            // price-rule-specific class.
            XWSelectorManager.RegisterSelector("priceruleemployeecolumn", typeof(BillEtypeMultColumnSelector));
            XWSelectorManager.RegisterSelector("pricerulebtypecolumn", typeof(PriceRuleBtypeSelector));
            XWSelectorManager.RegisterSelector("ktypeforpricecolumn", typeof(KtypeInfoColumn));
            XWSelectorManager.RegisterSelector("billstype", typeof(BillStypeSelector));
            XWSelectorManager.RegisterSelector("billetypeedit", typeof(BillEtypeEidtSelector));
            XWSelectorManager.RegisterSelector("btypesimplecolumn", typeof(BtypeSimpleColumnSelector));
            XWSelectorManager.RegisterSelector("promoptype", typeof(PromoPtypeSelector));
            XWSelectorManager.RegisterSelector("billvipaccount", typeof(VipAccountSelector));
            XWSelectorManager.RegisterSelector("salemancolumn", typeof(SaleManColumnSelector));
            XWSelectorManager.RegisterSelector("dtypesimplecolumn", typeof(DTypeSimpleColumnSelector));

            // Coupon selectors: two column forms plus the coupon key mapped to
            // CouponTypeInfoSelector; couponinfo further down maps to a different class,
            // CouponSelector.
            XWSelectorManager.RegisterSelector("coupontypecolumn", typeof(CouponTypeColumnSelector));
            XWSelectorManager.RegisterSelector("couponcodecolumn", typeof(CouponCodeColumnSelector));
            XWSelectorManager.RegisterSelector("ptypelanvatocolumn", typeof(PtypeLanvatoColumnSelector));
            XWSelectorManager.RegisterSelector("coupon", typeof(CouponTypeInfoSelector));
           
            // Registers a further batch of selectors from another class; it sits between two
            // blocks of direct calls, so moving it changes the order in which registrations reach
            // XWSelectorManager.
            CarpaClient.ReportSelectorBase.ReportSelectorRegister.AllRegisterSelector();

            XWSelectorManager.RegisterSelector("eshopgoodstypecolumn", typeof(EshopGoodsSelector));
            XWSelectorManager.RegisterSelector("wdshopgoodscolumn", typeof(WdShopGoodsSelector));

            // posinfo, couponinfo and wdbktype are registered after the report batch above.
            XWSelectorManager.RegisterSelector("posinfo", typeof(PosInfoSelector));
            XWSelectorManager.RegisterSelector("couponinfo", typeof(CouponSelector));
            XWSelectorManager.RegisterSelector("wdbktype", typeof(WdBKTypeSelector));//微店地址

            // ReportTypeSelector serves a long run of report keys from here on; only rtptype and
            // rtareatype register it with a caption, a kind and a key.
            XWSelectorManager.RegisterSelector("rmptype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rsptype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtptype", typeof(ReportTypeSelector), "商品", XWSelectorKind.SingleParentKind, "ptype");
            XWSelectorManager.RegisterSelector("multientrycode", typeof(MultiEntryCodeSelector));
            // The keys repeat in groups that share a stem with rm, rs or rt in front (rmbtype,
            // rsbtype, rtbtype), and every key in a group maps to the same class.
            XWSelectorManager.RegisterSelector("rmttype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmbtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rsbtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtbtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmjtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rsjtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtjtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmgtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rsgtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtgtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmetype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rsetype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtetype", typeof(ReportTypeSelector));
            // fmetype breaks the prefix pattern but still maps to ReportTypeSelector.
            XWSelectorManager.RegisterSelector("fmetype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmktype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rsktype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtktype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rssktype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmdtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rsdtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtdtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmfytype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rsfytype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtfytype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmfybtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rsfybtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtfybtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmatype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rsatype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtatype", typeof(ReportTypeSelector));
            // vipaccount maps to ReportTypeSelector, while billvipaccount above maps to
            // VipAccountSelector; the two keys give different selector classes.
            XWSelectorManager.RegisterSelector("vipaccount", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmindebttype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmincometype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmexpensetype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmassetstype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmgxfztype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmgxsrtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmgxzctype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmgxqtzctype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmownerequity", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmgdzctype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rsgdzctype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtgdzctype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmsrtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rssrtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtsrtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmsrbtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rssrbtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtsrbtype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmareatype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rsareatype", typeof(ReportTypeSelector));
            // The caption and the key given here serve the area dimension; rmareatype and
            // rsareatype just above use only the plain mapping.
            XWSelectorManager.RegisterSelector("rtareatype", typeof(ReportTypeSelector), "地区", XWSelectorKind.SingleParentKind, "areatype");
            // Not every key in this run is a ReportTypeSelector: rmoperator, lmstype, rtexplain
            // and rtcomment, rmfrtype and the special types below each use their own class.
            XWSelectorManager.RegisterSelector("rmoperator", typeof(OperatorTypeSelector));
            XWSelectorManager.RegisterSelector("rmstype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rsstype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtstype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("lmstype", typeof(MultipleChoiceLinearSType));
            XWSelectorManager.RegisterSelector("rmwctype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rswctype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtwctype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmwitype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rswitype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtwitype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmwcitype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rswcitype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtwcitype", typeof(ReportTypeSelector));
            // rtexplain and rtcomment share ExplainCommentSelector.
            XWSelectorManager.RegisterSelector("rtexplain", typeof(ExplainCommentSelector));
            XWSelectorManager.RegisterSelector("rtcomment", typeof(ExplainCommentSelector));
            XWSelectorManager.RegisterSelector("rtkstype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rmfrtype", typeof(ReportFrtSelector));
            XWSelectorManager.RegisterSelector("rmzctype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rszctype", typeof(ReportTypeSelector));
            XWSelectorManager.RegisterSelector("rtzctype", typeof(ReportTypeSelector));
            // SpecialTypeSelector is shared by rttransport, rtratype, vcitype and viptype.
            XWSelectorManager.RegisterSelector("rttransport", typeof(SpecialTypeSelector));
            XWSelectorManager.RegisterSelector("rtratype", typeof(SpecialTypeSelector));
            XWSelectorManager.RegisterSelector("rcustomtype", typeof(CustomItemTypeSelector));
            XWSelectorManager.RegisterSelector("reportitem", typeof(PtypeItemSelector));
            // selectselfdatatypedata, ptypefreecustomitem and the two pricebase keys cover custom
            // items and price base data.
            XWSelectorManager.RegisterSelector("selectselfdatatypedata", typeof(SelectSelfDataTypeData));
            XWSelectorManager.RegisterSelector("ptypefreecustomitem", typeof(FreeCustomItemTypeSelector));
            XWSelectorManager.RegisterSelector("pricebasefreecustomitem", typeof(PriceBaseByFreeItemSelector));
            XWSelectorManager.RegisterSelector("pricebasedataselector", typeof(PriceBaseDataSelector));
            // currencytypeByAll is a separate key and class from currencytype, and its key is
            // mixed case.
            XWSelectorManager.RegisterSelector("currencytype", typeof(CurrencySelector));
            XWSelectorManager.RegisterSelector("currencytypeByAll", typeof(CurrencySelectorByAll));
            XWSelectorManager.RegisterSelector("vcitype", typeof(SpecialTypeSelector));
            XWSelectorManager.RegisterSelector("viptype", typeof(SpecialTypeSelector));
            // Multi-select report selectors for VIPs, card types, units, POS and POS configs each
            // have their own class.
            XWSelectorManager.RegisterSelector("rmviptype", typeof(VipMultSelector));
            XWSelectorManager.RegisterSelector("rmvipcardtype", typeof(VipCardTypeSelector));
            XWSelectorManager.RegisterSelector("rmdbtype", typeof(MultiItemBtypeSelector));
            XWSelectorManager.RegisterSelector("rmpostype", typeof(PosMultSelector));
            XWSelectorManager.RegisterSelector("rmposconfigtype", typeof(PosConfigMultSelector));
            XWSelectorManager.RegisterSelector("payinfotype", typeof(PayInfoSelector));
            XWSelectorManager.RegisterSelector("yapibtype", typeof(BelvovelBtypeSelector));
            // ReceiptTypeOne and ReceiptTypeMore map to separate single- and multi-choice classes
            // and keep mixed-case keys.
            XWSelectorManager.RegisterSelector("ReceiptTypeOne", typeof(ChooseReceiptTypeOneSelector));
            XWSelectorManager.RegisterSelector("ReceiptTypeMore", typeof(ChooseReceiptTypeMoreSelector));
            XWSelectorManager.RegisterSelector("VipCard", typeof(VipCardSelector));
            XWSelectorManager.RegisterSelector("rmcargotype", typeof(CarGoTypeSelector));
            XWSelectorManager.RegisterSelector("rscargotype", typeof(ReportTypeSelector));
            // Each accounting currency and voucher-group selector has a d-prefixed counterpart
            // with its own class.
            XWSelectorManager.RegisterSelector("accurrency", typeof(AcCurrencySelector));
            XWSelectorManager.RegisterSelector("daccurrency", typeof(AcCurrencyDSelector));
            XWSelectorManager.RegisterSelector("acvouchergroup", typeof(AcVoucherGroupSelector));
            XWSelectorManager.RegisterSelector("dacvouchergroup", typeof(AcVoucherGroupDSelector));
            XWSelectorManager.RegisterSelector("tevoucher", typeof(TEVoucherSelector));
            XWSelectorManager.RegisterSelector("tebankaccount", typeof(TEBankAccountSelector));
            XWSelectorManager.RegisterSelector("tebank", typeof(TEBankSelector));
            XWSelectorManager.RegisterSelector("tebankatype", typeof(TEBankAtypeSelector));
            // cdstype and cdatype use the CountDown_ classes.
            XWSelectorManager.RegisterSelector("cdstype", typeof(CountDown_Stype));
            XWSelectorManager.RegisterSelector("cdatype", typeof(CountDown_Atype));
            XWSelectorManager.RegisterSelector("ptypeunit", typeof(PtypeUnitSelector));
            XWSelectorManager.RegisterSelector("ptypeunits", typeof(PtypeUnitsSelector));
            XWSelectorManager.RegisterSelector("storagelocation", typeof(StorageLocationSelector));
            XWSelectorManager.RegisterSelector("workingcondition", typeof(WorkingConditionSelector));
            XWSelectorManager.RegisterSelector("assetscategory", typeof(AssetsCategorySelector));
            XWSelectorManager.RegisterSelector("r_assetscategory", typeof(R_AssetsCategorySelector));
            XWSelectorManager.RegisterSelector("businesstype", typeof(AssetBusinessTypeSelector));
            XWSelectorManager.RegisterSelector("d_businesstype", typeof(D_AssetBusinessTypeSelector));
            // dcassetscards and cassetscards share MultipleChoiceAssetsCards.
            XWSelectorManager.RegisterSelector("dcassetscards", typeof(MultipleChoiceAssetsCards));
            XWSelectorManager.RegisterSelector("cassetscards", typeof(MultipleChoiceAssetsCards));
            XWSelectorManager.RegisterSelector("templet", typeof(TempletByBusinessType));
            XWSelectorManager.RegisterSelector("vouchertype", typeof(VoucherTypeSelector));
            XWSelectorManager.RegisterSelector("multiitemselector", typeof(MultiItemSelector));
            XWSelectorManager.RegisterSelector("custitem", typeof(BarcodePrintCustomItemSelector));
            // rmactype, rsactype and rtactype use three separate AcType classes instead of
            // ReportTypeSelector.
            XWSelectorManager.RegisterSelector("rmactype", typeof(AcTypeMSelector));
            XWSelectorManager.RegisterSelector("rsactype", typeof(AcTypeSSelector));
            XWSelectorManager.RegisterSelector("rtactype", typeof(AcTypeTSelector));
            XWSelectorManager.RegisterSelector("rsaccbtype", typeof(OMAccountBookSeletor));
            XWSelectorManager.RegisterSelector("rsombtype", typeof(OMBtypeSeletor));
            XWSelectorManager.RegisterSelector("rsomstype", typeof(OMStypeSeletor));
            XWSelectorManager.RegisterSelector("bankaccount", typeof(BankAccountSelector));
            // SalePlanSelector resolves through the using alias at the top of the file to the
            // class in CarpaClient.Common, not to a same-named type in any other imported
            // namespace.
            XWSelectorManager.RegisterSelector("saleplan", typeof(SalePlanSelector));
            XWSelectorManager.RegisterSelector("verifystype", typeof(VerifyStypeSelector));
            XWSelectorManager.RegisterSelector("rtcarriagetype", typeof(CarriageUnitSelector));
            XWSelectorManager.RegisterSelector("assistcheckitemsdetail", typeof(AssistCheckItemsDetail));
            // tebankaccountColumn is a separate key from tebankaccount above and maps to
            // Te_BankAccountSelector.
            XWSelectorManager.RegisterSelector("tebankaccountColumn", typeof(Te_BankAccountSelector));
            XWSelectorManager.RegisterSelector("vatypecolumn", typeof(V_AtypeColumnSelector));
            // SMS and POS notice selectors close the registration region.
            XWSelectorManager.RegisterSelector("smstemplate", typeof(SMSTemplateSelector));
            XWSelectorManager.RegisterSelector("searchsmstemplate", typeof(SMSSearchTemplateSelector));
            XWSelectorManager.RegisterSelector("smsuser", typeof(SMSSelector));
            XWSelectorManager.RegisterSelector("posselector", typeof(PosGongGaoSelector));
           
            #endregion
            #region 客户端缓存
            // Each cache consumer is created once here and registered under a string key; the same
            // instance serves every use of that key for the life of the process.
            ClientSettings.RegisterClientCacheConsumer("limit", new Limit());
            ClientSettings.RegisterClientCacheConsumer("userconfig", new UserConfig());
            ClientSettings.RegisterClientCacheConsumer("pricetrackconfig", new PriceTrackConfig());
            ClientSettings.RegisterClientCacheConsumer("sysdata", new SysData());
            ClientSettings.RegisterClientCacheConsumer("sysdata1", new SysData1());
            ClientSettings.RegisterClientCacheConsumer("userinfo", new UserInfo());
            ClientSettings.RegisterClientCacheConsumer("digitconfig", new DigitConfig());
            #endregion
            #region Theme
            // Themes are registered by name together with App's own assembly and a relative XAML
            // resource path, so the three skin files must be built into this assembly under those
            // paths.
            ThemeManager.RegisterTheme("LightBluePlus", typeof(App).Assembly, "Skins/LightBluePlus.xaml");
            ThemeManager.RegisterTheme("DeepBluePlus", typeof(App).Assembly, "Skins/DeepBluePlus.xaml");
            ThemeManager.RegisterTheme("DeepV1Plus", typeof(App).Assembly, "Skins/DeepV1Plus.xaml");
            #endregion
            // The default skin name must match one of the names registered just above; it matches
            // the first one.
            ClientSettings.DefaultSkinName = "LightBluePlus";
            #region Message Box Button Text
            // These captions replace the framework's button texts for message boxes throughout the
            // client.
            ClientSettings.OkButtonText = "确 定";
            ClientSettings.CloseButtonText = "关 闭";
            ClientSettings.CancelButtonText = "取 消";
            #endregion
            // Default grid height and header alignment; column width is set further down to 85.
            ClientSettings.GridDefaultHeight = 440;
            ClientSettings.GridColumnDefaultHeaderAlign = HorizontalAlignment.Center;
            // The string holds the percent sign, apostrophe and both square brackets, characters
            // that carry meaning in SQL string literals and LIKE patterns.
            ClientSettings.EditFilterChars = "%'[]";
            ClientSettings.DefaultSelectorValue = string.Empty;
            //导出Excel是否用C-Print
            ClientSettings.GridExportXlsUseCPrint = true;
            //C-Print版本
            ClientSettings.RequiredCPrintVersion = "10.2.0.631";
            //HtmlA8Grid版本
            ClientSettings.RequiredBelnoRelVersion = "11.0.0.217";

            //C-Print数据所在文件夹名称
            ClientSettings.CPrintDataDirName = "data_erp";
            //是否需要显示翻页控件的刷新按钮
            ClientSettings.GridPagerDefaultShowRefreshButton = true;


            // Caps how many MDI pages can be open at once at 20.
            ClientSettings.GridColumnDefaultWidth = 85;
            ClientSettings.MaxMDIPageCount = 20;
            // This setting is true while DefaultUseBelnoRelService further down is false; the two
            // are separate settings.
            ClientSettings.DefaultUseBelnoRel = true;
            ClientSettings.RowDeleteColumnDefaultAllowAppendRow = true;
            // Further custom-form flags; CustomFormIncludeSelfData is turned on even though
            // AllowCustomization was turned off above.
            XWClientSettings.CustomNeedRequired = false;
            XWClientSettings.CustomHandleBusinessField = false;
            XWClientSettings.CustomFormIncludeSelfData = true;
            //单据报表拦截器
            ReportAction.BusinessReportInterceptor = new PrintRunner();

            // The before and after drop-down interceptors are the nested classes at the end of
            // this class; one instance of each is stored statically and shared by every print
            // button.
            ReportAction.DropDownPanelReportInterceptor = new PrintButtonReportInterceptor();
            ReportAction.AfterDropDownPanelReportInterceptor = new PrintButtonAfterReportInterceptor();
            //GridColumnUseReplaceTextForNull防止用户打印的时候修改过NullReplace的值，影响到界面。
            ClientSettings.GridColumnUseReplaceTextForNull = true;
            // RecordBaseInfoSelector and the distribute-report limit are set after the
            // interceptors, but nothing between them depends on that order.
            XWClientSettings.RecordBaseInfoSelector = true;
            XWClientSettings.DistributeReportOnlyLimitExportAndPrint = true;

            // This tag library is registered in the static constructor, while the two in
            // Initialize are registered only after base.Initialize has run.
            TagLibrary.Register(new A8GridTagLibrary());
            // Grid pager shows the go-to-page panel, and static band column configuration is
            // saved.
            ClientSettings.ShowGotoPagePanel = true;
            ClientSettings.SaveStaticBandColumnConfig = true;
          
            ClientSettings.DefaultUseBelnoRelService = false;
            // The report service port is a string setting, not a number.
            ClientSettings.ReportServicePort = "8101";
            // Last setting of the static constructor; it turns on column classification in XW
            // grids.
            XWClientSettings.XWGridAddColumnClassify = true;
        }



        /// <summary>
        /// Called by the base application; base.Initialize runs first so that these registrations
        /// are added after whatever the base class sets up.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // Installs the nested provider, so module visibility depends on the current client
            // version from here on.
            ClientSettings.RegisterVersionPermitProvider(new VersionPermitProvider());
            TagLibrary.Register(new CustomControl_TagLibrary());
            TagLibrary.Register(new DressControlsTagLibrary());
        }


        /// <summary>
        /// Decides module visibility from a version tag: a listed version hides the module,
        /// anything else leaves it visible.
        /// </summary>
        internal class VersionPermitProvider : IVersionPermitProvider
        {
            /// <summary>
            /// Null or empty versionTag means no version is blocked, so the result is true;
            /// otherwise the tag is split on commas and each entry is compared with
            /// AppUtilsClient.CruVer after both sides are lowercased and trimmed. For example,
            /// versionTag "std, Pro " with CruVer "pro" yields the entry " Pro ", which becomes
            /// "pro", matches, and the result is false.
            /// </summary>
            bool IVersionPermitProvider.GetVisible(object sender, string versionTag, string moduleTag)
            {
                //判断是否在禁用版本中
                if (!string.IsNullOrEmpty(versionTag))
                {
                    //禁用版本
                    string[] vStrings = versionTag.Split(',');
                    // The query is deferred and runs only when Count() enumerates it below;
                    // trimming each entry means spaces after commas in the tag do not stop a
                    // match.
                    var ver = from v in vStrings
                              where v.ToLower().Trim() == AppUtilsClient.CruVer.ToLower().Trim()
                              select v;
                    // Any match at all hides the module; duplicate entries in the tag make no
                    // difference.
                    if (ver.Count() > 0)
                    {
                        return false;
                    }
                    else
                        return true;
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// 根据服务器上下文进行启动程序
        /// </summary>
        protected override void DoStartup()
        {
            // The value must exist, be non-empty and equal "0" as text before the font changes;
            // the null check comes first because ToString() is called on the same value twice
            // after it.
            if (Galbenia.Windows.Application.ServerContext["isUseSilverLightDefaultFont"] != null && !string.IsNullOrEmpty(Galbenia.Windows.Application.ServerContext["isUseSilverLightDefaultFont"].ToString()) && Galbenia.Windows.Application.ServerContext["isUseSilverLightDefaultFont"].ToString() == "0")
            {
                // Sets a comma-separated font family list used as the client default.
                Galbenia.Windows.Common.ClientSettings.DefaultFontFamily = "Microsoft Sans Serif,NSimSun";//默认宋体
            }
            //判断是否存在默认账套，存在则执行默认启动
            if (Galbenia.Windows.Application.ServerContext["defaultUserName"] != null)
                if (!string.IsNullOrEmpty(Galbenia.Windows.Application.ServerContext["defaultUserName"].ToString()))
                {
                    // A non-empty default user name short-circuits everything below: the base
                    // startup runs and the method returns before the MAC address and OS info are
                    // recorded and before any page navigation.
                    base.DoStartup();
                    return;
                }
            //Footer 记录mac地址

            AppUtilsClient.ClientMAC = (string)Galbenia.Windows.Application.ServerContext["__MAC"];
            //记录操作系统类型
            AppUtilsClient.ClientOSInfo = (string)Galbenia.Windows.Application.ServerContext["UserAgent"];
            // The hasLogin entry must be a boxed bool; if it is missing or null, the unboxing cast
            // throws instead of falling through to the login branch.
            if ((bool)Galbenia.Windows.Application.ServerContext["hasLogin"])
            {
                // With loginF5mark set, only the tray page is opened and base.DoStartup is not
                // called; loginF5mark must also be a boxed bool.
                if ((bool)Galbenia.Windows.Application.ServerContext["loginF5mark"])
                    PageManager.Navigate("Tray/TrayStart.gaml");
                else
                {
                    // base.DoStartup runs before navigating to the main page, so the base class
                    // startup has finished before Main.gaml loads.
                    base.DoStartup();
                    PageManager.Navigate("Main.gaml");
                }
            }
            else
            {
                // The user entry is cast to IHashObject and passed to the login page; a null entry
                // passes through as null, while a value of another type throws
                // InvalidCastException.
                var user = (IHashObject)Galbenia.Windows.Application.ServerContext["user"];
                PageManager.Navigate("Login/V1Login.xaml", user);
            }
        }

        /// <summary>
        /// Runs after the print drop-down on the voucher print form and stores the chosen style
        /// index through the service.
        /// </summary>
        public class PrintButtonAfterReportInterceptor : IPrintButtonAfterReportInterceptor
        {
            /// <summary>
            /// Other forms are ignored; only the exact URL string below, compared with ordinal,
            /// case-sensitive string equality, triggers the save.
            /// </summary>
            void IPrintButtonAfterReportInterceptor.DoAfterDropDown(PrintButtonReportInterceptorAfterDropDownEventArgs e)
            {
                // Both conditions are needed: the URL limits this to voucher printing, and
                // HasValue guards the .Value read below.
                if (e.Sender.Form.Url == "AC/Print_AcVoucher.gaml" && e.StyleIndex.HasValue)
                {

                    IHashObject param = new HashObject();
                    // StyleIndex is empty when no style was picked; nothing is saved then.
                    // Type 1 marks this call as a save, as opposed to the type 2 read done before
                    // the drop-down opens.
                    param["stypeindex"] = e.StyleIndex.Value;
                    param["type"] = 1;
                    // A new proxy is created per call and its return value is discarded here; only
                    // the save matters on this path.
                    new Print_AcVoucherServiceProxy().doUpdateVoucherStypeIndex(param);
                }
            }
        }


        /// <summary>
        /// Runs before the print drop-down opens on the voucher print form and preselects a style
        /// from the service.
        /// </summary>
        public class PrintButtonReportInterceptor : IPrintButtonReportInterceptor
        {
            /// <summary>
            /// For any other form e.StyleIndex is left untouched.
            /// </summary>
            void IPrintButtonReportInterceptor.DoBeforeDropDown(PrintButtonReportInterceptorBeforeDropDownEventArgs e)
            {
                if (e.Sender.Form.Url == "AC/Print_AcVoucher.gaml")
                {

                    IHashObject param = new HashObject();
                    // The -1 passed as stypeindex is not a style choice; this call only reads, as
                    // shown by type 2, versus type 1 in the after-interceptor.
                    param["stypeindex"] = -1;
                    param["type"] = 2;
                    // Whatever the service returns becomes e.StyleIndex, so when the
                    // after-interceptor has saved, say, style 3 with type 1, this call is the path
                    // by which a stored index reaches the drop-down the next time it opens.
                    e.StyleIndex = new Print_AcVoucherServiceProxy().doUpdateVoucherStypeIndex(param);
                }
            }
        }
    }
}
