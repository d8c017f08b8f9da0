/*
 * Lets the user pick source bills and their detail lines to import. grid1 lists bills filtered by
 * date, employee, citestate, branch and warehouse. The billnumberid values of the ticked bills are
 * kept in strBillIds, and doRefreshMx sends them as nbillids to load those bills' lines into
 * grid2, selecting every line. Single ticks go through doCheckBoxIndex; select-all goes through
 * the toggle handlers, which detach and reattach it. doConfirm checks the chosen lines, trims
 * their serial values and returns both selections through the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaServer.QP.Stat.Proxy;

namespace CarpaClient.QP.Stat
{
    public class ImportPickBillAction : PageAction<ImportPickBillForm, ImportPickBillServiceProxy>
    {
        public ImportPickBillAction(ImportPickBillForm form) : base(form)
        {
        }

        public ImportPickBillAction()
        {
        }

        protected override ImportPickBillForm CreateForm()
        {
            return GamlReader.LoadForm<ImportPickBillForm>("QP/Stat/ImportPickBill.gaml");
        }

        /// <summary>
        /// Comma-separated billnumberid values of the bills ticked in grid1, sent to the server as
        /// nbillids; it can hold empty entries after a bill is unticked.
        /// </summary>
        string strBillIds = "";
        /// <summary>
        /// Always reached through Pack, which creates it on first use.
        /// </summary>
        GoodsBillUI pack;
        /// <summary>
        /// Built in Initialize from Pack and handed to the serial panel's action in doLoadSerial.
        /// </summary>
        SerialPanelRunner SerialPanelRunner;

        public override void Initialize()
        {
            base.Initialize();

            // The stypeid column of grid1 is visible only when SysData.IfSType is true.
            Form.grid1.Columns["stypeid"].IsVisible = SysData.IfSType;

            // Building the runner here also forces Pack to be created during Initialize.
            this.RunnerFactory();
            // Precondition: grid1's selected column is a MultiSelectColumn, since the result of
            // the as-cast is used without a null check.
            MultiSelectColumn selColumn1 = Form.grid1.FindColumn("selected") as MultiSelectColumn;
            selColumn1.AfterToggleSelectAll += new EventHandler<MultiSelectColumnAfterToggleSelectAllEventArgs>(column_AfterToggleSelectAll);
            selColumn1.BeforeToggleSelectAll += new EventHandler<MultiSelectColumnBeforeToggleSelectAllEventArgs>(column_BeforeToggleSelectAll);
        }

        /// <summary>
        /// 别人调用本单签注GoodsBillUI，来引入货号
        /// </summary>
        protected internal GoodsBillUI Pack
        {
            get
            {
                // The first access builds a GoodsBillUI over this form, and every later access
                // reuses it.
                if (pack == null)
                {
                    pack = new GoodsBillUI(Form);
                }
                return pack;
            }
        }

        /// <summary>
        /// 创建运行器
        /// </summary>
        private void RunnerFactory()
        {
            SerialPanelRunner = new SerialPanelRunner(Pack);
        }
        public void column_AfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e)
        {
            // Rebuilds strBillIds from scratch out of every row now selected in grid1; for
            // example, select-all over bills 11 and 12 gives "11,12", and clearing all gives an
            // empty string.
            StringBuilder sb = new StringBuilder();
            IList list = Form.grid1.SelectedItems;
            foreach (IHashObject item in list)
            {
                if (sb.ToString() == "")
                {
                    sb.Append(item.GetValue<string>("billnumberid"));
                }
                else
                {
                    sb.Append("," + item.GetValue<string>("billnumberid"));
                }
            }
            strBillIds = sb.ToString();
            // The detail grid is reloaded even when the list came out empty, unlike
            // doCheckBoxIndex.
            doRefreshMx();
            (sender as MultiSelectColumn).Change += new EventHandler<ColumnChangeEventArgs>(doCheckBoxIndex);
        }
        /// <summary>
        /// Paired with column_AfterToggleSelectAll: doCheckBoxIndex is taken off the column's
        /// Change event before a select-all toggle and put back afterwards, so it does not run for
        /// each row the toggle flips, and strBillIds is rebuilt in a single pass instead.
        /// </summary>
        public void column_BeforeToggleSelectAll(object sender, MultiSelectColumnBeforeToggleSelectAllEventArgs e)
        {
            (sender as MultiSelectColumn).Change -= new EventHandler<ColumnChangeEventArgs>(doCheckBoxIndex);
        }
        internal void doAfterDataBind(object sender, EventArgs e)
        {
        }

        internal void CheckOrigBill(object sender, EventArgs e)
        {
            // A bill row must be selected in grid1, because its billtype and billstatus are read
            // next.
            UIUtils.CheckError(Form.grid1 == null || Form.grid1.SelectedRowData == null, "请选择单据数据");

            IHashObject rowData = Form.grid1.SelectedRowData;
            string billType = rowData.GetValue<string>("billtype");
            string billStatus = rowData.GetValue<string>("billstatus");
            // The permission check runs before the source bill is shown.
            CheckQueryLimit(billType, billStatus);

            ShowBillTraveler show = new ShowBillTraveler(EShowBillModel.SourceBill);
            // Opens the selected grid1 row as a source bill, passing 0 as the bill type.
            show.ShowBill(Form.grid1, 0);
        }

        /// <summary>
        /// Maps a bill type code and a status to the permission the user needs: for most types, a
        /// posted bill (status 已过账) needs the first of two permissions and any other status needs
        /// the second, each with its own message. Types 126, 17, 21 and 16 check a single
        /// permission whatever the status, and a type not listed gets no check at all.
        /// </summary>
        private static void CheckQueryLimit(string billtype, string billstatus)
        {
            switch (billtype)
            {
                case "400":
                    // Example: billtype "400" with status 已过账 needs
                    // LIMIT_BUYBILL_TEMPESSTORAGEBILL_SEARCH, and any other status needs
                    // LIMIT_BUYBILL_TEMPESSTORAGEBILL_QUERY; both codes and statuses are compared
                    // as exact strings.
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError(!Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_SEARCH, "没有暂估入库单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError(!Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_QUERY, "没有暂估入库单查看权限");
                    }
                    break;
                case "403":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError(!Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_SEARCH, "没有发出商品退货单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError(!Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_QUERY, "没有发出商品退货单查看权限");
                    }
                    break;
                case "34":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError(!Limit.LIMIT_LOAD_AUDITBILL_BUY_VCHTYPE, "没有采购入库单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError(!Limit.LIMIT_BUY_VCHTYPE_QUERY, "没有采购入库单查看权限");
                    }
                    break;
                case "144":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError(!Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_SEND_VCHTYPE, "没有受托代销收货单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError(!Limit.LIMIT_COMMISSION_BUY_SEND_QUERY, "没有受托代销收货单查看权限");
                    }
                    break;
                case "215":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError(!Limit.LIMIT_RETAILSALEBACK_SEARCH, "没有零售退货单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError(!Limit.LIMIT_RETAILSALEBACK_QUERY, "没有零售退货单查看权限");
                    }
                    break;
                case "45":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError(!Limit.LIMIT_LOAD_AUDITBILL_SALEBACK_VCHTYPE, "没有销售退货单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError(!Limit.LIMIT_SALE_BACK_QUERY, "没有销售退货单查看权限");
                    }
                    break;
                case "160":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError(!Limit.LIMIT_SALE_GOODSEXCHANGE_VIEW, "没有销售换货单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError(!Limit.LIMIT_SALE_GOODSEXCHANGE_QUERY, "没有销售换货单查看权限");
                    }
                    break;
                case "142":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError(!Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_BACK_VCHTYPE, "没有委托代销退货的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError(!Limit.LIMIT_COMMISSION_SALE_BACK_QUERY, "没有委托代销退货查看权限");
                    }
                    break;
                case "161":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError(!Limit.LIMIT_LOAD_BUYGOODS_EXCHANGE, "没有采购换货的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError(!Limit.LIMIT_BUYGOODS_EXCHANGE_QUERY, "没有采购换货查看权限");
                    }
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
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError(!Limit.STYPE_ALLOTIN_VCHTYPE_LOAD, "没有分支机构调拨入库单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError(!Limit.LIMIT_STYPE_ALLOTIN_QUERY, "没有分支机构调拨入库单查看权限");
                    }
                    break;
                case "201":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError(!Limit.LIMIT_OTHERINBILLL_VCHTYPE_LOAD, "没有其他入库单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError(!Limit.LIMIT_OTHERINBILLL_QUERY, "没有其他入库单查看权限");
                    }
                    break;
                case "16":
                    UIUtils.CheckError(!Limit.LIMIT_PRODUCT_QUERY, "没有委托代销退货查看权限");
                    break;
            }
        }
        internal void doChangeBilltype(object sender, EventArgs e)
        {
        }
        internal void doBtypeChange(object sender, EventArgs e)
        {

        }

        internal void doTypeChange(object sender, EventArgs e)
        {
            Form.SaveData();
            // Changing the type discards the ticked bills, so the bill list reloads first and the
            // detail grid then reloads with an empty nbillids.
            strBillIds = "";
            doRefreshIndex();
            doRefreshMx();
        }

        public void doRefreshMx()
        {
            // The detail query takes citestate from the form and the ticked bill ids; once loading
            // completes, every row in grid2 is selected, so by default all lines of the ticked
            // bills are chosen.
            IHashObject param = Form.grid2.Pager.QueryParams.Clone();
            param["citestate"] = Form.citestate.Value;
            param["nbillids"] = strBillIds;
            Form.grid2.Pager.Refresh(param, new Action(() => {
                Form.grid2.SelectAll();
            }));
            // The serial panel is pointed at grid2 right after the refresh is requested, and it
            // uses whichever grid2 row is selected at that moment.
            doLoadSerial(Form.grid2, null);
        }
        public void doRefreshIndex()
        {
            // The bill list query puts the filter controls' values over grid1's existing
            // parameters; the completion callback does nothing.
            IHashObject param = Form.grid1.Pager.QueryParams.Clone();
            param["startdate"] = Form.startdate.Value;
            param["enddate"] = Form.enddate.Value;
            param["etypeid"] = Form.Employee.Value;
            param["citestate"] = Form.citestate.Value;
            param["stypeid"] = Form.stypeFullName.Value;
            param["ktypeid"] = Form.ktypeFullName.Value;
            Form.grid1.Pager.Refresh(param, new Action(() =>
            {
            }));
        }
        internal void doBindHistoryData(object sender, EventArgs e)
        {
        }
        internal void doCheckBoxIndex(object sender, ColumnChangeEventArgs e)
        {
            // While grid2 is still loading, the tick is undone by restoring the old value, and
            // strBillIds is left as it was.
            if (Form.grid2.Pager.IsLoading)
            {
                e.Value = e.OldValue;
                return;
            }
            IList list = Form.grid1.SelectedItems;
            int i = 0;
            string str = "";
            IHashObject row = (IHashObject)e.RowData;
            if (row == null) return;
            // Ticking appends the row's billnumberid, so "A" plus "B" gives "A,B"; unticking
            // rebuilds the list without that id.
            if (row.GetValue<bool>("selected"))
            {
                if (strBillIds != "")
                    strBillIds = strBillIds + "," + row["billnumberid"].ToString();
                else
                    strBillIds = row["billnumberid"].ToString();
            }
            else
            {
                // Unticking example: removing B from "A,B,C" gives ",A,,C", because the removed id
                // leaves an extra comma and empty entries are skipped on the next split. Removing
                // the only id from "A" leaves ",", which is not empty, so the details still
                // reload.
                string[] s = strBillIds.Split(',');
                for (i = 0; i < s.Length; i++)
                {
                    if (s[i] != "")
                    {
                        if (s[i] == row["billnumberid"].ToString())
                            str += ",";
                        else
                            str = str + "," + s[i];
                    }
                }
                strBillIds = str;
            }
            // Only a non-empty list triggers a detail reload.
            if (!string.IsNullOrEmpty(strBillIds))
            {
                doRefreshMx();
            }
        }
        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
        }
        public void doLoaded(object sender, EventArgs e)
        {
            
                // Prefills the branch and warehouse selectors when the caller passed a non-empty
                // stypeid or ktypeid, showing sfullname or kfullname as their text.
                if (PageParams.ContainsKey("stypeid") && PageParams.GetValue<string>("stypeid", "") != "")
                {
                    Form.stypeFullName.Value = PageParams.GetValue<string>("stypeid", "");
                    Form.stypeFullName.Text = PageParams.GetValue<string>("sfullname", "");
                }
                if (PageParams.ContainsKey("ktypeid") && PageParams.GetValue<string>("ktypeid", "") != "")
                {
                    Form.ktypeFullName.Value = PageParams.GetValue<string>("ktypeid", "");
                    Form.ktypeFullName.Text = PageParams.GetValue<string>("kfullname", "");
                }
               
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            // billcount is read from the page parameters the caller passed in.
            IHashObject pageParams = Form.PageParams.Clone();
            IList list = Form.grid2.SelectedItems;
            UIUtils.CheckError(list.Count <= 0,"请选择明细！");
            // The billcount plus the chosen lines may not exceed 500: with billcount 480, choosing
            // 30 lines gives 510 and is rejected, while choosing 20 gives exactly 500 and passes.
            UIUtils.CheckError( list.Count + Convert.ToDecimal(pageParams["billcount"]) > 500, "选中后单据超过了500行，请确认！");
            foreach (HashObject rowData in list)
            {
                // A non-empty serial value loses its first and last characters, and the selected
                // rows themselves are changed.
                if (!string.IsNullOrEmpty(rowData.GetValue<string>("serial", "")))
                    rowData["serial"] = rowData["serial"].ToString().Substring(1, rowData["serial"].ToString().Length - 2);
            }
            // Both the chosen detail lines and the ticked bills are handed back through the form's
            // SelectedItems and SelectedItems1 before DoOk.
            Form.SelectedItems.Value = list;
            Form.SelectedItems1.Value = Form.grid1.SelectedItems;
                Form.DoOk();
        }
        internal void doGetSNDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            // A row with any non-empty serial shows a check mark in this column; other rows keep
            // their default text.
            if (rowData != null && rowData.ContainsKey("serial") && !string.IsNullOrEmpty(Convert.ToString(rowData["serial"])))
            {
                e.Text = "√";
            }
        }

        /// <summary>
        /// 加载序列号
        /// </summary>
        public void doLoadSerial(object sender, EventArgs e)
        {
            // Does nothing unless the user configuration enables ifuseserial and Pack already has
            // a serial panel.
            if (!this.Pack.UserConfigHash.GetValue<bool>("ifuseserial")) return;
            DataGrid gridSender = (DataGrid)sender;
            // The grid's read-only flag is captured here, and the panel's own read-only flag is
            // then set to its opposite.
            bool isReadOnly = gridSender.IsReadOnly;
            if (Pack.SerialPanel == null) return;
            Pack.SerialPanelRun.IsReadOnly = !gridSender.IsReadOnly;
            SerialPanelForm form = (SerialPanelForm)Pack.SerialPanelRun.ChildForm;
            form.IsImportPickBill.Value = "1";  //扫描枪进行判断是否导过来的GaGoods
             ((SerialPanelAction)form.Action).SerialPanelRunner = SerialPanelRunner;
             ((SerialPanelAction)form.Action).DealedGrid = gridSender;
            // Bulk serial input, delete-all and the per-row delete column are hidden; the delete
            // column stays visible at design time only when the grid is editable.
            form.MultInputSerial.IsVisible = false;
            form.DeletAllSerial.IsVisible = false;
            form.SerialGrid.FindColumn("delete").IsVisible = false;
            form.SerialGrid.FindColumn("delete").DesignVisible = !isReadOnly;
            form.SerialGrid.IsModifyOnly = isReadOnly;
            // Serials are loaded for the sender grid's currently selected goods row.
            IHashObject currentGoodsRow = gridSender.SelectedRowData;
            SerialPanelRunner.SerialPanelLoadData(currentGoodsRow);
        }
    }
}
