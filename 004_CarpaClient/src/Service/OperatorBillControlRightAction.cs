/*
 * Edits per-operator field rights for bills and reports. Two drop-downs pick a category, and
 * selectCategory calls GetIniData to fill the bill grid from Form.billInfo or the report grid from
 * ServerContext["reportInfo"]. It then selects the matching tab and clicks that tab's default
 * button, found in RegDefaultButtonClick, through changeBill or changeReport. Fields keep the last
 * highlighted bill and report buttons so their colour can be reset, and bill305 remembers the
 * shown bill key, which DoDataGridAfterDataBind uses to hide row checkboxes. save merges the
 * report data into the bill data and sends it with the chosen operator.
 */
using System;
using System.Windows;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Service
{
    public class OperatorBillControlRightAction : PageAction<OperatorBillControlRightForm, OperatorBillControlRightServiceProxy>
    {
        /// <summary>
        /// The highlighted button on the bill side; changeBill does nothing while it is null, so
        /// GetIniData must set it first.
        /// </summary>
        private Button _lastBillButton = null;//记录上一次按下的button
        private Button _lastReportButton = null;//记录上一次按下的button

        /// <summary>
        /// Tab positions chosen by GetIniData for the current bill and report categories; both stay
        /// -1 until a category is first chosen.
        /// </summary>
        private int tabIndex = -1;
        private int reportIndex = -1;

        //注册单据和报表默认按钮事件
        private Dictionary<string, string> RegDefaultButtonClick()
        {
            // Maps a tab name to the name of its default button and is rebuilt on every call. A
            // selected tab with no entry here makes selectCategory stop before clicking any
            // button.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            #region 块1:单据按钮样式初始化
            dic.Add("bill_Sale", "selloutBillBtn");
            dic.Add("bill_Buy", "buyOrderBillBtn");
            dic.Add("bill_Stock", "allotBillBtn");
            // The Wx tab defaults to receiveBillBtn when ServerContext["showV3"] converts to true,
            // otherwise to wx177.
            dic.Add("bill_Wx", Convert.ToBoolean(ServerContext["showV3"]) ? "receiveBillBtn" : "wx177");
            dic.Add("bill_ArAp", "gatherAddBillBtn");
            dic.Add("bill_Account", "expenseBillBtn");

            #endregion
            #region 块2:报表按钮样式初始化
            dic.Add("report_Sale", "saleOrderReportBtn");
            dic.Add("report_Buy", "buyOrderReportBtn");
            dic.Add("report_Stock", "stockStatusReportBtn");
            dic.Add("report_BillIndex", "draftListReportBtn");
            #endregion
            #region 块3:单据表头配置按钮样式初始化
            dic.Add("billHead_Sale", "saleOrderHeadBtn");
            dic.Add("billHead_Buy", "buyOrderHeadBtn");
            dic.Add("billHead_Stock", "productBillHeadBtn");
            dic.Add("billHead_Repair", "recBillHeadBtn");
            dic.Add("billHead_BeginPeriod", "beginPeriodUnSaleOutStockBillHeadBtn");
            #endregion
            dic.Add("report_VoucherBill", "VoucherBillBtn");
            dic.Add("bill_Member", "integral");
            return dic;
        }
        public override void Initialize()
        {
            base.Initialize();
        }
        //新增vip类
        private void GetIniData(int type)
        {
                // Both highlights are reset first: white on V1 versions, black otherwise, matching
                // the colours changeBill and changeReport use when they unhighlight.
                if (_lastBillButton != null)
                    _lastBillButton.TextColor = AppUtilsClient.IsV1Version() ? "#FFFFFF" : "black";
                if (_lastReportButton != null)
                    _lastReportButton.TextColor = AppUtilsClient.IsV1Version() ? "#FFFFFF" : "black";
                if (type == 0)
                {
                    // An empty category list returns here after the highlights are reset, leaving
                    // the grid and tabIndex unchanged.
                    if (Form.ddl.ListItems == "") return;
                    object[] o = null;
                    HashObject ho = Form.billInfo.Value as HashObject;
                    // Each category label picks one key in billInfo, a default button and a tab
                    // position; for example "采购类" gives key "301", buyOrderBillBtn and tabIndex 1.
                    // Text matching no branch leaves o null, which clears the grid while tabIndex
                    // keeps its old value.
                    if (Form.ddl.Text == "销售类")
                    {
                        o = ho["305"] as object[];
                        _lastBillButton = Form.selloutBillBtn;
                        tabIndex = 0;
                    }
                    else if (Form.ddl.Text == "采购类")
                    {
                        o = ho["301"] as object[];
                        _lastBillButton = Form.buyOrderBillBtn;
                        tabIndex = 1;
                    }
                    else if (Form.ddl.Text == "仓储类")
                    {
                        o = ho["17"] as object[];
                        _lastBillButton = Form.allotBillBtn;
                        tabIndex = 2;
                    }
                    else if (Form.ddl.Text == "维修类")
                    {
                        o = ho["165"] as object[];
                        _lastBillButton = Form.receiveBillBtn;
                        tabIndex = 3;
                    }
                    else if (Form.ddl.Text == "往来类")
                    {
                        o = ho["116"] as object[];
                        _lastBillButton = Form.gatherAddBillBtn;
                        tabIndex = 4;
                    }
                    else if (Form.ddl.Text == "成本费用类")
                    {
                        o = ho["36"] as object[];
                        _lastBillButton = Form.expenseBillBtn;
                        tabIndex = 5;
                    }
                    else if (Form.ddl.Text == "会员类")
                    {
                        o = ho["183"] as object[];
                        _lastBillButton = Form.integral;
                        tabIndex = 6;
                    }
                    Form.grid.DataSource = o;
                }
                else
                {
                    if (Form.Reportddl.ListItems == "") return;
                    object[] o = null;
                    // Report rows come from the shared ServerContext entry, not from a form
                    // control.
                    HashObject ho = ServerContext["reportInfo"] as HashObject;
                    if (Form.Reportddl.Text == "销售管理")
                    {
                        o = ho["saleOrder"] as object[];
                        _lastReportButton = Form.saleOrderReportBtn;
                        reportIndex = 0;
                    }
                    else if (Form.Reportddl.Text == "采购管理")
                    {
                        o = ho["buyOrder"] as object[];
                        _lastReportButton = Form.buyOrderReportBtn;
                        reportIndex = 1;
                    }
                    else if (Form.Reportddl.Text == "仓储管理")
                    {
                        o = ho["stockStatus"] as object[];
                        _lastReportButton = Form.stockStatusReportBtn;
                        reportIndex = 2;
                    }
                    else if (Form.Reportddl.Text == "单据中心")
                    {
                        o = ho["draftList"] as object[];
                        _lastReportButton = Form.draftListReportBtn;
                        reportIndex = 3 ;
                    }
                    else if (Form.Reportddl.Text == "总账管理")
                    {
                        o = ho["voucherQuery"] as object[];
                        _lastReportButton = Form.VoucherBillBtn;
                        reportIndex = 4;
                    }
                    Form.reportGrid.DataSource = o;
                }
           
        }
        public void selectCategory(object sender,EventArgs e)
        {
            DropDownEdit ddl = sender as DropDownEdit;
            // The Tag "tab" marks the bill drop-down, and any other Tag is treated as the report
            // one; an empty list hides that side's tab control.
            if (ddl.ListItems == "")
            {
                if (ddl.Tag.ToString() == "tab")
                    Form.tab.IsVisible = false;
                else
                    Form.reportTab.IsVisible = false;
            }
            else
            {
                // GetIniData must run first: it sets the last-button field and the tab index used
                // on the next line, and changeBill and changeReport return early while that field
                // is null.
                GetIniData(ddl.Tag.ToString() == "tab" ? 0 : 1);
                Form.FindControl<PageControl>(ddl.Tag.ToString()).SelectedTabIndex = ddl.Tag.ToString() == "tab" ? tabIndex : reportIndex;
                // The name is read after the tab has been switched, so it is the new tab's name.
                string name = Form.FindControl<PageControl>(ddl.Tag.ToString()).SelectedTab.Name;
                string buttonName = null;
                if (!RegDefaultButtonClick().TryGetValue(name, out buttonName)) return;
                if (ddl.Tag.ToString().Equals("tab"))
                    changeBill(Form.FindControl<Button>(buttonName), null);
                else changeReport(Form.FindControl<Button>(buttonName), null);
            }
        }

        /// <summary>
        /// Key of the bill whose rows changeBill last loaded, for example "305". It stays empty
        /// until the first changeBill and drives the checkbox rules after data binding.
        /// </summary>
        private string bill305 = "";//记录进入页面时，所选单据
        public void changeBill(object sender, EventArgs e)
        {
            HashObject ho = Form.billInfo.Value as HashObject;
            Button button = sender as Button;
            // With no earlier button set, the click is ignored and the grid keeps its rows.
            if (_lastBillButton == null) return;
            _lastBillButton.TextColor = AppUtilsClient.IsV1Version() ? "#FFFFFF" : "black";
            _lastBillButton = button;
            button.TextColor = AppUtilsClient.IsV1Version() ? "Yellow" : "#1889BF";
            // The button's Tag is the key into billInfo. Column visibility is set before the new
            // rows are bound.
            string billName = button.Tag.ToString();
            GetControlsVisible(billName);
            object[] o = ho[billName] as object[];
            bill305 = billName;
            Form.grid.DataSource = o;
        }

        private void GetControlsVisible(string bill)
        {
            // The readonly column is shown only for bill keys accepted by DisplayBill, and
            // DesignVisible follows it. The checked column is hidden only on the bill_Member tab.
            Form.grid.FindColumn("readonly").IsVisible = DisplayBill(bill);
            Form.grid.FindColumn("readonly").DesignVisible = Form.grid.FindColumn("readonly").IsVisible;
            // When no tab is selected the name is empty, so the checked column is shown.
            string name = Form.FindControl<PageControl>(Form.ddl.Tag.ToString()).SelectedTab == null ? "" : Form.FindControl<PageControl>(Form.ddl.Tag.ToString()).SelectedTab.Name;
            if (name.Equals("bill_Member"))
            {
                Form.grid.FindColumn("checked").IsVisible = false;
                Form.grid.FindColumn("checked").DesignVisible = false;
            }
            else
            {
                Form.grid.FindColumn("checked").IsVisible = true;
                Form.grid.FindColumn("checked").DesignVisible = true;
            }
        }
        /// <summary>
        /// true:显示"可修改列";
        /// false:不显示"可修改列"
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        private bool DisplayBill(string bill)
        {
            // Passes the key and the comma-separated list of bill keys to AppUtils.CheckExists.
            return
                AppUtils.CheckExists(bill,
                "301,34,6,177,178,195,196,300,305,11,12,45,46,313,144,145,146,160Out,160In,161Out,161In,140,142,141,184,183,187,188,14,215,400,401,402,403,404,405,12up,12down,46up,46down,313up,313down");
        }

        public void save(object sender, EventArgs e)
        {
            // ho is the object held by billInfo. Report entries are copied into it so that a
            // single object carries both bill and report rights, and the chosen operator is added
            // as etypeID; fcs runs as the callback of Service.Save.
            IHashObject ho =Form.billInfo.Value as HashObject;
            IHashObject _ho = ServerContext["reportInfo"] as IHashObject;
            _ho.CopyTo(ho);
            ho["etypeID"] = Form.etypeID.Value;
            Service.Save(ho, fcs);
        }
        private void fcs(){
            new ShowAlertMessage(0, "0", "保存成功").doShowMessageDelegateOkCancel(0,Form, true, false);
        }

        public void changeReport(object sender, EventArgs e)
        {
            IHashObject ho = ServerContext["reportInfo"] as IHashObject;
            Button button = sender as Button;
            if (_lastReportButton == null) return;
            _lastReportButton.TextColor = AppUtilsClient.IsV1Version() ? "#FFFFFF" : "black";
            _lastReportButton = button;
            button.TextColor = AppUtilsClient.IsV1Version() ? "Yellow" : "#1889BF";
            string reportName = button.Tag.ToString();
            // When the key is missing, list stays null and the report grid is cleared.
            IList list = null;
            if (ho.ContainsKey(reportName))
                list = ho[reportName] as IList;
            Form.reportGrid.DataSource = list;
        }

        public void DoChangeSelected(object sender, EventArgs e)
        {
            // Tab index 0 is served by the bill drop-down, and every other index by the report
            // drop-down.
            selectCategory((sender as PageControl).SelectedTabIndex == 0 ? Form.ddl : Form.Reportddl, e);
        }

        public OperatorBillControlRightAction(OperatorBillControlRightForm form)
            : base(form)
        { }

        public OperatorBillControlRightAction()
        { }

        protected override OperatorBillControlRightForm CreateForm()
        {
            return GamlReader.LoadForm<OperatorBillControlRightForm>("Service/OperatorBillControlRight.gaml");
        }

        /// <summary>
        /// 修改列触发事件
        /// </summary>
        public void DoModifyChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rData = (e as DataGridRowEventArgsBase).RowData as HashObject;
            // Rows without a "name" entry are ignored.
            if (rData == null || !rData.ContainsKey("name")) return;

            // Ticking the modify column also ticks "checked", and ModifyRowData redraws the row;
            // unticking changes nothing else.
            if (Convert.ToBoolean(e.Value) == true)
            {
                (Form.grid.DataSource[(e as DataGridRowEventArgsBase).RowIndex] as IHashObject)["checked"] = true;
                Form.grid.ModifyRowData((e as DataGridRowEventArgsBase).RowIndex, Form.grid.DataSource[(e as DataGridRowEventArgsBase).RowIndex] as IHashObject, true);
            }
        }

        /// <summary>
        /// 显示列触发事件
        /// </summary>
        public void DoDisPlayChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rData = (e as DataGridRowEventArgsBase).RowData as HashObject;
            if (rData == null || !rData.ContainsKey("name")) return;

            // Unticking the display column clears readonly only while that column is visible, but
            // the row is redrawn either way.
            if (Convert.ToBoolean(e.Value) == false)
            {
                if(Form.grid.Columns["readonly"].IsVisible)
                    (Form.grid.DataSource[(e as DataGridRowEventArgsBase).RowIndex] as IHashObject)["readonly"] = false;
                Form.grid.ModifyRowData((e as DataGridRowEventArgsBase).RowIndex, Form.grid.DataSource[(e as DataGridRowEventArgsBase).RowIndex] as IHashObject, true);
            }
        }
        public void DoColumnInitEdit(object sender, ColumnInitEditEventArgs e) { }

        /// <summary>
        /// 设置grid行控制显示
        /// </summary>
        public void DoDataGridAfterDataBind(object sender, EventArgs e)
        {
            // Runs only when the bill drop-down's selected index is 0, 1, 2 or 4; for other
            // indexes, row checkboxes keep the state they had after binding.
            if (new int[] { 0, 1, 2, 4 }.Contains(Form.ddl.SelectedIndex))
            {
                // Rows are read back from the grid; a null result stops all checkbox rules.
                IList I = Form.grid.SaveData();
                if (I == null) return;

                Column cX = Form.grid.Columns["readonly"];
                for (int i = 0; i < I.Count; i++)
                {
                    // The readonly checkbox is hidden on every row whose field is not in this
                    // list; the 187/188 and 14 blocks below override it because they run later.
                    if (!AppUtils.CheckExists((I[i] as IHashObject)["field"].ToString(),
                        "mqty,curmsaleprice,qty,nsaleprice,unitrate,nqty,nsaletotal,discount,curmdiscountprice,tax,curmtaxprice,ntaxtotal,ntotal,etypeid,ntaxmoney"))
                        Form.grid.SetRowCheckBoxVisible(i, cX, false);
                    // For the up/down bill keys, ntaxmoney is hidden as well, although the list
                    // above allows it.
                    if (bill305 == "313up" || bill305 == "313down" || bill305 == "12up" || bill305 == "12down" || bill305 == "46up" || bill305 == "46down")
                    {
                        if ((I[i] as IHashObject)["field"].ToString() == "ntaxmoney")
                            Form.grid.SetRowCheckBoxVisible(i, cX, false);
                    }
                }

                //只有销售单的折扣和折扣单价,合计
                if (bill305 == "305")
                {
                    // Only for bill 305: the checked box is hidden on the discount, discount-price
                    // and total rows.
                    Column cs = Form.grid.Columns["checked"];
                    for (int i = 0; i < I.Count; i++)
                    {
                        if (AppUtils.CheckExists((I[i] as IHashObject)["field"].ToString(),
                            "discount,curmdiscountprice,ntotal"))
                            Form.grid.SetRowCheckBoxVisible(i, cs, false);
                    }
                }
                //设置为0,和1的时候,相关字段不显示
                if (bill305 == "187" || bill305 == "188")
                {
                    // For 187 and 188, readonly visibility is set again on every row: hidden for
                    // the listed fields and shown for all others, replacing the first loop's
                    // result.
                    Column cX2 = Form.grid.Columns["readonly"];
                    for (int i = 0; i < I.Count; i++)
                    {
                        if (AppUtils.CheckExists((I[i] as IHashObject)["field"].ToString(),
                            "virtualstockqty,accountqty,base,conversionrelationship,nunit"))
                            Form.grid.SetRowCheckBoxVisible(i, cX2, false);
                        else
                            Form.grid.SetRowCheckBoxVisible(i, cX2, true);
                    }
                }

                if (bill305 == "14")
                {
                    // For bill 14, only the price and total rows keep a readonly checkbox.
                    Column cX2 = Form.grid.Columns["readonly"];
                    for (int i = 0; i < I.Count; i++)
                    {
                        if (AppUtils.CheckExists((I[i] as IHashObject)["field"].ToString(),
                            "price,total"))
                            Form.grid.SetRowCheckBoxVisible(i, cX2, true);
                        else
                            Form.grid.SetRowCheckBoxVisible(i, cX2, false);
                    }
                }
            }
        }
    }
}
