/*
 * Edits an operator's display settings for bill header fields, bill detail fields and report
 * columns on a page with three tabs, each fed by its own category drop-down. A drop-down change or
 * tab switch goes through selectCategory, which has GetIniData pick the category's data and
 * default button, selects the matching tab page, and then calls changeBill, changeBillDetail or
 * changeReport to highlight that button and bind its grid from cached data. Shared fields hold the
 * highlighted buttons, the active tab and the current detail bill tag. Initialize must run before
 * changeBill. Edits go back through Service.Save, from save or doselectchange.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using CarpaServer.Service.Proxy;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;

namespace CarpaClient.Service
{
    /// <summary>
    /// 操作员权限
    /// </summary>
    public class OperatorBillControlRightNewAction : PageAction<OperatorBillControlRightNewForm, OperatorBillControlRightNewServiceProxy>
    {
        /// <summary>
        /// 最近使用的单据报表工具栏图表
        /// </summary>
        private Button _lastBillButton = null;

        /// <summary>
        /// Highlighted button on the bill detail tab. GetIniData resets it and changeBillDetail
        /// replaces it; while it is null, changeBillDetail does nothing.
        /// </summary>
        private Button _lastDetailButton = null;

        /// <summary>
        /// Highlighted button on the report tab, handled the same way by GetIniData and
        /// changeReport.
        /// </summary>
        private Button _lastReportButton = null;

        //单据数据源存储同步缓存
        private IHashObject BillHeadDataSource = null;

        /// <summary>
        /// Tab page index that GetIniData picks from the bill drop-down's text, 0 to 6 in category
        /// order. It keeps -1, or its last value, when the text matches no category, and
        /// selectCategory selects that page anyway.
        /// </summary>
        Int32 tabIndex = -1;
        /// <summary>
        /// Same as tabIndex, but set from ddldetail's text for the bill detail tab.
        /// </summary>
        Int32 detailIndex = -1;
        /// <summary>
        /// Same as tabIndex for the report tab, 0 to 4, set from Reportddl's text.
        /// </summary>
        Int32 reportIndex = -1;
        /// <summary>
        /// Active tab: 0 for bill, 1 for bill detail, 2 for report. selectCategory sets it.
        /// selectAll reads it to choose which grid to fill, and saveSimple reads it to refuse the
        /// report tab and to pass 0 or 1 as the stage.
        /// </summary>
        private int selectflag = 0;
        /// <summary>
        /// Set to 1 by selectAll when every header row is marked shown.
        /// </summary>
        private int selectallbillhead = 0;
        /// <summary>
        /// Set to 1 by selectAll when every detail row is checked.
        /// </summary>
        private int selectallbilldetail = 0;
        /// <summary>
        /// Set to 1 by selectAll when every report row is checked.
        /// </summary>
        private int selectallreport = 0;

        /// <summary>
        /// 设为显示的单据表头ID
        /// </summary>
        private ArrayList showId1 = new ArrayList();
        /// <summary>
        /// 设为不显示的单据表头ID
        /// </summary>
        private ArrayList showId2 = new ArrayList();
        /// <summary>
        /// changeBillDetail writes this before the grid is rebound, and DoDataGridAfterDataBind
        /// reads it to choose the per-bill rules for the readonly checkboxes.
        /// </summary>
        private string bill305 = ""; //单据详细选项卡当前选中的单据类型

        public OperatorBillControlRightNewAction(OperatorBillControlRightNewForm form)
            : base(form)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperatorBillControlRightNewAction"/> class.
        /// </summary>
        public OperatorBillControlRightNewAction() { }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns></returns>
        protected override OperatorBillControlRightNewForm CreateForm()
        {
            // Builds the form from the page's GAML layout; the controls used through Form in this
            // class are the ones that layout defines.
            return GamlReader.LoadForm<OperatorBillControlRightNewForm>("Service/OperatorBillControlRightNew.gaml");
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The header cache is read once here and used by every changeBill call. If the context
            // holds no IHashObject under this key, the field stays null, and changeBill depends on
            // it being set.
            BillHeadDataSource = ServerContext["billHeadInfo"] as IHashObject;
            //首次加载时候将试图退回操作员名字
            if (Form.etypeID.Value.ToString() != UserInfo.UserID)
            {
                // When the page was opened for another operator, that operator's id and name are
                // copied into the etype selector and its display field in the data controller, so
                // the selector shows whose settings are loaded.
                Form.etype.Value = Form.etypeID.Value.ToString();
                Form.etype.Text = Form.etypeName.Value.ToString();
                Form.DataController.SetValue(Form.etype.DisplayField, Form.etypeID.Value.ToString());
            }
        }

        /// <summary>
        /// 绑定按钮数据源名称
        /// </summary>
        private Dictionary<string, string> RegDefaultButtonClick()
        {
            // Maps tab page names to the button that selectCategory clicks in code when that page
            // becomes selected; keys ending in 1 belong to the bill detail tab. The map is rebuilt
            // on each call, so the showV3 flag is read fresh every time.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("bill_Sale", "selloutBillBtn");
            dic.Add("bill_Buy", "buyOrderBillBtn");
            dic.Add("bill_Stock", "allotBillBtn");
            // With showV3 on, the bill_Wx page defaults to receiveBillBtn, the same button
            // GetIniData records for that category; otherwise the button named wx177 is used.
            dic.Add("bill_Wx", Convert.ToBoolean(ServerContext["showV3"]) ? "receiveBillBtn" : "wx177");
            dic.Add("bill_ArAp", "gatherAddBillBtn");
            dic.Add("bill_Account", "expenseBillBtn");
            dic.Add("report_Sale", "saleOrderBillReportBtn");
            dic.Add("report_Buy", "buyOrderBillReportBtn");
            dic.Add("report_Stock", "stockStatusReportBtn");
            dic.Add("report_BillIndex", "draftListReportBtn");
            dic.Add("billHead_Sale", "saleOrderHeadBtn");
            dic.Add("billHead_Buy", "buyOrderHeadBtn");
            dic.Add("billHead_Stock", "productBillHeadBtn");
            dic.Add("billHead_Repair", "recBillHeadBtn");
            dic.Add("billHead_BeginPeriod", "beginPeriodUnSaleOutStockBillHeadBtn");
            dic.Add("report_VoucherBill", "VoucherBillBtn");
            dic.Add("bill_Member", "integral");

            dic.Add("bill_Sale1", "selloutBillBtn1");
            dic.Add("bill_Buy1", "buyOrderBillBtn1");
            dic.Add("bill_Stock1", "allotBillBtn1");
            // Same showV3 switch for the detail tab's copy of that page.
            dic.Add("bill_Wx1", Convert.ToBoolean(ServerContext["showV3"]) ? "receiveBillBtn1" : "wx1771");
            dic.Add("bill_ArAp1", "gatherAddBillBtn1");
            dic.Add("bill_Account1", "expenseBillBtn1");
            dic.Add("bill_Member1", "integral1");
            return dic;
        }


        /// <summary>
        /// 初始化加载单据数据
        /// </summary>
        private void GetIniData(int type)
        {
            // All three remembered buttons lose their highlight before a category is loaded. The
            // V1 layout uses white text and others black; the change handlers then apply the
            // matching highlight colour.
            if (_lastBillButton != null) _lastBillButton.TextColor = AppUtilsClient.IsV1Version() ? "#FFFFFF" : "black";
            if (_lastReportButton != null) _lastReportButton.TextColor = AppUtilsClient.IsV1Version() ? "#FFFFFF" : "black";
            if (_lastDetailButton != null) _lastDetailButton.TextColor = AppUtilsClient.IsV1Version() ? "#FFFFFF" : "black";
            // Re-applies the operator held in etypeID to the selector, as Initialize does, but
            // without touching the data controller.
            if (Form.etypeID.Value.ToString() != UserInfo.UserID)
            {
                Form.etype.Value = Form.etypeID.Value.ToString();
                Form.etype.Text = Form.etypeName.Value.ToString();
            }
            // A type of 0 is the bill tab and 2 is the bill detail tab; any other value means the
            // report tab, and selectCategory passes 1 for reports.
            if (type == 0)  //单据选项卡-设置
            {
                // A drop-down without list items leaves the grid, the indexes and the remembered
                // button unchanged.
                if (Form.ddl.ListItems == "") return;
                object[] ds1 = null;
                // Form.billInfo holds the per-category bill arrays, keyed by the same tag strings
                // the buttons carry, such as 305 or 17.
                HashObject billInfo = (HashObject)Form.billInfo.Value;
                // Each category text chooses the data key, the default button and the tab index,
                // which follows drop-down order. For example, 仓储类 gives key 17, allotBillBtn and
                // tabIndex 2. Text that matches no category leaves ds1 null, which empties the
                // grid.
                if (Form.ddl.Text == "销售类")
                {
                    ds1 = billInfo["305"] as object[];
                    _lastBillButton = Form.selloutBillBtn;
                    tabIndex = 0;
                }
                else if (Form.ddl.Text == "采购类")
                {
                    ds1 = billInfo["301"] as object[];
                    _lastBillButton = Form.buyOrderBillBtn;
                    tabIndex = 1;
                }
                else if (Form.ddl.Text == "仓储类")
                {
                    ds1 = billInfo["17"] as object[];
                    _lastBillButton = Form.allotBillBtn;
                    tabIndex = 2;
                }
                else if (Form.ddl.Text == "维修类")
                {
                    ds1 = billInfo["165"] as object[];
                    _lastBillButton = Form.receiveBillBtn;
                    tabIndex = 3;
                }
                else if (Form.ddl.Text == "往来类")
                {
                    ds1 = billInfo["116"] as object[];
                    _lastBillButton = Form.gatherAddBillBtn;
                    tabIndex = 4;
                }
                else if (Form.ddl.Text == "成本费用类")
                {
                    ds1 = billInfo["36"] as object[];
                    _lastBillButton = Form.expenseBillBtn;
                    tabIndex = 5;
                }
                else if (Form.ddl.Text == "会员类")
                {
                    ds1 = billInfo["183"] as object[];
                    _lastBillButton = Form.integral;
                    tabIndex = 6;
                }
                // The bill tab binds the shared detail grid here; the header grid is filled
                // afterwards by changeBill.
                Form.grid.DataSource = ds1;
            }
            else if (type == 2)  //单据详细选项卡-设置
            {
                // Same mapping for the detail tab, using the button copies whose names end in 1
                // and writing detailIndex instead of tabIndex.
                if (Form.ddldetail.ListItems == "") return;
                object[] ds1 = null;
                HashObject billInfo = (HashObject)Form.billInfo.Value;
                if (Form.ddldetail.Text == "销售类")
                {
                    ds1 = billInfo["305"] as object[];
                    _lastDetailButton = Form.selloutBillBtn1;
                    detailIndex = 0;
                }
                else if (Form.ddldetail.Text == "采购类")
                {
                    ds1 = billInfo["301"] as object[];
                    _lastDetailButton = Form.buyOrderBillBtn1;
                    detailIndex = 1;
                }
                else if (Form.ddldetail.Text == "仓储类")
                {
                    ds1 = billInfo["17"] as object[];
                    _lastDetailButton = Form.allotBillBtn1;
                    detailIndex = 2;
                }
                else if (Form.ddldetail.Text == "维修类")
                {
                    ds1 = billInfo["165"] as object[];
                    _lastDetailButton = Form.receiveBillBtn1;
                    detailIndex = 3;
                }
                else if (Form.ddldetail.Text == "往来类")
                {
                    ds1 = billInfo["116"] as object[];
                    _lastDetailButton = Form.gatherAddBillBtn1;
                    detailIndex = 4;
                }
                else if (Form.ddldetail.Text == "成本费用类")
                {
                    ds1 = billInfo["36"] as object[];
                    _lastDetailButton = Form.expenseBillBtn1;
                    detailIndex = 5;
                }
                else if (Form.ddldetail.Text == "会员类")
                {
                    ds1 = billInfo["183"] as object[];
                    _lastDetailButton = Form.integral1;
                    detailIndex = 6;
                }
                Form.grid.DataSource = ds1;
            }
            else//报表选项卡-设置 Reportddl
            {
                // Reports come from the reportInfo entry in ServerContext rather than from the
                // form, keyed by report group. For example, 单据中心 gives draftList,
                // draftListReportBtn and reportIndex 3.
                if (Form.Reportddl.ListItems == "") return;
                object[] reportds1 = null;
                HashObject reportInfo = ServerContext["reportInfo"] as HashObject;
                if (Form.Reportddl.Text == "销售管理")
                {
                    reportds1 = reportInfo["saleOrder"] as object[];
                    _lastReportButton = Form.saleOrderReportBtn;
                    reportIndex = 0;
                }
                else if (Form.Reportddl.Text == "采购管理")
                {
                    reportds1 = reportInfo["buyOrder"] as object[];
                    _lastReportButton = Form.buyOrderReportBtn;
                    reportIndex = 1;
                }
                else if (Form.Reportddl.Text == "仓储管理")
                {
                    reportds1 = reportInfo["stockStatus"] as object[];
                    _lastReportButton = Form.stockStatusReportBtn;
                    reportIndex = 2;
                }
                else if (Form.Reportddl.Text == "单据中心")
                {
                    reportds1 = reportInfo["draftList"] as object[];
                    _lastReportButton = Form.draftListReportBtn;
                    reportIndex = 3;
                }
                else if (Form.Reportddl.Text == "总账管理")
                {
                    reportds1 = reportInfo["voucherQuery"] as object[];
                    _lastReportButton = Form.VoucherBillBtn;
                    reportIndex = 4;
                }
                Form.reportGrid.DataSource = reportds1;
            }
        }

        /// <summary>
        /// 下拉选择下拉事件
        /// </summary>
        public void selectCategory(object sender, EventArgs e)
        {
            // The sender is one of the three drop-downs. Its Tag names the PageControl it drives,
            // and through that it decides which change handler runs.
            DropDownEdit dd = (DropDownEdit)sender;
            // An empty list hides the related tab control and loads nothing.
            if (dd.ListItems == "")
            {
                if (dd.Tag.ToString() == "tab")
                {
                    Form.tab.IsVisible = false;
                }
                else if (dd.Tag.ToString() == "tabdetail")
                {
                    Form.tabdetail.IsVisible = false;
                }
                else if (dd.Tag.ToString() == "reportTab")
                {
                    Form.reportTab.IsVisible = false;
                }
            }
            else
            {
                // The Tag chooses GetIniData's type and records the active tab in selectflag. A
                // Tag matching none of the three leaves type at 0 and selectflag at its old value.
                Int32 type = 0;
                if (dd.Tag.ToString() == "tab")
                {
                    type = 0;
                    selectflag = 0;
                }
                else if (dd.Tag.ToString() == "tabdetail")
                {
                    type = 2;
                    selectflag = 1;
                }
                else if (dd.Tag.ToString() == "reportTab")
                {
                    type = 1;
                    selectflag = 2;
                }
                // Loading comes first because it sets the index and the remembered button that the
                // next lines and the change handlers rely on.
                GetIniData(type);
                // The PageControl is looked up by the same Tag string as the drop-down, so each
                // tab control must carry that name. The index comes from whichever of tabIndex,
                // detailIndex or reportIndex belongs to this Tag.
                Form.FindControl<PageControl>(dd.Tag.ToString()).SelectedTabIndex = dd.Tag.ToString() == "tab" ? tabIndex : dd.Tag.ToString() == "tabdetail" ? detailIndex : reportIndex;
                string name = Form.FindControl<PageControl>(dd.Tag.ToString()).SelectedTab.Name;
                string btnName;
                // The selected page's name picks a default button. For example, a detail page
                // named bill_Buy1 yields buyOrderBillBtn1, which is passed to changeBillDetail as
                // if it had been clicked. Pages without an entry get no default load.
                if (RegDefaultButtonClick().TryGetValue(name, out btnName))
                {
                    if (dd.Tag.ToString().Equals("tab"))
                        changeBill(Form.FindControl<Button>(btnName), null);
                    else if (dd.Tag.ToString().Equals("tabdetail"))
                        changeBillDetail(Form.FindControl<Button>(btnName), null);
                    else
                        changeReport(Form.FindControl<Button>(btnName), null);
                }
            }
        }

        /// <summary>
        /// 单据选项卡-具体单据事件
        /// </summary>
        public void changeBill(object sender, EventArgs e)//305 销售开单    301 采购单 34 采购入库  6 采购退货
        {
            HashObject billInfo = (HashObject)Form.billInfo.Value;
            Button LastButton = (Button)sender;
            // Clicks are ignored until GetIniData has recorded a button for this tab.
            if (_lastBillButton == null) return;
            // The previous button loses its highlight, then the clicked button becomes current and
            // is highlighted: yellow in V1, blue otherwise.
            _lastBillButton.TextColor = AppUtilsClient.IsV1Version() ? "#FFFFFF" : "black";
            _lastBillButton = LastButton;
            LastButton.TextColor = AppUtilsClient.IsV1Version() ? "Yellow" : "#1889BF";
            // The button's Tag is a bill tag, translated here into the key of its header field
            // list. Several tags share one list, for example 160Out and 160In, or 313up and
            // 313down.
            string objid = LastButton.Tag.ToString();
            string headdatasource = "";
            switch (objid)
            {
                case "184":
                    headdatasource = "priceResponseBillHead";
                    break;
                case "305":
                    headdatasource = "retailBillHead";
                    break;
                case "215":
                    headdatasource = "retailBackBillHead";
                    break;
                case "300":
                    headdatasource = "saleOrderBillHead";
                    break;
                case "11":
                    headdatasource = "saleOutStockBillHead";
                    break;
                case "45":
                    headdatasource = "saleBackBillHead";
                    break;
                case "160Out":
                case "160In":
                    headdatasource = "saleGoodsExchangeBillHead";
                    break;
                case "139":
                    headdatasource = "giveBillHead";
                    break;
                case "140":
                    headdatasource = "wtSendBillHead";
                    break;
                case "142":
                    headdatasource = "wtBackBillHead";
                    break;
                case "143":
                    headdatasource = "wtChangePriceBillHead";
                    break;
                case "141":
                    headdatasource = "wtGatherBillHead";
                    break;
                case "313up":
                case "313down":
                    headdatasource = "combinationSaleOrderHead";
                    break;
                case "12up":
                case "12down":
                    headdatasource = "combinationSaleHead";
                    break;
                case "46up":
                case "46down":
                    headdatasource = "combinationSaleBackHead";
                    break;
                case "402":
                    headdatasource = "sendPtypeBillHead";
                    break;
                case "403":
                    headdatasource = "sendBackBillHead";
                    break;
                case "204":
                    headdatasource = "buyRequestBillHead";
                    break;
                case "185":
                    headdatasource = "priceQueryBillHead";
                    break;
                case "301":
                    headdatasource = "buyOrderBillHead";
                    break;
                case "34":
                    headdatasource = "buyInStockBillHead";
                    break;
                case "6":
                    headdatasource = "buyBackBillHead";
                    break;
                case "161Out":
                case "161In":
                    headdatasource = "buyGoodsExchangeBillHead";
                    break;
                case "126":
                    headdatasource = "giveMeBillHead";
                    break;
                case "144":
                    headdatasource = "stSendBillHead";
                    break;
                case "146":
                    headdatasource = "stBackBillHead";
                    break;
                case "147":
                    headdatasource = "stChangePriceBillHead";
                    break;
                case "145":
                    headdatasource = "stGatherBillHead";
                    break;
                case "400":
                    headdatasource = "appraisalInstockBillHead";
                    break;
                case "401":
                    headdatasource = "appraisalBackBillHead";
                    break;

                //仓储类
                case "17":
                    headdatasource = "allotBillHead";
                    break;
                case "21":
                    headdatasource = "allotPriceBillHead";
                    break;
                case "187":
                    headdatasource = "innerStockTranBillHead";
                    break;
                case "188":
                    headdatasource = "innerInStockTranBillHead";
                    break;
                case "201":
                    headdatasource = "otherInBillHead";
                    break;
                case "202":
                    headdatasource = "otherOutBillHead";
                    break;
                case "306":
                    headdatasource = "doStockCheckBillHead";
                    break;
                case "9":
                    headdatasource = "loseBillHead";
                    break;
                case "14":
                    headdatasource = "overFlowBillHead";
                    break;
                case "87":
                    headdatasource = "lendBillHead";
                    break;
                case "71":
                    headdatasource = "borrowBillHead";
                    break;
                case "88":
                    headdatasource = "lendBackBillHead";
                    break;
                case "72":
                    headdatasource = "BorrowBackBillHead";
                    break;
                case "16Out":
                case "16In":
                    headdatasource = "disassembleBillHead";
                    break;
                case "203":
                    headdatasource = "serialEdiBillHead";
                    break;
                case "22":
                    headdatasource = "posAllotApplyBillHead";
                    break;
                case "412":
                    headdatasource = "stockUpShelvesBillHead";
                    break;
                case "413":
                    headdatasource = "stockPickBillHead";
                    break;
                case "414":
                    headdatasource = "stockTransportBillHead";
                    break;
                case "418":
                    headdatasource = "stockImportBillHead";
                    break;
                case "419":
                    headdatasource = "stockExmportBillHead";
                    break;
                case "420":
                    headdatasource = "stockAllotBillHead";
                    break;

                //维修类
                case "165":
                    headdatasource = "RepairReceiveBill";
                    break;
                case "166":
                case "166In":
                case "166Out":
                    headdatasource = "RepairSelfBill";
                    break;
                case "167":
                    headdatasource = "RepairGetBackBill";
                    break;
                case "168":
                    headdatasource = "RepairChangeBill";
                    break;
                case "169":
                    headdatasource = "RepairSendBil";
                    break;
                case "170":
                    headdatasource = "RepairSendBackBill";
                    break;
                case "171":
                    headdatasource = "RepairCallBill";
                    break;
                case "172":
                case "172In":
                case "172Out":
                    headdatasource = "RepairGoToBill";
                    break;
                case "173":
                    headdatasource = "RepairAllotInBill";
                    break;
                case "174":
                    headdatasource = "RepairAllotOutBill";
                    break;
                case "175":
                    headdatasource = "RepairAllotBill";
                    break;

                //往来类
                case "116":
                    headdatasource = "gatheraddBillHead";
                    break;
                case "115":
                    headdatasource = "gatherReduceBillHead";
                    break;
                case "128":
                    headdatasource = "payAddBillHead";
                    break;
                case "129":
                    headdatasource = "payReduceBillHead";
                    break;
                case "4":
                    headdatasource = "gatherBillHead";
                    break;
                case "189":
                    headdatasource = "preSettleBillHead";
                    break;
                case "66":
                    headdatasource = "payBillHead";
                    break;
                case "148":
                    headdatasource = "advantageBillHead";
                    break;
                case "149":
                    headdatasource = "priceProtectBillHead";
                    break;
                case "150":
                    headdatasource = "advantageGetBillHead";
                    break;
                case "151":
                    headdatasource = "priceProtectGetBillHead";
                    break;
                case "450":
                    headdatasource = "wLCancelAfterVerificationBillHead";
                    break;
                case "162":
                    headdatasource = "saleInvoiceBillHead";
                    break;
                case "163":
                    headdatasource = "buyInvoiceBillHead";
                    break;
                case "404":
                    headdatasource = "receiptForBuyBillHead";
                    break;
                case "405":
                    headdatasource = "receiptForSaleBillHead";
                    break;
                //成本费用类
                case "36":
                    headdatasource = "expenseBillHead";
                    break;
                case "158":
                    headdatasource = "cachExpenseBillHead";
                    break;
                case "77":
                    headdatasource = "moneyChangeBillHead";
                    break;
                case "93":
                    headdatasource = "inComeBillHead";
                    break;
                case "5":
                    headdatasource = "ExpenseHappenBillHead";
                    break;
                case "10":
                    headdatasource = "expenseAllocateBillHead";
                    break;
                case "84":
                    headdatasource = "fixedBuyBillHead";
                    break;
                case "85":
                    headdatasource = "fixedSaleBillHead";
                    break;
                case "78":
                    headdatasource = "depBillHead";
                    break;
                case "57":
                    headdatasource = "adpriceBillHead";
                    break;
                case "159":
                    headdatasource = "accountCredenceBillHead";
                    break;
                case "205":
                    headdatasource = "buyExpenseAmortizeBillHead";
                    break;
                case "206":
                    headdatasource = "saleExpenseAmortizeBillHead";
                    break;
                //会员
                case "312":
                    headdatasource = "vipPlAddMoneyBillHead";
                    break;
                //优惠券
                case "423":
                    headdatasource = "CouponInBillHead";
                    break;
                case "424":
                    headdatasource = "CouponOutBillHead";
                    break;
                case "425":
                    headdatasource = "CouponAllotBillHead";
                    break;
                case "426":
                    headdatasource = "CouponBackBillHead";
                    break;
                case "183":
                    headdatasource = "qp_CentChange_BillHead";
                    break;
                case "181":
                    headdatasource = "VipAddMoneyBillHead";
                    break;
                //预付款
                case "190":
                    headdatasource = "preSettlePayBillHead";
                    break;
                //现金卡
                case "428":
                    headdatasource = "CouponStypeInBillHead";
                    break;
                case "429":
                    headdatasource = "CouponStypeOutBillHead";
                    break;

                //V3其他单据
                case "326":
                    headdatasource = "DeliveryApplyBillHead";
                    break;
                case "327":
                    headdatasource = "DeliveryBillHead";
                    break;
                case "328":
                    headdatasource = "DeliveryBackBillHead";
                    break;
                case "329":
                    headdatasource = "DeliveryCheckBillHead";
                    break;
            }
            // A key missing from the header cache binds null, which clears the header grid.
            IList ds = null;
            if (BillHeadDataSource.ContainsKey(headdatasource))
                ds = BillHeadDataSource[headdatasource] as IList;
            Form.billHeadGrid.DataSource = ds;
        }

        /// <summary>
        /// 单据详细选项卡-具体单据事件
        /// </summary>
        public void changeBillDetail(object sender, EventArgs e)
        {
            HashObject billInfo = (HashObject)Form.billInfo.Value;
            Button LastButton = (Button)sender;
            if (_lastDetailButton == null) return;
            _lastDetailButton.TextColor = AppUtilsClient.IsV1Version() ? "#FFFFFF" : "black";
            _lastDetailButton = LastButton;
            LastButton.TextColor = AppUtilsClient.IsV1Version() ? "Yellow" : "#1889BF";
            string objid = LastButton.Tag.ToString();
            // Column visibility is set before rebinding, so the grid shows the right columns for
            // the newly chosen bill.
            GetControlsVisible(objid);

            // The detail rows are the billInfo array stored under the button's tag; a missing or
            // non-array entry binds null.
            object[] ds = billInfo[objid] as object[];
            // Stored before the grid is rebound, so the after-bind rules work on this bill's tag.
            bill305 = objid;            
            Form.grid.DataSource = ds;            
        }

        /// <summary>
        /// 报表选项卡-具体报表事件
        /// </summary>
        public void changeReport(object sender, EventArgs e)
        {
            // Report column lists are looked up by the button's Tag in the reportInfo entry of
            // ServerContext; an unknown tag clears the report grid.
            IHashObject reportInfo = ServerContext["reportInfo"] as IHashObject;
            Button LastButton = (Button)sender;
            if (_lastReportButton == null) return;
            _lastReportButton.TextColor = AppUtilsClient.IsV1Version() ? "#FFFFFF" : "black";
            _lastReportButton = LastButton;
            LastButton.TextColor = AppUtilsClient.IsV1Version() ? "Yellow" : "#1889BF";
            string objid = LastButton.Tag.ToString();
            IList ds = null;
            if (reportInfo.ContainsKey(objid))
                ds = reportInfo[objid] as IList;
            Form.reportGrid.DataSource = ds;
        }


        /// <summary>
        /// 设置设置字段是否显示？是否可编辑状态
        /// </summary>
        private void GetControlsVisible(string bill)
        {
            //设置：只读列是否显示
            Form.grid.FindColumn("readonly").IsVisible = DisplayBill(bill);
            // DesignVisible is kept equal to IsVisible, so the readonly column is shown or hidden
            // in both states together.
            Form.grid.FindColumn("readonly").DesignVisible = Form.grid.FindColumn("readonly").IsVisible;

            //设置：是否选择
            string stage = Form.FindControl<PageControl>(Form.ddl.Tag.ToString()).SelectedTab == null ? "" : Form.FindControl<PageControl>(Form.ddl.Tag.ToString()).SelectedTab.Name;
            // The checked column is shown for every bill, whatever DisplayBill returns.
            Form.grid.FindColumn("checked").IsVisible = true;
            Form.grid.FindColumn("checked").DesignVisible = true;
        }

        private bool DisplayBill(string bill)
        {
            // True when the bill tag is one of the listed tags, as tested by CheckExists. Only
            // those bills show the readonly column on the detail grid.
            return AppUtils.CheckExists(bill, "301,34,6,177,178,195,196,300,305,11,12,45,46,313,144,145,146,160Out,160In,161Out,161In,140,142,141,184,183,187,188,14,400,401,402,403,404,405,12up,12down,46up,46down,313up,313down,215");
        }

        public void save(object sender, EventArgs e)
        {
            // The report settings from ServerContext are copied into the bill settings object, so
            // both go to the server in one call, tagged with the operator in the selector.
            IHashObject billinfo = (HashObject)Form.billInfo.Value;
            ((IHashObject)ServerContext["reportInfo"]).CopyTo(billinfo);
            billinfo["etypeID"] = Form.etype.Value;
            // SaveData collects the form's values. The header show and hide id lists are joined
            // with commas; for example, ids 3 and 7 become 3,7.
            IHashObject data = Form.SaveData(false, true);
            data["billhead_id1"] = String.Join(",", showId1);
            data["billhead_id2"] = String.Join(",", showId2);
            // The confirmation message appears only in the success callback.
            Service.Save(billinfo, data, () =>
            {
                Galbenia.Windows.Common.MessageBox.Show("保存成功");
            });
        }

        //切换选项卡
        public void DoChangeSelected(object sender, EventArgs e)
        {
            // Tab index 0 reloads through the bill drop-down, 1 through the detail drop-down, and
            // any other index through the report drop-down.
            if ((sender as PageControl).SelectedTabIndex == 0)
            {
                selectCategory(Form.ddl, e);
            }
            else if ((sender as PageControl).SelectedTabIndex == 1)
            {
                selectCategory(Form.ddldetail, e);
            }
            else
            {
                selectCategory(Form.Reportddl, e);
            }
        }
        //修改字段控制是不是可选
        public void DoModifyChange(object sender, ColumnChangeEventArgs e)
        {
            // Rows without a name entry are ignored.
            HashObject rowdata = e.RowData as HashObject;
            if (rowdata == null || !rowdata.ContainsKey("name")) return;
            // Turning the edited cell on also sets checked on the row and redraws it. Turning it
            // off changes nothing here.
            if (Convert.ToBoolean(e.Value))
            {
                (Form.grid.DataSource[e.RowIndex] as IHashObject)["checked"] = true;
                Form.grid.ModifyRowData(e.RowIndex, Form.grid.DataSource[e.RowIndex] as IHashObject, true);
            }
        }

        //控制是否可编辑状态
        public void DoDisPlayChange(object sender, ColumnChangeEventArgs e)
        {
            HashObject rowdata = e.RowData as HashObject;
            if (rowdata == null || !rowdata.ContainsKey("name")) return;
            // Turning the edited cell off clears readonly, but only while the readonly column is
            // visible. The row is redrawn either way.
            if (!Convert.ToBoolean(e.Value))
            {
                if (Form.grid.Columns["readonly"].IsVisible)
                    (Form.grid.DataSource[e.RowIndex] as IHashObject)["readonly"] = false;
                Form.grid.ModifyRowData(e.RowIndex, Form.grid.DataSource[e.RowIndex] as IHashObject, true);
            }
        }
        /// <summary>
        /// This handler has no body, so starting a column edit triggers no extra setup.
        /// </summary>
        public void DoColumnInitEdit(object sender, ColumnInitEditEventArgs e)
        {
        }


        //绑定表格中一些默认控制数据，需要你修改的字段
        public void DoDataGridAfterDataBind(object sender, EventArgs e)
        {
            // The rules apply only while the detail drop-down's selected entry is 0, 1, 2 or 4.
            // For any other entry, the readonly checkboxes keep whatever state the binding gave
            // them.
            switch (Form.ddldetail.SelectedIndex)
            {
                case 0://销售单据
                case 1://采购单据
                case 2://仓储类
                case 4://往来类
                    break;
                default:
                    return;
            }
            // SaveData returns the bound rows. Each row's field entry names the bill field it
            // configures; rows are treated as IHashObject.
            IList ds = Form.grid.SaveData();
            if (ds == null) return;
            Column rowReadonly = Form.grid.Columns["readonly"];
            for (int i = 0; i < ds.Count; i++)
            {
                // General rule: a row whose field is not in this list loses its readonly checkbox,
                // so only these fields can be marked read-only.
                if (!AppUtils.CheckExists((ds[i] as IHashObject)["field"].ToString(), "mqty,curmsaleprice,qty,nsaleprice,unitrate,nqty,nsaletotal,discount,curmdiscountprice,tax,curmtaxprice,ntaxtotal,ntotal,etypeid,ntaxmoney"))
                    Form.grid.SetRowCheckBoxVisible(i, rowReadonly, false);
                //套餐表-表体-总额不可编辑
                if (bill305 == "313up" || bill305 == "313down" || bill305 == "12up" || bill305 == "12down" || bill305 == "46up" || bill305 == "46down")
                {
                    // For the listed combo tags, ntaxmoney loses its checkbox too, even though the
                    // general list allows it.
                    if ((ds[i] as IHashObject)["field"].ToString() == "ntaxmoney")
                        Form.grid.SetRowCheckBoxVisible(i, rowReadonly, false);
                }
            }
            //移动调拨单
            if (bill305 == "187" || bill305 == "188")
            {
                // For tags 187 and 188 this pass replaces the general rule: the listed fields lose
                // the checkbox and every other field gets it back.
                Column rowReadonly1 = Form.grid.Columns["readonly"];
                for (int i = 0; i < ds.Count; i++)
                {
                    if (AppUtils.CheckExists((ds[i] as IHashObject)["field"].ToString(), "virtualstockqty,accountqty,base,conversionrelationship,nunit,stockmunitcode,stockunitqty,unit,customassistantunit,costprice,costtotal,munit"))
                        Form.grid.SetRowCheckBoxVisible(i, rowReadonly1, false);
                    else
                        Form.grid.SetRowCheckBoxVisible(i, rowReadonly1, true);
                }
            }
            //退货
            if (bill305 == "215")
            {
                // For tag 215 the rule is reversed: only the listed fields keep a checkbox,
                // overriding the general pass.
                Column rowReadonly2 = Form.grid.Columns["readonly"];
                for (int i = 0; i < ds.Count; i++)
                {
                    if (AppUtils.CheckExists((ds[i] as IHashObject)["field"].ToString(), "curmsaleprice,mqty,qty,nsaleprice,unitrate,nqty,nsaletotal,discount,discountprice,curmdiscountprice,ntotal"))
                    {
                        Form.grid.SetRowCheckBoxVisible(i, rowReadonly2, true);
                    }
                    else
                    {
                        Form.grid.SetRowCheckBoxVisible(i, rowReadonly2, false);
                    }
                }
            }
            //盘点损溢单
            if (bill305 == "14")
            {
                // For tag 14, only the price and total rows keep a checkbox and all others lose
                // it.
                Column rowReadonly3 = Form.grid.Columns["readonly"];
                for (int i = 0; i < ds.Count; i++)
                {
                    if (AppUtils.CheckExists((ds[i] as IHashObject)["field"].ToString(), "price,total"))
                        Form.grid.SetRowCheckBoxVisible(i, rowReadonly3, true);
                    else
                        Form.grid.SetRowCheckBoxVisible(i, rowReadonly3, false);
                }
            }
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            Size desktopsize = Galbenia.Windows.Controls.BrowserUtils.GetScreenAvailSize();
            //主表单
            Form.billHeadGrid.Height = Form.billPageControl.Height - 100;
            // The header, detail and report grids are all sized 100 units shorter than
            // billPageControl; for example, a 600-high control gives 500-high grids.
            Form.grid.Height = Form.billPageControl.Height - 100;
            Form.reportGrid.Height = Form.billPageControl.Height - 100;
        }

      
        internal void doHeadChange(object sender, ColumnChangeEventArgs e)
        {
            // A null row is replaced by an empty HashObject, so the isshow reads below have an
            // object to work on.
            IHashObject row = (IHashObject)e.RowData;
            if (row == null)
            {
                row = new HashObject();
            }
            IHashObject change = row;

            // Shown ids move into showId1 and hidden ids into showId2, and each is taken out of
            // the other list. Remove drops only the first match and Add appends without checking,
            // so repeated toggles can list an id more than once. Save sends both lists as
            // billhead_id1 and billhead_id2.
            if (change.GetValue<bool>("isshow") == true)
            {
                showId2.Remove(change["id"].ToString());                
                showId1.Add(change["id"].ToString());                
            }
            if (change.GetValue<bool>("isshow") == false)
            {
                showId1.Remove(change["id"].ToString());
                showId2.Add(change["id"].ToString());                
            }
        }

        //设置极简模式
        internal void saveSimple(object sender, EventArgs e)
        {
            // Nothing is applied while the report tab is active.
            if (selectflag == 2)
            {
                return;
            }
             // Work happens only after confirmation. The form closes first, then the service call
             // runs, and a fresh instance of this page opens as an MDI child for the same
             // operator.
             MessageBoxConfirm.ConfirmOk("极简模式将应用到当前操作员，设置成 [极简模式] 将影响系统的单据配置和该操作员的列配置信息，是否继续？", () => 
             {
                 this.Form.Close();
                 // The stage mirrors selectflag: 0 for the bill tab and 1 for the detail tab.
                 int stage = 0;
                 if (selectflag == 0)
                 {
                     stage = 0;
                 }
                 else if (selectflag == 1)
                 {
                     stage = 1;
                 }
                 // The operator comes from the page parameters rather than the selector, so it is
                 // the one this page was opened with.
                 string etypeid = PageParams.GetValue<string>("etypeID", "");
                 int result = Service.saveSimple(etypeid, stage);
                 var action = ObjFty.New<OperatorBillControlRightNewAction>();
                 action.PageParams["etypeID"] = PageParams.GetValue<string>("etypeID", "");
                 action.ExecuteMDI();
             });
        }

        //复制单据、表头、列配置
        public void limitCopy(object sender, EventArgs e)
        {
            string eType = Form.etype.Value.ToString();
            bool qpVer = (AppUtilsClient.produceName == "QP" && AppUtilsClient.QPVer != "2");

            if (eType == null)
                return;
            // An operator id five characters long, or an empty selection while the logged-in id is
            // five characters long, is rejected with the super-operator error.
            if ((eType == "" && UserInfo.UserID.Length == 5) || eType.Length == 5)
            {
                UIUtils.CheckError(true, "超级操作员不能复制");
            }
            else
            {
                string etypename = Form.etype.Text.ToString();
                // The copy dialog gets the operator's id, the user code fetched from the service,
                // the display name and flag 1.
                string usercode1 = this.Service.GetOperatorUserCode1(eType);
                var param = new HashObject();
                param.Add("etypeid", eType);
                param.Add("usercode", usercode1);
                param.Add("fullname", etypename);
                param.Add("flag", 1);
                PageAction subaction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CopyRightBaseAction), new object[0]);
                subaction.PageParams = param;
                subaction.ExecuteModal();
                subaction.Form.Ok += (sender1, e1) =>
                {
                    this.Form.Refresh();
                };

            }
         
        }



        //全部选择
        internal void selectAll(object sender, EventArgs e)
        {
            // 选项卡：单据
            if (selectflag == 0)
            {
                // Every header row is marked shown and redrawn. The list is rebound,
                // Saveallbillhead is called with no operator argument, and the form reloads.
                selectallbillhead = 1;
                IList billheaddata = Form.billHeadGrid.DataSource;
                if (billheaddata != null && billheaddata.Count > 0)
                {
                    for (int i = 0; i < billheaddata.Count; i++)
                    {
                        IHashObject obj = billheaddata[i] as IHashObject;
                        obj["isshow"] = true;
                        Form.billHeadGrid.ModifyRowData(i, obj, true);
                    }
                }
                Form.billHeadGrid.DataSource = billheaddata;
                Service.Saveallbillhead();
                Form.Refresh();
            }
            // 选项卡：单据详细
            if (selectflag == 1)
            {
                // Every detail row gets checked set, and readonly too where the row has that
                // entry. Saveallbilldetail receives the operator in the selector before the form
                // reloads.
                selectallbilldetail = 1;
                IList gridd = Form.grid.DataSource;
                if (gridd != null && gridd.Count > 0)
                {
                    for (int i = 0; i < gridd.Count; i++)
                    {
                        IHashObject obj = gridd[i] as IHashObject;
                        obj["checked"] = true;
                        if (obj.ContainsKey("readonly") == true)
                        {
                            obj["readonly"] = true;
                        }
                        Form.grid.ModifyRowData(i, obj, true);
                    }
                }
                Form.grid.DataSource = gridd;
                Service.Saveallbilldetail(Form.etype.Value.ToString());
                Form.Refresh();
            }
            // 选项卡：报表
            if (selectflag == 2)
            {
                // Every report row gets checked set. Saveallreport receives the selected operator,
                // then the form reloads.
                selectallreport = 1;
                IList gridr = Form.reportGrid.DataSource;
                if (gridr != null && gridr.Count > 0)
                {
                    for (int i = 0; i < gridr.Count; i++)
                    {
                        IHashObject obj = gridr[i] as IHashObject;
                        obj["checked"] = true;
                        Form.reportGrid.ModifyRowData(i, obj, true);
                    }
                }
                Form.reportGrid.DataSource = gridr;
                Service.Saveallreport(Form.etype.Value.ToString());
                Form.Refresh();
            }
        }


        //页面跳转
        internal void doPageControlSelected(object sender, EventArgs e)
        {
            // Only PageControl senders are handled.
            PageControl pageControl = sender as PageControl;
            if (pageControl == null)
                return;

            //如果当前操作员未选择且跳转到单据详细选项卡，将自动切换回单据选项卡
            if (Form.etype.Value == "" && pageControl.SelectedTabIndex == 1 )
            {
                // Without a selected operator, the detail tab cannot stay open, so the control
                // goes back to the bill tab.
                pageControl.SelectedTabIndex = 0;
            }
        }

        //询问是否需要保存操作员权限信息
       public void doselectchange(object sender, EventArgs e)
        {
            // Both answers end by reloading this page for the selected operator; answering yes
            // saves first and reloads only after the save succeeds.
            Galbenia.Windows.Common.MessageBox.Confirm("是否保存当前操作员的单据报表列字段权限？", (result) =>
            {
                if (result)
                {
                    IHashObject billinfo = (HashObject)Form.billInfo.Value;
                    // With no operator selected, the logged-in user is filled in first, so the
                    // saved data and the reload both use that user.
                    if (Form.etype.Value.ToString() == "")
                    {
                        Form.etypeID.Value = UserInfo.UserID;
                        Form.etype.Value = UserInfo.UserID;
                        Form.etype.Text = UserInfo.UserName;
                    }
                    ((IHashObject)ServerContext["reportInfo"]).CopyTo(billinfo);
                    // Unlike save, the operator stored with the settings is taken from the page
                    // parameters rather than the selector.
                    billinfo["etypeID"] = PageParams["etypeID"];
                    IHashObject data = Form.SaveData(false, true);
                    data["billhead_id1"] = String.Join(",", showId1);
                    data["billhead_id2"] = String.Join(",", showId2);
                    Service.Save(billinfo, data, () =>
                    {
                        IHashObject pageparam = new HashObject();
                        // The reload keeps the current page parameters and replaces only etypeID.
                        PageParams.CopyTo(pageparam);
                        pageparam["etypeID"] = Form.etype.Value;
                        Form.Refresh(Form.Url, pageparam);
                    });
                }
                else
                {
                    // Without saving, the same default operator is applied before the page reloads
                    // for it.
                    if (Form.etype.Value.ToString() == "")
                    {
                        Form.etypeID.Value = UserInfo.UserID;
                        Form.etype.Value = UserInfo.UserID;
                        Form.etype.Text = UserInfo.UserName;
                    }
                    IHashObject pageparam = new HashObject();
                    PageParams.CopyTo( pageparam);
                    pageparam["etypeID"] = Form.etype.Value;
                    Form.Refresh(Form.Url, pageparam);
                }
            });
        }
    }
}
