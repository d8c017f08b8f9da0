/*
 * Builds, once per application, eight lists of button descriptions for icon canvases: purchasing,
 * sales, stock, money, system, finance, retail and production. The first call to CreateInstance
 * runs the private constructor. It takes the host content size, subtracts fixed margins into
 * height and width, and then calls each construct method. Each construct method places its buttons
 * at fractions of that height and width through AddConfig. Callers read the finished lists through
 * the read-only properties. Positions are computed once from the size at first creation, so later
 * host resizes do not move any entry.
 */
using System;
using System.Windows;
using Carpa.Collections;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using GraspControls;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient
{
    /// <summary>
    /// A lazily created singleton: the constructor is private and CreateInstance is the only way to
    /// get an instance.
    /// </summary>
    public class DefaultIconConfig
    {
        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock in CreateInstance sees the
        /// fully assigned reference written by another thread.
        /// </summary>
        private static volatile DefaultIconConfig _instance = null;
        /// <summary>
        /// Lock object guarding the one-time construction in CreateInstance.
        /// </summary>
        private static readonly object lockHelper = new object();
        /// <summary>
        /// Each list below is assigned exactly once in the constructor and only read afterwards
        /// through its property.
        /// </summary>
        private IHashObjectList buyCanvasConfig;
        private IHashObjectList saleCanvasConfig;
        private IHashObjectList stockCanvasConfig;
        private IHashObjectList moneyCanvasConfig;
        private IHashObjectList sysCanvasConfig;
        private IHashObjectList financeCanvasConfig;
        private IHashObjectList retailManageList;
        private IHashObjectList productMakaList;
        /// <summary>
        /// Usable height and width, fixed at construction; every button position and EditTop derive
        /// from these two values.
        /// </summary>
        private double height;
        private double width;

        /// <summary>
        /// Runs only through CreateInstance, and needs Application.Current.Host.Content to exist
        /// and already have a measured size.
        /// </summary>
        private DefaultIconConfig()
        {
            // Example: a host 1110 high and 1150 wide gives height 700 and width 800, the values
            // used in the traces below.
            this.height = Application.Current.Host.Content.ActualHeight - 410;
            this.width = Application.Current.Host.Content.ActualWidth - 350;
            // The size fields must be set before these calls, because every AddConfig call reads
            // height and width to place its button.
            constructBuyConfig();
            constructSaleConfig();
            constructStockConfig();
            constructMoneyConfig();
            constructSysConfig();
            constructFinanceConfig();
            RetailMangeConfig();
            productMakaListConfig();
        }

        public IHashObjectList BuyCanvasConfig
        {
            get
            {
                return this.buyCanvasConfig;
            }
        }

        public IHashObjectList SaleCanvasConfig
        {
            get
            {
                return this.saleCanvasConfig;
            }
        }

        public IHashObjectList StockCanvasConfig
        {
            get
            {
                return this.stockCanvasConfig;
            }
        }

        public IHashObjectList MoneyCanvasConfig
        {
            get
            {
                return moneyCanvasConfig;
            }
        }

        public IHashObjectList SysCanvasConfig
        {
            get
            {
                return sysCanvasConfig;
            }
        }

        public IHashObjectList FinanceCanvasConfig
        {
            get
            {
                return financeCanvasConfig;
            }
        }

        public IHashObjectList RetailManageList
        {
            get
            {
                return retailManageList;
            }
        }

        public IHashObjectList ProductMakaList
        {
            get
            {
                return productMakaList;
            }
        }

        /// <summary>
        /// Sits 100 below the usable height. With height 700 this returns 800, which is below the
        /// lower icon row at 500.
        /// </summary>
        public double EditTop
        {
            get
            {
                return height + 100;
            }
        }

        /// <summary>
        /// A constant left offset that does not depend on the host width.
        /// </summary>
        public double EditLeft
        {
            get
            {
                return 10;
            }
        }

        /// <summary>
        /// Double-checked locking: the outer null test avoids taking the lock once the instance
        /// exists. The inner test stops a second thread from building another instance after it
        /// waits on the lock.
        /// </summary>
        public static DefaultIconConfig CreateInstance()
        {
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new DefaultIconConfig();
                    }
                }
            }
            // Every caller receives the same instance, so its lists are shared and any change one
            // caller makes to them is seen by all.
            return _instance;
        }

        /// <summary>
        /// Three buttons on the top row at a quarter, a half and three quarters of width, then two
        /// on the row at five sevenths of height. With height 700 and width 800, the top row sits
        /// at 100 and columns 200, 400 and 600.
        /// </summary>
        private void constructBuyConfig()
        {
            buyCanvasConfig = new HashObjectList();
            this.AddConfig(buyCanvasConfig, "进货订单", height / 7, width / 4, "Images/DIcon/BuyOrder.png", "TBillOrder", "vchtype$7", "进货订单", "7∮Vchtype,Vchcode,bosState∫7,0,0");
            this.AddConfig(buyCanvasConfig, "进货单", height / 7, 2 * width / 4, "Images/DIcon/BillBuy.png", "TBillBuy", "vchtype$34", "进货单", "34∮Vchtype,Vchcode,bosState∫34,0,0");

            // Also added to the sales list, but each AddConfig call creates its own object, so the
            // two entries are independent.
            this.AddConfig(buyCanvasConfig, "仓库", height / 7, 3 * width / 4, "Images/DIcon/Stock.png", "TPkuCunList_Ptype", "", "仓库", "246∮∫");

            // Two-button rows use 3/8 and 5/8 of width, here 300 and 500, so they sit centred
            // between the three top-row columns.
            this.AddConfig(buyCanvasConfig, "进货退货", 5 * height / 7, 3 * width / 8, "Images/DIcon/BuyOut.png", "TBillSale", "vchtype$6", "进货退货", "6∮Vchtype,Vchcode,bosState∫6,0,0");
            this.AddConfig(buyCanvasConfig, "付款单", 5 * height / 7, 5 * width / 8, "Images/DIcon/BillPay.png", "TBillExpense", "vchtype$66", "付款单", "66∮Vchtype,Vchcode,bosState∫66,0,0");

        }

        /// <summary>
        /// Same layout as purchasing: three buttons on top at quarter steps and two below at 3/8
        /// and 5/8.
        /// </summary>
        private void constructSaleConfig()
        {
            saleCanvasConfig = new HashObjectList();
            this.AddConfig(saleCanvasConfig, "销售订单", height / 7, width / 4, "Images/DIcon/SaleOrder.png", "TBillOrder", "vchtype$8", "销售订单", "8∮Vchtype,Vchcode,bosState∫8,0,0");
            this.AddConfig(saleCanvasConfig, "销售单", height / 7, 2 * width / 4, "Images/DIcon/BillSale.png", "TBillSale", "vchtype$11", "销售单", "11∮Vchtype,Vchcode,bosState∫11,0,0");

            this.AddConfig(saleCanvasConfig, "仓库", height / 7, 3 * width / 4, "Images/DIcon/Stock.png", "TPkuCunList_Ptype", "", "仓库", "246∮∫");

            this.AddConfig(saleCanvasConfig, "销售退货", 5 * height / 7, 3 * width / 8, "Images/DIcon/SaleOut.png", "TBillSale", "vchtype$45", "销售退货", "45∮Vchtype,Vchcode,bosState∫45,0,0");
            this.AddConfig(saleCanvasConfig, "收款单", 5 * height / 7, 5 * width / 8, "Images/DIcon/BillRec.png", "TBillExpense", "vchtype$4", "收款单", "4∮Vchtype,Vchcode,bosState∫4,0,0");
        }

        /// <summary>
        /// Six buttons, three per row, both rows using the quarter columns, so they line up
        /// vertically.
        /// </summary>
        private void constructStockConfig()
        {
            stockCanvasConfig = new HashObjectList();
            this.AddConfig(stockCanvasConfig, "报溢单", height / 7, width / 4, "Images/DIcon/BillOver.png", "TBillLend", "vchtype$14", "报溢单", "14∮Vchtype,Vchcode,bosState∫14,0,0");
            this.AddConfig(stockCanvasConfig, "报损单", height / 7, 2 * width / 4, "Images/DIcon/BillDamage.png", "TBillLend", "vchtype$9", "报损单", "9∮Vchtype,Vchcode,bosState∫9,0,0");
            this.AddConfig(stockCanvasConfig, "商品拆装", height / 7, 3 * width / 4, "Images/DIcon/BillDismount.png", "TBillProduce", "vchtype$16", "商品拆装", "16∮Vchtype,Vchcode,bosState∫16,0,0");

            this.AddConfig(stockCanvasConfig, "同价调拨", 5 * height / 7, width / 4, "Images/DIcon/SamePrice.png", "TBillChange", "vchtype$17", "同价调拨", "17∮Vchtype,Vchcode,bosState∫17,0,0");
            this.AddConfig(stockCanvasConfig, "变价调拨", 5 * height / 7, 2 * width / 4, "Images/DIcon/DifPrice.png", "TBillChange", "vchtype$21", "变价调拨", "21∮Vchtype,Vchcode,bosState∫21,0,0");
            this.AddConfig(stockCanvasConfig, "成本调价", 5 * height / 7, 3 * width / 4, "Images/DIcon/CostPrice.png", "TBillChange", "vchtype$57", "成本调价", "57∮Vchtype,Vchcode,bosState∫57,0,0");

        }

        /// <summary>
        /// Repeats the payment and receipt entries from the purchasing and sales lists as separate
        /// objects. The three-over-two layout matches those lists.
        /// </summary>
        private void constructMoneyConfig()
        {
            moneyCanvasConfig = new HashObjectList();
            this.AddConfig(moneyCanvasConfig, "付款单", height / 7, width / 4, "Images/DIcon/BillPay.png", "TBillExpense", "vchtype$66", "付款单", "66∮Vchtype,Vchcode,bosState∫66,0,0");
            this.AddConfig(moneyCanvasConfig, "收款单", height / 7, 2 * width / 4, "Images/DIcon/BillRec.png", "TBillExpense", "vchtype$4", "收款单", "4∮Vchtype,Vchcode,bosState∫4,0,0");
            this.AddConfig(moneyCanvasConfig, "其他收入", height / 7, 3 * width / 4, "Images/DIcon/OtherIn.png", "TBillExpense", "vchtype$93", "其他收入", "93∮Vchtype,Vchcode,bosState∫93,0,0");

            this.AddConfig(moneyCanvasConfig, "现金费用", 5 * height / 7, 3 * width / 8, "Images/DIcon/BillMoney.png", "TBillExpense", "vchtype$35", "现金费用", "35∮Vchtype,Vchcode,bosState∫35,0,0");
            this.AddConfig(moneyCanvasConfig, "一般费用", 5 * height / 7, 5 * width / 8, "Images/DIcon/BillFee.png", "TBillExpense", "vchtype$36", "一般费用", "36∮Vchtype,Vchcode,bosState∫36,0,0");

        }

        /// <summary>
        /// Six buttons in a three-by-two grid. Several entries have an empty module tag and carry
        /// only a navigate string.
        /// </summary>
        private void constructSysConfig()
        {
            sysCanvasConfig = new HashObjectList();
            this.AddConfig(sysCanvasConfig, "用户配置", height / 7, width / 4, "Images/DIcon/UserSet.png", "TfrmSyscon", "", "用户配置", "3001∮∫");
            this.AddConfig(sysCanvasConfig, "口令权限", height / 7, 2 * width / 4, "Images/DIcon/Limit.png", "TUserAndLimit", "", "口令权限", "3002∮∫");
            this.AddConfig(sysCanvasConfig, "管家婆", height / 7, 3 * width / 4, "Images/DIcon/NetGrasp.png", "NG", "", "管家婆", "2019∮∫");

            this.AddConfig(sysCanvasConfig, "数据备份", 5 * height / 7, width / 4, "Images/DIcon/DataCopy.png", "TfrmDilgDBBackup", "", "数据备份", "390∮∫");
            this.AddConfig(sysCanvasConfig, "数据恢复", 5 * height / 7, 2 * width / 4, "Images/DIcon/DataRes.png", "TfrmDlgDBResor", "", "数据恢复", "391∮bSuc∫0");
            this.AddConfig(sysCanvasConfig, "版本信息", 5 * height / 7, 3 * width / 4, "Images/DIcon/Version.png", "GraspVersionInfo", "", "版本信息", "2021∮∫");
        }
        /// <summary>
        /// Five buttons: three on top and two below at 1/4 and 2/4. The lower row is left-aligned
        /// rather than centred, so the three-quarter slot stays empty.
        /// </summary>
        private void constructFinanceConfig()
        {
            financeCanvasConfig = new HashObjectList();
            this.AddConfig(financeCanvasConfig, "凭证录入", height / 7, width / 4, "Images/DIcon/VoucherInput.png", "TfrmVoucher", "vchcode$0,bosState$0", "凭证录入", "1409∮Vchcode,bosState∫0,0");
            this.AddConfig(financeCanvasConfig, "凭证审核", height / 7, 2 * width / 4, "Images/DIcon/VoucherAudit.png", "TfrmDocumentCheck", "mode$a", "凭证审核", "1411∮Mode∫A");
            this.AddConfig(financeCanvasConfig, "凭证记账", height / 7, 3 * width / 4, "Images/DIcon/VoucherRecord.png", "TfrmDocumentCharge", "", "凭证记账", "1412∮∫");
            this.AddConfig(financeCanvasConfig, "结转损益", 5 * height / 7, width / 4, "Images/DIcon/SunYi.png", "TfrmTradProLAcc", "", "结转损益", "1415∮∫");
            this.AddConfig(financeCanvasConfig, "期末结账", 5 * height / 7, 2 * width / 4, "Images/DIcon/Financial.png", "frmAcMonthEnd", "", "期末结账", "1416∮∫");
        }

        /// <summary>
        /// Uses only the 1/4 and 3/4 columns on both rows, leaving the middle column empty.
        /// </summary>
        private void RetailMangeConfig()
        {
            retailManageList = new HashObjectList();
            this.AddConfig(retailManageList, "零售开单", height / 7, width / 4, "Images/DIcon/POSBill.png", "TBillRetail", "vchtype$12", "零售开单", "12∮Vchtype,Vchcode,bosState∫12,0,0");
            this.AddConfig(retailManageList, "零售设置", height / 7, 3 * width / 4, "Images/DIcon/RetailSetting.png", "TRetailSetting", "", "零售设置", "402∮");
            this.AddConfig(retailManageList, "零售结存", 5 * height / 7, width / 4, "Images/DIcon/RetailCash.png", "TfrmQryRetail", "", "零售结存", "401∮∫");
            // Evaluated once at construction, so the fourth button appears only if POS support and
            // POS data hold at first creation. Because && short-circuits, HadPosData is not called
            // when SupportPos is false.
            if (SysData.SupportPos && SysData.HadPosData())
            {
                this.AddConfig(retailManageList, "POS缴款", 5 * height / 7, 3 * width / 4, "Images/DIcon/RetailPay.png", "TfrmMenPayQuery", "", "POS缴款", "527∮∫");
            }
        }

        /// <summary>
        /// Six buttons in the same three-by-two quarter-column grid used for stock.
        /// </summary>
        private void productMakaListConfig()
        {
            productMakaList = new HashObjectList();
            this.AddConfig(productMakaList, "BOM清单", height / 7, width / 4, "Images/DIcon/BOMBill.png", "TfrmBomBill", "", "BOM清单", "705∮∫");
            this.AddConfig(productMakaList, "MRP运算", height / 7, 2 * width / 4, "Images/DIcon/MRPOperation.png", "TBomMrpList", "", "MRP运算", "780∮∫");
            this.AddConfig(productMakaList, "派工单", height / 7, 3 * width / 4, "Images/DIcon/ProductTask.png", "TfrmProductTask", "vchtype$155", "派工单", "155∮bosState∫0");
            this.AddConfig(productMakaList, "生产领料单", 5 * height / 7, width / 4, "Images/DIcon/ProductDraw.png", "TBillProdDraw", "vchtype$152", "生产领料单", "152∮Vchtype,Vchcode,bosState∫152,0,0");
            this.AddConfig(productMakaList, "生产退料单", 5 * height / 7, 2 * width / 4, "Images/DIcon/ProductBack.png", "TBillProdDraw", "vchtype$153", "生产退料单", "153∮Vchtype,Vchcode,bosState∫153,0,0");
            this.AddConfig(productMakaList, "完工入库单", 5 * height / 7, 3 * width / 4, "Images/DIcon/ProductDown.png", "TBillProdFin", "vchtype$154", "完工入库单", "154∮Vchtype,Vchcode,bosState∫154,0,0");
        }

        /// <summary>
        /// Packs one button's caption, position, image path, tag, module tag, name and navigate
        /// string into a new HashObject under fixed lowercase keys. Left and top are stored as
        /// double values.
        /// </summary>
        private void AddConfig(IHashObjectList list, String btncaption, double top, double left, String url, String tag, String moduletag, String btnname, String navigateurl)
        {
            IHashObject temp = new HashObject();
            temp["btncaption"] = btncaption;
            temp["btnleft"] = left;
            temp["btntop"] = top;
            temp["image"] = url;
            temp["tag"] = tag;
            temp["moduletag"] = moduletag;
            temp["btnname"] = btnname;
            temp["navigateurl"] = navigateurl;
            // Entries are appended, so list order follows call order in the construct methods.
            // Nothing checks for a duplicate caption or position.
            list.Add(temp);
        }
    }
}
