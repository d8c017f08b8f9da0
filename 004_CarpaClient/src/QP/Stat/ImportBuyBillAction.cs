/*
 * Selection dialog for importing bills: grid1 lists bill headers filtered by date, type and party
 * fields, and grid2 shows detail lines of the headers picked in grid1. Picked headers are tracked
 * as a comma-separated billnumberid string in strBillIds, sent to the detail query as nbillids.
 * Row checkbox changes and select-all both rebuild this string and reload the details, which are
 * then all selected. doConfirm validates the picked details and puts them, the picked headers and
 * the bill type into form fields before closing with OK. A GoodsBillUI and SerialPanelRunner pair,
 * created in Initialize, back the serial number panel for the selected detail row.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using CarpaServer.QP.Stat.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.QP.Stat
{
    public class ImportBuyBillAction:PageAction<ImportBuyBillForm, ImportBuyBillServiceProxy>
    {
        /// <summary>
        /// Comma-separated billnumberid values of picked grid1 rows; empty means none picked. After
        /// removals it can hold empty segments, such as ",3,,8".
        /// </summary>
        private string strBillIds = "";

        public ImportBuyBillAction(ImportBuyBillForm form)
            : base(form)
		{

		}

        public ImportBuyBillAction()
            : base()
        {

        }

        protected override ImportBuyBillForm CreateForm()
        {
            return GamlReader.LoadForm<ImportBuyBillForm>("QP/Stat/ImportBuyBill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // The stypeid column only shows when SysData.IfSType is set.
            this.Form.grid1.Columns["stypeid"].IsVisible = SysData.IfSType;
            // Creating the runner also forces Pack to build the GoodsBillUI, so both exist before
            // any serial loading.
            RunnerFactory();
            ((MultiSelectColumn)this.Form.grid1.FindColumn("selected")).AfterToggleSelectAll += column_AfterToggleSelectAll;
            ((MultiSelectColumn)this.Form.grid1.FindColumn("selected")).BeforeToggleSelectAll += column_BeforeToggleSelectAll;
            // Preselects the value 412 in the BillType control.
            this.Form.BillType.Value = 412;
            this.Form.grid1.AllowExport = true;
            this.Form.grid2.AllowExport = true;   
        }

        /// <summary>
        /// Built on first access from the current form and reused afterwards.
        /// </summary>
        protected internal CarpaClient.Vch.GoodsBillUI Pack
        {
            get
            {
                if (this.pack == null)
                {
                    this.pack = new CarpaClient.Vch.GoodsBillUI(Form);
                }
                return this.pack;
            }
        }

        private void RunnerFactory()
        {
            this.SerialPanelRunner = new CarpaClient.Vch.SerialPanelRunner(Pack);
        }

        private CarpaClient.Vch.GoodsBillUI pack;
        private CarpaClient.Vch.SerialPanelRunner SerialPanelRunner;

        /// <summary>
        /// Rebuilds strBillIds from every selected grid1 row (ids 7 and 9 give "7,9"), reloads
        /// details once, then re-attaches the per-row handler removed before the toggle.
        /// </summary>
        public void column_AfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e)
        {
            StringBuilder str = new StringBuilder();
            System.Collections.IList row = this.Form.grid1.SelectedItems;
            foreach (IHashObject hoj in row)
            {
                if (str.ToString() == "")
                {
                    str.Append(hoj.GetValue<string>("billnumberid"));
                }
                else
                {
                    str.Append("," + hoj.GetValue<string>("billnumberid"));
                }
            }
            strBillIds = str.ToString();

            doRefreshMx();
            (sender as MultiSelectColumn).Change += new System.EventHandler<ColumnChangeEventArgs>(this.doCheckBoxIndex);
        }
        /// <summary>
        /// Detaching doCheckBoxIndex during select-all stops it from running once per row, each
        /// time with its own detail reload.
        /// </summary>
        public void column_BeforeToggleSelectAll(object sender, MultiSelectColumnBeforeToggleSelectAllEventArgs e)
        {
            (sender as MultiSelectColumn).Change -= new System.EventHandler<ColumnChangeEventArgs>(this.doCheckBoxIndex);

        }
        internal void doAfterDataBind(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Needs a selected grid1 row and the view permission for its type and status before the
        /// source bill is opened.
        /// </summary>
        internal void CheckOrigBill(object sender, System.EventArgs e)
        {

            UIUtils.CheckError((this.Form.grid1 == null || this.Form.grid1.SelectedRowData == null), "请选择单据数据");
            IHashObject hoj = this.Form.grid1.SelectedRowData;
            string billtype = hoj.GetValue<string>("billtype");
            string billstatus = hoj.GetValue<string>("billstatus");

            CheckQueryLimit(billtype, billstatus);

            ShowBillTraveler up = new ShowBillTraveler(EShowBillModel.SourceBill);
            up.ShowBill(this.Form.grid1, 0);
        }


    

        /// <summary>
        /// 检查调阅权限
        /// </summary>
        /// <param name="billtype"></param>
        /// <param name="billstatus"></param>
        private static void CheckQueryLimit(string billtype, string billstatus)
        {
            // Posted bills (status 已过账) are checked against one permission and others against a
            // second; types 126, 17, 21 and 16 use one permission whatever the status. Bill types
            // with no case pass without any check.
            switch (billtype)
            {
                case "400":
                    if (billstatus == "已过账") UIUtils.CheckError(!Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_SEARCH, "没有暂估入库单的调阅权限");
                    else UIUtils.CheckError(!Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_QUERY, "没有暂估入库单查看权限");
                    break;
                case "403":
                    if (billstatus == "已过账") UIUtils.CheckError(!Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_SEARCH, "没有发出商品退货单的调阅权限");
                    else UIUtils.CheckError(!Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_QUERY, "没有发出商品退货单查看权限");
                    break;
                case "34":
                    if (billstatus == "已过账") UIUtils.CheckError(!Limit.LIMIT_LOAD_AUDITBILL_BUY_VCHTYPE, "没有采购入库单的调阅权限");
                    else UIUtils.CheckError(!Limit.LIMIT_BUY_VCHTYPE_QUERY, "没有采购入库单查看权限");
                    break;
                case "144":
                    if (billstatus == "已过账") UIUtils.CheckError(!Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_SEND_VCHTYPE, "没有受托代销收货单的调阅权限");
                    else UIUtils.CheckError(!Limit.LIMIT_COMMISSION_BUY_SEND_QUERY, "没有受托代销收货单查看权限");
                    break;
                case "215":
                    if (billstatus == "已过账") UIUtils.CheckError(!Limit.LIMIT_RETAILSALEBACK_SEARCH, "没有零售退货单的调阅权限");
                    else UIUtils.CheckError(!Limit.LIMIT_RETAILSALEBACK_QUERY, "没有零售退货单查看权限");
                    break;
                case "45":
                    if (billstatus == "已过账") UIUtils.CheckError(!Limit.LIMIT_LOAD_AUDITBILL_SALEBACK_VCHTYPE, "没有销售退货单的调阅权限");
                    else UIUtils.CheckError(!Limit.LIMIT_SALE_BACK_QUERY, "没有销售退货单查看权限");
                    break;
                case "160":
                    if (billstatus == "已过账") UIUtils.CheckError(!Limit.LIMIT_SALE_GOODSEXCHANGE_VIEW, "没有销售换货单的调阅权限");
                    else UIUtils.CheckError(!Limit.LIMIT_SALE_GOODSEXCHANGE_QUERY, "没有销售换货单查看权限");
                    break;
                case "142":
                    if (billstatus == "已过账") UIUtils.CheckError(!Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_BACK_VCHTYPE, "没有委托代销退货的调阅权限");
                    else UIUtils.CheckError(!Limit.LIMIT_COMMISSION_SALE_BACK_QUERY, "没有委托代销退货查看权限");
                    break;
                case "161":
                    if (billstatus == "已过账") UIUtils.CheckError(!Limit.LIMIT_BUY_GOODSEXCHANGE_VIEW, "没有采购换货的调阅权限");
                    else UIUtils.CheckError(!Limit.LIMIT_BUYGOODS_EXCHANGE_QUERY, "没有采购换货查看权限");
                    break;
                case "126":
                    UIUtils.CheckError(!Limit.LIMIT_GIVEME_QUERY, "没有获赠单查看权限");
                    break;
                case "17":
                    UIUtils.CheckError(!Limit.LIMIT_ALLOTBILL_QUERY, "没有同价调拨查看权限");
                    break;
                case "21":
                    UIUtils.CheckError(!Limit.LIMIT_PRICE_ALLOT_QUERY, "没有变价调拨查看权限");
                    break;
                case "188":
                    if (billstatus == "已过账") UIUtils.CheckError(!Limit.STYPE_ALLOTIN_VCHTYPE_LOAD, "没有分支机构调拨入库单的调阅权限");
                    else UIUtils.CheckError(!Limit.LIMIT_STYPE_ALLOTIN_QUERY, "没有分支机构调拨入库单查看权限");
                    break;
                case "201":
                    if (billstatus == "已过账") UIUtils.CheckError(!Limit.LIMIT_OTHERINBILLL_VCHTYPE_LOAD, "没有其他入库单的调阅权限");
                    else UIUtils.CheckError(!Limit.LIMIT_OTHERINBILLL_QUERY, "没有其他入库单查看权限");
                    break;
                case "16":
                    UIUtils.CheckError(!Limit.LIMIT_PRODUCT_QUERY, "没有委托代销退货查看权限");
                    break;
            }
        }

        internal void doChangeBilltype(object sender, System.EventArgs e)
        {

        }
        internal void doBtypeChange(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// A bill type must be chosen. The old header selection is cleared because it belongs to
        /// the previous list; headers and then details are reloaded, so details start with an empty
        /// nbillids.
        /// </summary>
        internal void doTypeChange(object sender, System.EventArgs e)
        {
            UIUtils.CheckError(Convert.ToString(this.Form.billtype.Value) == "", "请选择单据类型！");
            this.Form.SaveData();
            
            strBillIds = "";
            doRefreshIndex();
            doRefreshMx();
        }

        public void doRefreshMx()
        {
            // The pager's query parameters are cloned so the added keys do not change its stored
            // parameters.
            IHashObject parameters = this.Form.grid2.Pager.QueryParams.Clone();
            parameters["billtype"] = this.Form.billtype.Value;
            parameters["citestate"] = this.Form.citestate.Value;
            parameters["nbillids"] = strBillIds;
            // After the load completes, every detail line is selected by default.
            this.Form.grid2.Pager.Refresh(parameters, () =>
            {
                this.Form.grid2.SelectAll();
            });
            // Runs right after Refresh is issued, not inside its completion callback.
            doLoadSerial(this.Form.grid2, null);
        }

        public void doRefreshIndex()
        {
            // Each filter control's value is copied into the header query under the key the grid
            // query uses.
            IHashObject parameters = this.Form.grid1.Pager.QueryParams.Clone();
            parameters["startdate"] = this.Form.startdate.Value;
            parameters["enddate"] = this.Form.enddate.Value;
            parameters["billtype"] = this.Form.billtype.Value;
            parameters["citestate"] = this.Form.citestate.Value;
            parameters["stypeid"] = this.Form.stypeFullName.Value;
            parameters["etypeid"] = this.Form.Employee.Value;
            parameters["dealbtypeid"] = this.Form.BSelector.Value;
            parameters["btypeid"] = this.Form.Denominated.Value;
            parameters["ktypeid"] = this.Form.ktypeFullName.Value;
            this.Form.grid1.Pager.Refresh(parameters, () =>
            {

            });
        }
        internal void doBindHistoryData(object sender, System.EventArgs e)
        {

        }

        internal void doCheckBoxIndex(object sender, ColumnChangeEventArgs e)
        {
            // While details are loading, the checkbox is reverted and nothing changes, so a second
            // reload is not started during the first.
            if (this.Form.grid2.Pager.IsLoading)
            {
                e.Value = e.OldValue;
                return;
            }
            System.Collections.IList row = this.Form.grid1.SelectedItems;
            int i;
            string strBillIds1 = "";
            IHashObject rowdata = (IHashObject)e.RowData;
            if (rowdata == null) return;

            // Ticking appends the row's id; unticking rebuilds the list without it.
            if (rowdata.GetValue<bool>("selected"))
            {
                if (strBillIds != "")
                    strBillIds = strBillIds + "," + rowdata["billnumberid"].ToString();
                else
                    strBillIds = rowdata["billnumberid"].ToString();
            }
            else
            {
                // Each non-empty id is re-added with a leading comma; the removed one leaves only
                // the comma. For example, "3,5,8" minus 5 gives ",3,,8".
                string[] s1 = strBillIds.Split(',');
                for (i = 0; i < s1.Length; i++)
                {
                    if (s1[i] != "")
                    {
                        if (s1[i] == rowdata["billnumberid"].ToString())
                            strBillIds1 = strBillIds1 + ",";
                        else
                            strBillIds1 = strBillIds1 + "," + s1[i];
                    }
                }
                strBillIds = strBillIds1;
            }

            // After any removal the string still holds commas, so details reload unless nothing
            // was tracked before.
            if (!string.IsNullOrEmpty(strBillIds))
            {
                doRefreshMx();
            }
        }
        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
        }

        public void doLoaded(object sender, System.EventArgs e)
        {
            // stypeFullName and ktypeFullName are prefilled from PageParams only when their ids
            // are present and non-empty.
            if (PageParams.ContainsKey("stypeid") && PageParams.GetValue<string>("stypeid", "") != "")
            {
                this.Form.stypeFullName.Value = PageParams.GetValue<string>("stypeid", "");
                this.Form.stypeFullName.Text = PageParams.GetValue<string>("sfullname", "");
            }
            if (PageParams.ContainsKey("ktypeid") && PageParams.GetValue<string>("ktypeid", "") != "")
            {
                this.Form.ktypeFullName.Value = PageParams.GetValue<string>("ktypeid", "");
                this.Form.ktypeFullName.Text = PageParams.GetValue<string>("kfullname", "");
            }
        }

        internal void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject hoj = this.Form.PageParams.Clone();
            
            System.Collections.IList selectedRows = this.Form.grid2.SelectedItems;
            // At least one detail line must be selected.
            UIUtils.CheckError((selectedRows.Count <= 0), "请选择明细！");

            // billcount from PageParams plus the new selection may not exceed 500; a missing
            // billcount converts to 0. For example, 480 plus 30 selected is 510 and is rejected.
            UIUtils.CheckError(selectedRows.Count + Convert.ToDecimal(hoj["billcount"]) > 500, "选中后单据超过了500行，请确认！");

            // The first and last characters of each non-empty serial are removed on the row object
            // itself; such a value needs at least two characters.
            foreach (HashObject hoj2 in selectedRows)
            {
                if (!string.IsNullOrEmpty(hoj2.GetValue<string>("serial", "")))
                    hoj2["serial"] = hoj2["serial"].ToString().Substring(1, hoj2["serial"].ToString().Length - 2);
            }
              
            // Selected details, selected headers and the bill type are passed through these form
            // fields before DoOk closes the dialog.
            this.Form.SelectedItems.Value = selectedRows;
            this.Form.SelectedItems1.Value = this.Form.grid1.SelectedItems;
            this.Form.Pc.Value = this.Form.billtype.Value;
            

            this.Form.DoOk();
        }

        /// <summary>
        /// Shows a check mark for any row whose serial field is non-empty.
        /// </summary>
        internal void doGetSNDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            IHashObject hoj = (IHashObject)e.RowData;
            if (hoj != null && (hoj.ContainsKey("serial") && !string.IsNullOrEmpty(Convert.ToString(hoj["serial"]))))
            {
                e.Text = "√";
            }
        }

        /// <summary>
        /// Does nothing unless the ifuseserial setting is on and the serial panel exists. sender
        /// must be a DataGrid, and doRefreshMx passes grid2.
        /// </summary>
        public void doLoadSerial(object sender, System.EventArgs e)
        {
            if (!this.Pack.UserConfigHash.GetValue<bool>("ifuseserial")) return;

            var bt = (DataGrid)sender;
            bool ifReadOnly = bt.IsReadOnly;
            if (this.Pack.SerialPanel == null)
                return;

            //确定Runner的只读性质
            this.Pack.SerialPanelRun.IsReadOnly = bt.IsReadOnly;
            var form = (CarpaClient.Vch.SerialPanelForm)this.Pack.SerialPanelRun.ChildForm;
            ((CarpaClient.Vch.SerialPanelAction)form.Action).SerialPanelRunner = SerialPanelRunner;
            ((CarpaClient.Vch.SerialPanelAction)form.Action).DealedGrid = bt;
            // Bulk input, delete-all and the delete column are hidden. The delete column's design
            // visibility and modify-only mode follow the grid's read-only state.
            form.MultInputSerial.IsVisible = false;
            form.DeletAllSerial.IsVisible = false;
            form.SerialGrid.FindColumn("delete").IsVisible = false;
            form.SerialGrid.FindColumn("delete").DesignVisible = !ifReadOnly;
            form.SerialGrid.IsModifyOnly = ifReadOnly;

            // Loads the serial data for the grid's currently selected row into the panel.
            IHashObject current = bt.SelectedRowData;
            SerialPanelRunner.SerialPanelLoadData(current);
        }
    }
}
