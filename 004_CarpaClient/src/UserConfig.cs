using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient
{
    /// <summary>
    /// 用户配置(客户端缓存 userconfig)：服务端 UserConfigClientCacheProvider 送来的 UserConfig 表
    /// (configname =&gt; value)。每个属性按同名的 configname 读取，规则同服务端的 UserConfig：
    /// 开关以 "1" 为真，数值按数字读取；无此配置时为假、0 或空串。
    /// </summary>
    public class UserConfig : IClientCacheConsumer
    {
        public const string CacheName = "userconfig";

        static IHashObject data = new HashObject();

        public void SetData(object value)
        {
            if (!(value is IHashObject))
            {
                throw new Exception("不可预期的缓存值");
            }
            data = (IHashObject)value;
        }

        /// <summary>缓存的全部配置</summary>
        public static IHashObject Data
        {
            get { return data; }
        }

        public static T GetValue<T>(string name, T defaultValue)
        {
            return data.GetValue<T>(name, defaultValue);
        }

        static string Text(string name)
        {
            object value = data.ContainsKey(name) ? data[name] : null;
            return value == null ? string.Empty : value.ToString();
        }

        static bool Flag(string name)
        {
            return Text(name) == "1";
        }

        static int Number(string name)
        {
            string text = Text(name);
            return text.Length == 0 ? 0 : Convert.ToInt32(text);
        }

        static decimal Amount(string name)
        {
            string text = Text(name);
            return text.Length == 0 ? 0m : Convert.ToDecimal(text);
        }

        /// <summary>是否使用读卡器(设置页保存后同步本地缓存)</summary>
        public static bool UseCardReaderEquipment
        {
            get { return Flag("UseCardReaderEquipment"); }
            set { data["UseCardReaderEquipment"] = value ? "1" : "0"; }
        }

        /// <summary>
        /// 会员卡读卡器类型：会员参数设置页按控件名保存各项(UseCardReaderEquipment、VipCardDoNotInput 等)，
        /// 读卡器选项存为 CardReaderSelector，"0"~"3" 依次为 RD、RF、RF330、UDRR310(同该页检测读卡器)，
        /// 其他为 None(不用读卡器)
        /// </summary>
        public static Vch.EVipCardType VipCardType
        {
            get
            {
                switch (Text("CardReaderSelector"))
                {
                    case "0": return Vch.EVipCardType.RD;
                    case "1": return Vch.EVipCardType.RF;
                    case "2": return Vch.EVipCardType.RF330;
                    case "3": return Vch.EVipCardType.UDRR310;
                    default: return Vch.EVipCardType.None;
                }
            }
        }

        #region 配置
        public static bool AfterSaveNoAlert { get { return Flag("AfterSaveNoAlert"); } }
        public static bool alertbillcodechange { get { return Flag("alertbillcodechange"); } }
        public static bool AlertBillCodeRepeat { get { return Flag("AlertBillCodeRepeat"); } }
        public static bool allowtbbillcostprice { get { return Flag("allowtbbillcostprice"); } }
        public static int Alltaxrate { get { return Number("Alltaxrate"); } }
        public static bool BillEditEmployee { get { return Flag("BillEditEmployee"); } }
        public static bool BillRemStockAndEmployee { get { return Flag("BillRemStockAndEmployee"); } }
        public static bool BtypeAll { get { return Flag("BtypeAll"); } }
        public static bool BtypeIsReadonly { get { return Flag("BtypeIsReadonly"); } }
        public static int BuyBaseCalcuRule { get { return Number("BuyBaseCalcuRule"); } }
        public static bool BuybillNumUseBilldate { get { return Flag("BuybillNumUseBilldate"); } }
        public static bool BuybillProdateUseBilldate { get { return Flag("BuybillProdateUseBilldate"); } }
        public static bool CalcMunitPrePriceByBaseWhenNone { get { return Flag("CalcMunitPrePriceByBaseWhenNone"); } }
        public static bool canselectptypenonebillhead { get { return Flag("canselectptypenonebillhead"); } }
        public static bool CarryJsr { get { return Flag("CarryJsr"); } }
        public static bool ChangeDateCalculate { get { return Flag("ChangeDateCalculate"); } }
        public static bool ClearOldBill { get { return Flag("ClearOldBill"); } }
        public static bool DoubleUnit { get { return Flag("DoubleUnit"); } }
        public static bool EntrycodEqualToQtyForBuy { get { return Flag("EntrycodEqualToQtyForBuy"); } }
        public static bool EntrycodEqualToQtyForSale { get { return Flag("EntrycodEqualToQtyForSale"); } }
        public static bool EqualEntryCode { get { return Flag("EqualEntryCode"); } }
        public static bool Forbtyperefreshetype { get { return Flag("Forbtyperefreshetype"); } }
        public static bool ForceAcceptAllot { get { return Flag("ForceAcceptAllot"); } }
        public static string FullPrintPassword { get { return Text("FullPrintPassword"); } }
        public static bool GatherbillMoneyNotGtComplete { get { return Flag("GatherbillMoneyNotGtComplete"); } }
        public static bool gatherbillmoneynotgtcomplete { get { return Flag("gatherbillmoneynotgtcomplete"); } }
        public static int Gridtype { get { return Number("Gridtype"); } }
        public static bool IfBillCode { get { return Flag("IfBillCode"); } }
        public static bool IFBuyOrderShowArAp { get { return Flag("IFBuyOrderShowArAp"); } }
        public static bool IfMultiCode { get { return Flag("IfMultiCode"); } }
        public static bool IFSaleOrderShowArAp { get { return Flag("IFSaleOrderShowArAp"); } }
        public static bool IfUseGoodsNumber { get { return Flag("IfUseGoodsNumber"); } }
        /// <summary>调拨成本价方式 "0"/"1"/"2"(同服务端 UserConfig.IfUsePAllotCostPrice，单据按这三种值比较)</summary>
        public static string IfUsePAllotCostPrice { get { return Text("IfUsePAllotCostPrice"); } }
        public static bool IfUseProduceDate { get { return Flag("IfUseProduceDate"); } }
        public static bool IfUseValidDate { get { return Flag("IfUseValidDate"); } }
        public static bool IndependentOutPrice { get { return Flag("IndependentOutPrice"); } }
        public static bool isAuditingMessage { get { return Flag("isAuditingMessage"); } }
        public static bool IsPosStart { get { return Flag("IsPosStart"); } }
        public static bool JSCannotBeRedWord { get { return Flag("JSCannotBeRedWord"); } }
        public static int LowSalePriceCheck { get { return Number("LowSalePriceCheck"); } }
        public static string LowSalePriceCheckPassWord { get { return Text("LowSalePriceCheckPassWord"); } }
        public static string MerchantId { get { return Text("MerchantId"); } }
        public static string MerchantName { get { return Text("MerchantName"); } }
        public static string MerchantPassword { get { return Text("MerchantPassword"); } }
        public static bool mngcargospace { get { return Flag("mngcargospace"); } }
        public static bool mngSerial { get { return Flag("mngSerial"); } }
        public static bool NoBillCode { get { return Flag("NoBillCode"); } }
        public static bool NoCarryOld { get { return Flag("NoCarryOld"); } }
        public static bool paymenforbill { get { return Flag("paymenforbill"); } }
        public static bool paymentforptype { get { return Flag("paymentforptype"); } }
        public static bool PaymentsReceived { get { return Flag("PaymentsReceived"); } }
        public static bool PhysicalsStockNegativeStock { get { return Flag("PhysicalsStockNegativeStock"); } }
        public static bool PrepayCashIsNegative { get { return Flag("PrepayCashIsNegative"); } }
        public static int PriceTrackType { get { return Number("PriceTrackType"); } }
        public static bool PrintBillLoadPic { get { return Flag("PrintBillLoadPic"); } }
        public static bool PrintDraft { get { return Flag("PrintDraft"); } }
        public static bool PrintOrder { get { return Flag("PrintOrder"); } }
        public static bool PtyeLeftTree { get { return Flag("PtyeLeftTree"); } }
        public static bool PtypeTaxPreBuyPrice { get { return Flag("PtypeTaxPreBuyPrice"); } }
        public static bool PtypeTaxPreSalePrice { get { return Flag("PtypeTaxPreSalePrice"); } }
        public static bool PtypeVirtualStock { get { return Flag("PtypeVirtualStock"); } }
        public static bool QGCtrl { get { return Flag("QGCtrl"); } }
        public static bool QtyBuyBack { get { return Flag("QtyBuyBack"); } }
        public static bool QtySaleBack { get { return Flag("QtySaleBack"); } }
        public static bool QuoteBillInStock { get { return Flag("QuoteBillInStock"); } }
        public static bool QuoteBillOutStock { get { return Flag("QuoteBillOutStock"); } }
        public static bool RecordLastSelectPtype { get { return Flag("RecordLastSelectPtype"); } }
        public static bool RemberAtypeinfo { get { return Flag("RemberAtypeinfo"); } }
        public static bool ReSelectNoFs { get { return Flag("ReSelectNoFs"); } }
        public static bool RetailbillDirectPrint { get { return Flag("RetailbillDirectPrint"); } }
        public static int SaleBaseCalcuRule { get { return Number("SaleBaseCalcuRule"); } }
        public static bool SaleOrderArLimit { get { return Flag("SaleOrderArLimit"); } }
        public static bool saveinput { get { return Flag("saveinput"); } }
        public static bool SaveStypeMoveBillDefaultCostPriceStatus { get { return Flag("SaveStypeMoveBillDefaultCostPriceStatus"); } }
        public static bool selectbillheadrefreshprice { get { return Flag("selectbillheadrefreshprice"); } }
        public static bool SelectPtypeNoStockQty { get { return Flag("SelectPtypeNoStockQty"); } }
        public static bool serialRelation { get { return Flag("serialRelation"); } }
        public static bool SerialSelstockCheck { get { return Flag("SerialSelstockCheck"); } }
        public static int SetBuyBillTempletPriceType { get { return Number("SetBuyBillTempletPriceType"); } }
        public static int SetSaleBillTempletPriceType { get { return Number("SetSaleBillTempletPriceType"); } }
        public static bool ShowAlarmLight { get { return Flag("ShowAlarmLight"); } }
        public static string SjbhlSQL { get { return Text("SjbhlSQL"); } }
        public static string smsAccount { get { return Text("smsAccount"); } }
        public static string smsPwd { get { return Text("smsPwd"); } }
        public static string SMSSendTime { get { return Text("SMSSendTime"); } }
        public static int StockCheckPurchase { get { return Number("StockCheckPurchase"); } }
        public static int TopBuyPriceCheck { get { return Number("TopBuyPriceCheck"); } }
        public static string TopBuyPriceCheckPassWord { get { return Text("TopBuyPriceCheckPassWord"); } }
        public static bool UpgradePoint { get { return Flag("UpgradePoint"); } }
        public static bool USECOUPONBILLBACKALL { get { return Flag("USECOUPONBILLBACKALL"); } }
        public static bool UseRelectronWeigh { get { return Flag("UseRelectronWeigh"); } }
        public static bool vipBillStoredByStypeId { get { return Flag("vipBillStoredByStypeId"); } }
        public static bool VipCardBlurSearch { get { return Flag("VipCardBlurSearch"); } }
        public static bool VipJfChangeHip { get { return Flag("VipJfChangeHip"); } }
        public static decimal VipJfChangeNumber { get { return Amount("VipJfChangeNumber"); } }
        public static string VipPriceSet { get { return Text("VipPriceSet"); } }
        public static string VirtualQtySQL { get { return Text("VirtualQtySQL"); } }
        public static string WeightPriceSet { get { return Text("WeightPriceSet"); } }
                #endregion

        #region 单据打印设置
        // The bills ask per bill type; the server keeps these print switches once for all bill
        // types (GoodsBillService.ProcessDraftbillPrint reads PrintDraft/PrintOrder for every
        // bill, AppServerUtils.IsNeedAdd reads FullPrintCount), so each reads the same switch.

        /// <summary>新开单可打印：草稿与正单打印控制都未开启时(同 ProcessDraftbillPrint 对新单的判断)</summary>
        public static bool BillPrintNew(int billType) { return !PrintDraft && !PrintOrder; }
        public static bool BillPrintNew(BillType billType) { return BillPrintNew((int)billType); }

        /// <summary>草稿单可打印</summary>
        public static bool BillPrintDraft(int billType) { return PrintDraft; }
        public static bool BillPrintDraft(BillType billType) { return BillPrintDraft((int)billType); }

        /// <summary>正式单可打印</summary>
        public static bool BillPrintOrder(int billType) { return PrintOrder; }
        public static bool BillPrintOrder(BillType billType) { return BillPrintOrder((int)billType); }

        /// <summary>草稿单保存后跳过打印提示(功能配置的 printDraftSkip，随 printDraft 开启)</summary>
        public static bool BillPrintDraftSkip(int billType) { return Flag("PrintDraftSkip"); }
        public static bool BillPrintDraftSkip(BillType billType) { return BillPrintDraftSkip((int)billType); }

        /// <summary>正式单保存后跳过打印提示(功能配置的 printOrderSkip，随 printOrder 开启)</summary>
        public static bool BillPrintOrderSkip(int billType) { return Flag("PrintOrderSkip"); }
        public static bool BillPrintOrderSkip(BillType billType) { return BillPrintOrderSkip((int)billType); }

        /// <summary>单据最大打印次数(0为不限制)</summary>
        public static int BillFullPrintCount(int billType) { return Number("FullPrintCount"); }
        public static int BillFullPrintCount(BillType billType) { return BillFullPrintCount((int)billType); }
        #endregion
    }
}
