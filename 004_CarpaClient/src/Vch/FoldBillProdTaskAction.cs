/*
 * Lets the user pick a source bill and some of its detail rows, then hands them back to the caller
 * as one header row with a "details" entry. FormLoading reads the page "type" parameter and builds
 * both grids' columns. Initialize then uses that type and those columns to set visibility, and
 * binds the caller-supplied BillIndexDataSource to the header grid. Clicking or pressing Enter on
 * a header row fetches its details from the service. In MRP mode ("ismrp" page parameter), fetched
 * details build up across bills in BillDetailsDataSource, the details grid shows only the current
 * header's subset, and header and detail checkboxes are kept in step. DoOK assembles
 * ReturnBillData from the selected header plus one rebuilt detail row, or all checked rows in MRP
 * mode, and confirms the form. DoSearch and DoScan replace the header list with service results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Custom;
using CarpaClient;
using CarpaServer.Report.Proxy;
using CarpaServer.Utils;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using CarpaServer.Custom.Proxy;
using System.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Print;
using System.Windows;
using System.Windows.Browser;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 拆单_合单任务对话框
    /// </summary>
    public class FoldBillProdTaskAction : PageAction<FoldBillProdTaskForm, FoldBillProdTaskServiceProxy>
    {
        /// <summary>
        /// Page "type" value cached by FormLoading; it drives column layout, the fields
        /// RebuildRowData copies and the warehouse override in DoOK, and stays empty until
        /// FormLoading runs.
        /// </summary>
        string type = string.Empty;

        /// <summary>
        /// Header rows shown in GridBill; Initialize binds whatever the caller set, while DoSearch
        /// and DoScan replace it with service results.
        /// </summary>
        public IList BillIndexDataSource { get; set; }
        /// <summary>
        /// In MRP mode, a cache of every details row fetched so far, from any bill, each tagged
        /// with its bill's vchcode; the "selected" flags DoOK reads live on these rows, and the
        /// cache is emptied whenever a new header list is loaded.
        /// </summary>
        public IList BillDetailsDataSource { get; set; }
        /// <summary>
        /// Result for the caller: the selected header row, with its comment prefixed, names
        /// resolved and a "details" entry added by DoOK.
        /// </summary>
        public IHashObject ReturnBillData { get; set; }
        /// <summary>
        /// Set true only by DoDetailsEnterPress and reset only in Initialize; in MRP mode it lets
        /// DoOK fall back to the current details row when nothing is checked.
        /// </summary>
        private bool IsGridDetailsEnter { get; set; }
        /// <summary>
        /// 是否MRP调用，由页面参数ismrp决定
        /// </summary>
        private bool IsMrp
        {
            // Read from the page parameters on every access, defaulting to false, so MRP behaviour
            // is fixed by how the page was opened.
            get
            {
                return PageParams.GetValue<bool>("ismrp", false);
            }
        }
        public FoldBillProdTaskAction()
        {
        }

        public FoldBillProdTaskAction(FoldBillProdTaskForm form)
            :
            base(form)
        {
        }

        protected override FoldBillProdTaskForm CreateForm()
        {
            // Builds the dialog's layout from the named gaml resource.
            return GamlReader.LoadForm<FoldBillProdTaskForm>("Vch/FoldBillProdTask.gaml");
        }

        /// <summary>
        /// 根据各种情况设置标题等的显示
        /// </summary>
        public override void Initialize()
        {
            // Reads the type field and looks up columns by name, so it expects FormLoading to have
            // set the type and added those columns first.
            base.Initialize();
            string title = "选择";
            // A fresh, empty cache; AppendDataToDetails, CheckedDetailsData and DoOK use it
            // without a null check, so they depend on this line having run.
            BillDetailsDataSource = new HashObjectList();
            title += ClientBillUtils.GetSelectBillTitle(type);
            // Only these four types change the layout; every other type keeps the visibility
            // chosen in FormLoading.
            switch (type)
            {
                case "MSHD":
                case "PGSHD":
                case "MJHD":
                case "SCJHD":
                    {
                        this.Form.GridBill.Columns["ptypeid"].IsVisible = false;
                        // MSHD and PGSHD show delivery date, department, base quantity and a
                        // captioned comment column, and the secondary-unit quantity only when
                        // TraDevVersion is 1.
                        if (type == "MSHD" || type == "PGSHD")
                        {
                            this.Form.GridBill.Columns["todate"].IsVisible = true;
                            this.Form.GridBill.Columns["dtypeid"].IsVisible = true;                           
                            this.Form.GridDetails.Columns["qty"].IsVisible = true;                            
                            if (SysData.TraDevVersion == 1)
                            {
                                this.Form.GridDetails.Columns["sideqty"].IsVisible = true;
                            }
                            this.Form.GridDetails.Columns["comment"].Caption = "备注";
                            this.Form.GridDetails.Columns["comment"].IsVisible = true;
                        }
                        else
                        {
                            // MJHD and SCJHD hide most party columns on the header and show the
                            // planning dates and dispatch/completed quantities on the details.
                            this.Form.GridBill.Columns["ptypeid"].IsVisible = false;
                            this.Form.GridBill.Columns["dtypeid"].IsVisible = false;
                            this.Form.GridBill.Columns["btypeid"].IsVisible = false;
                            this.Form.GridBill.Columns["ktypeid"].IsVisible = false;
                            this.Form.GridBill.Columns["summary"].IsVisible = false;
                            this.Form.GridDetails.Columns["planstdate"].IsVisible = true;
                            this.Form.GridDetails.Columns["planendate"].IsVisible = true;
                            this.Form.GridDetails.Columns["bomqty"].IsVisible = true;
                            this.Form.GridDetails.Columns["toqty"].IsVisible = true;
                        }
                    }
                    break;
            }
            // The details delivery date column is shown for MSHD only, on top of the switch above.
            if (type == "MSHD")
            {
                this.Form.GridDetails.Columns["jhdate"].IsVisible = true;
            }
            // MRP mode turns both grids into multi-select lists; the selected columns must be
            // MultiSelectColumn instances, because the `as` casts below yield null otherwise and
            // the subscription would throw.
            if (IsMrp)
            {
                this.Form.AllSelect.IsVisible = true;
                this.Form.CancelSelect.IsVisible = true;
                this.Form.QRCodeScan.IsVisible = true;
                this.Form.GridBill.IsReadOnly = false;
                this.Form.GridBill.IsModifyOnly = true;
                this.Form.GridBill.Columns["selected"].IsVisible = true;
                this.Form.GridDetails.Columns["selected"].IsVisible = true;                
                (this.Form.GridBill.FindColumn("selected") as MultiSelectColumn).Change += BillGridChange;
                (this.Form.GridDetails.FindColumn("selected") as MultiSelectColumn).Change += GridDetailsChange;               
            }
            // The same title text goes to both the window title and the in-form label.
            this.Form.MarkTitle.Text = this.Form.Title = title;
            this.Form.GridBill.DataSource = this.BillIndexDataSource;
            // With no header rows the OK button is hidden; DoSearch and DoScan show it again once
            // they find rows.
            if (BillIndexDataSource == null || BillIndexDataSource.Count == 0)
            {
                this.Form.BtnOK.IsVisible = false;
            }            
            IsGridDetailsEnter = false;
        }
        /// <summary>
        /// 获取子表数据
        /// </summary>
        /// <param name="vchcodeA"></param>
        /// <param name="enter">是否回车进入明细表</param>
        private void LoadBillDetails(string vchcodeA = "", string vchtypeA = "", string numberA = "", bool enter = false)
        {
            // An empty argument means "take it from the selected header row", so DoAllSelect can
            // pass each row's values without changing the selection; a selected header row is
            // still required either way.
            IHashObject indexRow = this.Form.GridBill.SelectedRowData;
            // No header list or no selected row: nothing is fetched and the details grid is left
            // as it was.
            if (BillIndexDataSource == null || BillIndexDataSource.Count == 0 || indexRow == null)
            {
                return;
            }
            string vchcode = vchcodeA == "" ? indexRow.GetValue<string>("vchcode", string.Empty) : vchcodeA;
            string vchtype = vchtypeA == "" ? indexRow.GetValue<string>("vchtype", string.Empty) : vchtypeA;
            string number = numberA == "" ? indexRow.GetValue<string>("number", string.Empty) : numberA;
            // MRP cache hit: if any cached details row already has this vchcode, no service call
            // is made, and the grid is just redrawn for the selected header with selectionChange
            // true so existing checks survive. For example, clicking bill A a second time only
            // redraws it.
            if (IsMrp)
            {
                //如果已被加载的数据，直接刷新明细表
                if (ClientBillUtils.TransformList(BillDetailsDataSource).Any(a => a.GetValue<string>("vchcode", string.Empty).Equals(vchcode)))
                {
                    UpdateDetailsGrid(this.Form.GridBill.SelectedRowData.GetValue<bool>("selected",false), true);
                    return;
                }
            }
            // The query's vchtype comes from the page parameters, not from the header row; draft
            // is always 0.
            IHashObject search = new HashObject();
            search["type"] = PageParams.GetValue<string>("type", string.Empty);
            search["vchcode"] = vchcode;
            search["vchtype"] = PageParams.GetValue<VchType>("vchtype");
            search["draft"] = 0;
            IList list = this.Service.LoadFoldBillDetails(search);
            // An empty result clears the details grid; in MRP mode nothing is cached, so the next
            // click on this bill queries again.
            if (list == null || list.Count == 0)
            {
                this.Form.GridDetails.Clear();
                return;
            }
            // MRP appends to the cache and redraws; otherwise the result is bound directly,
            // replacing the previous bill's details.
            if (IsMrp)
            {
                //把表头信息追加到表体内
                AppendDataToDetails(list, vchcode, vchtype, number);
            }
            else
            {
                this.Form.GridDetails.DataSource = list;
            }
            // Entering by keyboard moves focus into details; in MRP mode every visible details row
            // is also checked, which checks the matching header too.
            if (enter)
            {
                this.Form.GridDetails.Focus();
                if (IsMrp)
                {
                    //表体默认勾选
                    CheckedRow(true);
                }
            }
        }

        internal void FormLoading(object sender, EventArgs e)
        {
            // SCJHD points both grids at their own layout configuration ids before the columns are
            // added.
            type = PageParams.GetValue<string>("type", string.Empty);
            if (type == "SCJHD")
            {
                this.Form.GridBill.ConfigID = 1078;
                this.Form.GridDetails.ConfigID = 1079;
            }
            type = PageParams.GetValue<string>("type", string.Empty);
            // Header columns are added in display order; the hidden ones carry fields read later,
            // e.g. vchcode for matching details to headers and vipcardid read by RebuildRowData.
            this.Form.GridBill.Columns.Add(HHColumn.FloatColumnVis("vchcode", false, true));
            this.Form.GridBill.Columns.Add(HHColumn.TextColumn("单据编号", "number", true, true, System.Windows.HorizontalAlignment.Left, 0));
            this.Form.GridBill.Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", string.Empty, "btypeid", true, true, "*@#$%8", false));
            this.Form.GridBill.Columns.Add(HHColumn.DateColumn("录单日期", "date", true, true));
            this.Form.GridBill.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", string.Empty, "ptypeid", true, true, "*@#$%8", false));
            this.Form.GridBill.Columns.Add(HHColumn.QtyColumn("生产数量", "prodqty", false, true));
            this.Form.GridBill.Columns.Add(HHColumn.DateColumn("交货日期", "todate", false, true));
            this.Form.GridBill.Columns.Add(HHColumn.DateColumn("开始日期", "begindate", false, true));
            this.Form.GridBill.Columns.Add(HHColumn.DateColumn("结束日期", "enddate", false, true));
            // Production-related types give the handler column explicit captions; the others pass
            // an empty caption string.
            if (type == "PGD" || type == "PGDW" || type == "PGSHD" || type == "MSHD" || type == "SCJHD" || type == "MJHD")
            {
                this.Form.GridBill.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            }
            else
            {
                this.Form.GridBill.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", string.Empty, "etypeid", true, true, "*@#$%8", false));
            }
            this.Form.GridBill.Columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", string.Empty, "dtypeid", true, true, "*@#$%8", false));
            this.Form.GridBill.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", string.Empty, "ktypeid", true, true, "*@#$%8", false));
            this.Form.GridBill.Columns.Add(HHColumn.TextColumn("附加说明", "comment", true, true, System.Windows.HorizontalAlignment.Left, 0));
            this.Form.GridBill.Columns.Add(HHColumn.TextColumn("摘要", "summary", true, true, System.Windows.HorizontalAlignment.Left, 0));
            this.Form.GridBill.Columns.Add(HHColumn.TextColumnVis("vipcardid", false, true));
            this.Form.GridBill.Columns.Add(HHColumn.TextColumnVis("vipcardno", false, true));
            this.Form.GridBill.Columns.Add(HHColumn.TextColumnVis("savecardid", false, true));

            // Details columns; the hidden ones near the end hold the fields RebuildRowData reads,
            // such as ucode, unitrate, goodsno, pgmancode and snmancode.
            this.Form.GridDetails.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", string.Empty, "ptypeid", true, true, "*@#$%8", false));
            this.Form.GridDetails.Columns.Add(HHColumn.QtyColumn("数量", "assqty", true, true));
            this.Form.GridDetails.Columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", false, true));
            // The warehouse-location column exists only when TraDevVersion is 4 and the type is
            // not SCJHD.
            if (type != "SCJHD" && SysData.TraDevVersion == 4)
            {
                this.Form.GridDetails.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", string.Empty, "kwtypeid", true, true, false, false, false));
            }
            this.Form.GridDetails.Columns.Add(HHColumn.TextColumn("单位", "uname", true, true, System.Windows.HorizontalAlignment.Left, 0));
            this.Form.GridDetails.Columns.Add(HHColumn.QtyColumn("基本单位数量", "qty", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.PriceColumn(string.Empty, "assprice", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.TotalColumn("金额", "total", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.DiscountColumn("折扣", "discount", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.PriceColumn(string.Empty, "assdiscountprice", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.PriceColumn("折后单价", "discountprice", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.TaxRateColumn("税率", "tax", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.PriceColumn(string.Empty, "asstaxprice", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.TotalColumn(string.Empty, "taxtotal", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.TotalColumn("含税金额", "tax_total", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.PriceColumn("成本单价", "asscostprice", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.PriceColumn("基本单位成本单价", "costprice", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("costtotal", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("preprice4", false, true));

            this.Form.GridDetails.Columns.Add(HHColumn.TextColumn("生产日期", "prodate", false, true, System.Windows.HorizontalAlignment.Left, 0));
            this.Form.GridDetails.Columns.Add(HHColumn.TextColumn("批号", "blockno", false, true, System.Windows.HorizontalAlignment.Left, 0));
            this.Form.GridDetails.Columns.Add(HHColumn.TextColumn("计划开工时间", "planstdate", false, true, System.Windows.HorizontalAlignment.Left, 0));
            this.Form.GridDetails.Columns.Add(HHColumn.TextColumn("计划完工时间", "planendate", false, true, System.Windows.HorizontalAlignment.Left, 0));
            this.Form.GridDetails.Columns.Add(HHColumn.QtyColumn("派工数量", "bomqty", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.QtyColumn("完工数量", "toqty", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.DateColumn("交货日期", "jhdate", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.TextColumn("备注", "comment", false, true, System.Windows.HorizontalAlignment.Left, 0));

            this.Form.GridDetails.Columns.Add(HHColumn.TextColumnVis("goodsno", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("ucode", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.TextColumnVis("barcode", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("unitrate", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.TextColumnVis("comment", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("pstutas", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("promovchcode", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("pgholqty", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("pghollnqty", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("sideqty", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.KtypeColumnVis(false));
            this.Form.GridDetails.Columns.Add(HHColumn.TextColumnVis("unit2", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("pgmancode", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("snmancode", false, true));
            this.Form.GridDetails.Columns.Add(HHColumn.FloatColumnVis("ptypetype", false, true));
        }

        /// <summary>
        /// Enter on a header row loads its details and moves focus into them.
        /// </summary>
        internal void DoBillEnterPress(object sender, CancelEventArgs e)
        {
            LoadBillDetails("", "", "", true);
        }

        /// <summary>
        /// A plain click loads the clicked bill's details without changing focus or checks.
        /// </summary>
        internal void DoRowClick(object sender, EventArgs e)
        {
            LoadBillDetails("", "", "", false);
        }

        internal void DoDetailsEnterPress(object sender, CancelEventArgs e)
        {
            // The flag must be set before DoOK so its MRP fallback can take the current details
            // row.
            IsGridDetailsEnter = true;
            DoOK(sender, e);
        }

        internal void DoDetailsDoubleClick(object sender, EventArgs e)
        {
            // For MJHD and MSHD a double click re-applies the row's current check state through
            // DetailsGridDoubleClick, which updates the matching header rows; other types confirm
            // the dialog instead.
            if (type == "MJHD" || type == "MSHD")
            {
                // Nothing to act on when the details grid holds no rows.
                IList BomList = this.Form.GridDetails.SaveData();
                if (BomList == null || BomList.Count == 0)
                {
                    return;
                }
                int selectIndex = this.Form.GridDetails.SelectedRowIndex;
                DetailsGridDoubleClick(this.Form.GridDetails.GetRowSelected(selectIndex), selectIndex);
            }
            else
            {
                DoOK(sender, e);
            }
        }

        internal void DoSearch(object sender, EventArgs e)
        {
            // Opens the search dialog with an empty business-unit filter and the same type as this
            // page.
            FoldBillSearchAction action = new FoldBillSearchAction();
            action.PageParams["bfalse"] = true;
            action.PageParams["bfullname"] = string.Empty;
            action.PageParams["btypeid"] = string.Empty;
            action.PageParams["type"] = PageParams.GetValue<string>("type", string.Empty);
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // On confirm, the dialog's criteria plus this page's type are sent to
                // LoadFoldBillData, and the callback below handles the result.
                IHashObject search = action.Form.SaveData();
                search["type"] = PageParams.GetValue<string>("type", string.Empty);
                this.Service.LoadFoldBillData(search, list =>
                {
                    // OK is offered only when the search returned rows; an empty result clears
                    // both grids.
                    this.Form.BtnOK.IsVisible = list.Count == 0 ? false : true;
                    if (list.Count == 0)
                    {
                        this.Form.GridBill.Clear();
                        this.Form.GridDetails.Clear();
                        return;
                    }
                    else
                    {
                        // Order matters: the new list replaces the header source and the old
                        // detail cache is cleared; refreshing the header grid first gives
                        // LoadBillDetails a selected row from the new list.
                        BillIndexDataSource = list;
                        BillDetailsDataSource.Clear();
                        this.Form.GridBill.Refresh(list);//先刷单头
                        LoadBillDetails("", "", "", false);//再刷单身
                    }
                });
            };
        }

        internal void DoOK(object sender, EventArgs e)
        {
            // The header row currently selected becomes the result object, whichever mode is used.
            ReturnBillData = this.Form.GridBill.SelectedRowData;
            BillType billType = PageParams.GetValue<BillType>("billtype");
            VchType vchType = PageParams.GetValue<VchType>("vchtype");
            IHashObject resultRow = new HashObject();
            IList resultRowList = new HashObjectList();
            // MRP: collects every checked row in the cache, across all loaded bills, not just the
            // bill on screen.
            if (IsMrp)
            {
                #region 表身勾选的行				
                IList allRow = BillDetailsDataSource;
                // Without a selected header row, OK does nothing.
                if (ReturnBillData == null || ReturnBillData.Count == 0)
                {
                    return;
                }
                // More than 500 checked rows are rejected with the shown message.
                UIUtils.CheckError(ClientBillUtils.TransformList(allRow).Where(a => a.GetValue<bool>("selected")).Count() > 500, "一次最多只能选取500条记录，请重新选择！");
                // Custom field definitions are fetched once per OK and keyed by column name, so a
                // later entry with a duplicate name replaces an earlier one.
                DSFDesignfmServiceProxy proxyDSF = new DSFDesignfmServiceProxy();
                var listDSF = proxyDSF.GetDSFAllCustomFields();
                var dsfColumns = new Dictionary<string, IHashObject>();
                foreach (IHashObject col in listDSF)
                {
                    dsfColumns[col.GetValue<string>("columnname", "")] = col;
                }
                foreach (IHashObject row in allRow)
                {
                    if (row.GetValue<bool>("selected", false))
                    {
                        // For KDD and CKDD the header's warehouse ids are written onto the cached
                        // row before it is rebuilt.
                        if (type == "KDD" || type == "CKDD") //控制仓库
                        {
                            row["ktypeid"] = ReturnBillData.GetValue<string>("ktypeid", string.Empty);
                            row["ktypeid2"] = ReturnBillData.GetValue<string>("ktypeid2", string.Empty);
                        }
                        var ptypeid = row.GetValue<string>("ptypeid", string.Empty);

                        var rowData = RebuildRowData(row, ptypeid);

                        LoadCustomDetails(row, rowData, dsfColumns);

                        resultRowList.Add(rowData);
                    }
                }
                //如果没有勾选的行且是回车进入，要加上当前这行数据
                if (resultRowList.Count == 0 && IsGridDetailsEnter && this.Form.GridDetails.SelectedRowData != null)
                {
                    this.Form.GridDetails.SelectedRowData["ordercode"] = ReturnBillData.GetValue<int>("vchcode", 0);
                    this.Form.GridDetails.SelectedRowData["ordervchtype"] = ReturnBillData.GetValue<int>("vchtype", 0);
                    if (type == "KDD" || type == "CKDD") //控制仓库
                    {
                        this.Form.GridDetails.SelectedRowData["ktypeid"] = ReturnBillData.GetValue<string>("ktypeid", string.Empty);
                        this.Form.GridDetails.SelectedRowData["ktypeid2"] = ReturnBillData.GetValue<string>("ktypeid2", string.Empty);
                    }
                    var ptypeid = this.Form.GridDetails.SelectedRowData.GetValue<string>("ptypeid", string.Empty);
                    var rowdata = RebuildRowData(this.Form.GridDetails.SelectedRowData, ptypeid);
                    LoadCustomDetails(this.Form.GridDetails.SelectedRowData, rowdata, dsfColumns);
                    resultRowList.Add(rowdata);
                }
                // Still nothing collected: the user is asked to choose at least one product.
                UIUtils.CheckError(resultRowList.Count == 0, "请您选择一条或多条商品！");
                #endregion
            }
            else
            {
                #region 表身的一行
                // Non-MRP: exactly one details row is returned, and it must carry a ptypeid.
                IHashObject selectedDetail = this.Form.GridDetails.SelectedRowData;
                UIUtils.CheckError(selectedDetail == null || selectedDetail.GetValue<string>("ptypeid", string.Empty).Empty(), "请您选择商品！");
                string priceColumn = selectedDetail.GetValue<string>("ptypeid", string.Empty);
                resultRow = RebuildRowData(selectedDetail, priceColumn);
                #endregion
            }
            // Prefixes the header comment, e.g. "abc" becomes "原说明：abc"; an empty comment becomes
            // just the prefix.
            ReturnBillData["comment"] = ReturnBillData.GetValue<string>("comment", string.Empty).Empty() ? "原说明：" : "原说明：" + ReturnBillData["comment"];//表头附加说明前加上“原说明：”
            #region 表头取名称
            // For each party id present, the id is turned into a string and its full name is
            // looked up in the client base-info cache.
            if (ReturnBillData.ContainsKey("btypeid"))
            {
                ReturnBillData["btypeid"] = ReturnBillData["btypeid"].ToString();
                ReturnBillData["bfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", ReturnBillData["btypeid"].ToString(), "bfullname");
            }
            if (ReturnBillData.ContainsKey("etypeid"))
            {
                ReturnBillData["etypeid"] = ReturnBillData["etypeid"].ToString();
                ReturnBillData["efullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", ReturnBillData["etypeid"].ToString(), "efullname");
            }
            if (ReturnBillData.ContainsKey("ktypeid"))
            {
                ReturnBillData["ktypeid"] = ReturnBillData["ktypeid"].ToString();
                ReturnBillData["kfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ReturnBillData["ktypeid"].ToString(), "kfullname");
            }
            if (ReturnBillData.ContainsKey("dtypeid"))
            {
                ReturnBillData["dtypeid"] = ReturnBillData["dtypeid"].ToString();
                ReturnBillData["dfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", ReturnBillData["dtypeid"].ToString(), "dfullname");
            }
            #endregion
            // The caller gets "details" as a list in MRP mode but as a single row otherwise, so it
            // must handle both shapes.
            if (IsMrp)
            {
                ReturnBillData["details"] = resultRowList;
            }
            else
            {
                ReturnBillData["details"] = resultRow;
            }
            // Confirms the dialog after ReturnBillData is fully built.
            this.Form.DoOk();
        }
        private HashObject RebuildRowData(IHashObject selectedDetail, string ptypeid)
        {
            // Builds a new row in the target bill's shape; SetPtypeValue fills the product fields
            // from ptypeid and the row's ucode.
            HashObject result = new HashObject();
            ClientBillUtils.SetPtypeValue(result, ptypeid, selectedDetail.GetValue<int>("ucode"), true);
            result["prodate"] = selectedDetail.GetValue<string>("prodate", "");
            result["usefulenddate"] = selectedDetail.GetValue<string>("usefulenddate", "");
            result["blockno"] = selectedDetail.GetValue<string>("blockno", "");
            //数量
            result["qty"] = FormatData.FormatQty(selectedDetail.GetValue<decimal>("qty", 0));
            result["assqty"] = FormatData.FormatQty(selectedDetail.GetValue<decimal>("assqty", 0));
            // SCJHD and MJHD take qty from assqty instead; e.g. assqty 2 and qty 24 gives qty 2
            // for those types and 24 for others.
            if (type == "SCJHD" || type == "MJHD")
            {
                result["qty"] = FormatData.FormatQty(selectedDetail.GetValue<decimal>("assqty", 0));
            }
            //单价
            result["price"] = FormatData.FormatPrice(selectedDetail.GetValue<decimal>("assprice", 0));
            //总计金额
            result["total"] = FormatData.FormatTotal(selectedDetail.GetValue<decimal>("assqty", 0) * selectedDetail.GetValue<decimal>("assprice", 0));
            //单位处理
            ClientBillUtils.SetUcodeValue(result, selectedDetail.GetValue<int>("ucode"), true);
            //混合单位处理
            ClientBillUtils.SetMixQty(result, selectedDetail.GetValue<string>("ptypeid"), selectedDetail.GetValue<decimal>("assqty", 0), selectedDetail.GetValue<int>("ucode") < 0 ? 0 : selectedDetail.GetValue<int>("ucode"), 1);
            result["costprice"] = FormatData.FormatPrice(selectedDetail.GetValue<decimal>("costprice", 0));
            result["costtotal"] = FormatData.FormatTotal(selectedDetail.GetValue<decimal>("costtotal", 0));
            // The row comment is stored under the key 单据备注, and goodsno is read as a decimal and
            // formatted into 批次.
            result["单据备注"] = selectedDetail.GetValue<string>("comment", "");
            result["urate"] = FormatData.FormatPrice(selectedDetail.GetValue<decimal>("unitrate", 0));
            result["批次"] = FormatData.FormatPrice(selectedDetail.GetValue<decimal>("goodsno", 0));
            // Reads the header result, so this method is only valid after DoOK has set
            // ReturnBillData.
            result["vipcardid"] = ReturnBillData.GetValue<int>("vipcardid", 0);
            // In MRP mode rows may come from different bills, so order code and type come from the
            // oldvchcode/oldvchtype stamped by AppendDataToDetails; otherwise the header's vchcode
            // is used.
            result["ordercode"] = IsMrp ? selectedDetail.GetValue<int>("oldvchcode", 0) : ReturnBillData.GetValue<int>("vchcode", 0);
            result["orderdlycode"] = selectedDetail.GetValue<int>("dlyorder", 0);
            result["ordervchtype"] = IsMrp ? selectedDetail.GetValue<int>("oldvchtype", 0) : selectedDetail.GetValue<int>("ordervchtype", 0);
            result["bomqty"] = selectedDetail.GetValue<int>("bomqty", 0);
            // Delivery date is copied only for SHD and MSHD, and planned start and end only for
            // SCJHD and MJHD.
            if (type == "SHD" || type == "MSHD")
            {
                result["jhdate"] = selectedDetail.GetValue<string>("jhdate", "");
            }
            if (type == "SCJHD" || type == "MJHD")
            {
                result["planstdate"] = selectedDetail.GetValue<string>("planstdate", "");
                result["planendate"] = selectedDetail.GetValue<string>("planendate", "");
            }
            result["pgmancode"] = FormatData.GetHashObject<int>(selectedDetail, "pgmancode", 0);
            result["snmancode"] = FormatData.GetHashObject<int>(selectedDetail, "snmancode", 0);
            result["kwmancode"] = FormatData.GetHashObject<int>(selectedDetail, "kwmancode", 0);
            // The batch id is kept only under TraDevVersion 4 with serial-number costing for the
            // product; otherwise it is blanked.
            if (SysData.TraDevVersion == 4 && AppUtilsClient.GetCostModel(selectedDetail.GetValue<string>("ptypeid", string.Empty)) == CostModel.SerialNo)
            {
                result["goodsbatchid"] = selectedDetail.GetValue<string>("goodsbatchid", string.Empty);
            }
            else
            {
                result["goodsbatchid"] = string.Empty;
            }
            // oldnumber is stamped only in MRP mode, so in other modes this is empty unless the
            // loaded row already carries it.
            result["number"] = selectedDetail.GetValue<string>("oldnumber", string.Empty);
            return result;
        }

        /// <summary>
        /// 从单据表身拷自定义字段
        /// </summary>
        /// <param name="row"></param>
        /// <param name="rowData"></param>
        /// <param name="dsfColumns"></param>
        public void LoadCustomDetails(IHashObject row, IHashObject rowData, IDictionary<string, IHashObject> dsfColumns)
        {
            // Copies xw_dsf1 to xw_dsf10 when present, leaving absent ones unset, then lets
            // CustomHelper apply the field definitions to the rebuilt row.
            for (int i = 1; i <= 10; i++)
            {
                var colName = "xw_dsf" + i;
                if (row.ContainsKey(colName))
                {
                    rowData[colName] = row[colName];
                }
            }

            CustomHelper.LoadCustomDetails(rowData, dsfColumns);
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            //MRP专用，其他暂时先保持原样
            if (!IsMrp)
            {
                // Only MRP mode reacts to header double clicks.
                return;
            }
            IList BomList = this.Form.GridBill.SaveData();
            if (BomList == null || BomList.Count == 0)
            {
                return;
            }
            // Toggles the row's check: a checked row is unchecked and vice versa, and the new
            // state is applied to the selected bill's cached details.
            int selectIndex = this.Form.GridBill.SelectedRowIndex;
            if (this.Form.GridBill.GetRowSelected(selectIndex))
            {
                BillGridDoubleClick(false, selectIndex);
            }
            else
            {
                BillGridDoubleClick(true, selectIndex);
            }
        }

        private void CheckedRow(bool selected)
        {
            // Needs a selected header row and a non-empty details grid; otherwise nothing changes.
            IHashObject selectrow = this.Form.GridBill.SelectedRowData;
            if (selectrow == null)
            {
                return;
            }
            //勾选表体数据行
            if (this.Form.GridDetails.SaveData().Count == 0)
            {
                return;
            }
            // Sets every visible details row; in MRP mode each one also goes through
            // DetailsGridDoubleClick so the matching header row follows. Three rows of bill A
            // checked means header A is set checked three times, which ends the same as once.
            for (int i = 0; i < this.Form.GridDetails.RowCount; i++)
            {
                this.Form.GridDetails.SetRowSelected(i, selected);
                if (IsMrp)
                {
                    DetailsGridDoubleClick(selected, i);
                }
            }
        }

        internal void DoAllSelect(object sender, EventArgs e)
        {
            // OK is disabled while all bills load, so a confirm cannot run on a half-filled cache.
            this.Form.BtnOK.IsEnabled = false;
            //全部勾选后，同时加载出所有明细表
            CheckedUpRow(true);
            // After checking every header, each bill's details are loaded by explicit arguments;
            // bills already cached are skipped by LoadBillDetails, and every cached row is finally
            // flagged selected.
            string billno;
            string billtype;
            string number;
            foreach (IHashObject row in this.Form.GridBill.SaveData())
            {
                billno = row.GetValue<string>("vchcode", string.Empty);
                billtype = row.GetValue<string>("vchtype", string.Empty);
                number = row.GetValue<string>("number", string.Empty);
                LoadBillDetails(billno, billtype, number, false);
            }
            CheckedDetailsData(true);
            this.Form.BtnOK.IsEnabled = true;
        }
        internal void CheckedDetailsData(bool bo)
        {
            // Changes only the cached rows' flags; the details grid is not redrawn here.
            ClientBillUtils.TransformList(BillDetailsDataSource).ForEach(a => a["selected"] = bo);
        }

        private void CheckedUpRow(bool selected)
        {
            // Sets only header checkboxes, with no change to details.
            if (this.Form.GridBill.SaveData().Count == 0)
            {
                return;
            }
            for (int i = 0; i < this.Form.GridBill.RowCount; i++)
            {
                this.Form.GridBill.SetRowSelected(i, selected);
            }
        }

        internal void DoCancelSelect(object sender, EventArgs e)
        {
            // Unchecks all headers and cached rows, then redraws the current bill's details with
            // checks cleared.
            CheckedUpRow(false);
            CheckedDetailsData(false);
            UpdateDetailsGrid(false);
        }
        internal void BillGridChange(object sender, ColumnChangeEventArgs e)
        {
            // The checkbox event carries the new value, cast to bool, and the row index that
            // changed.
            BillGridDoubleClick((bool)e.Value, e.RowIndex);
        }
        internal void GridDetailsChange(object sender, ColumnChangeEventArgs e)
        {
            DetailsGridDoubleClick((bool)e.Value, e.RowIndex);
        }
        private void BillGridDoubleClick(bool bo, int selectIndex)
        {
            // Sets the header row at the index, then applies the same state to all cached details
            // of the selected header and redraws them.
            this.Form.GridBill.SetRowSelected(selectIndex, bo);
            IHashObject selectrow = this.Form.GridBill.SelectedRowData;
            UpdateDetailsGrid(bo);
        }
        private void DetailsGridDoubleClick(bool bo, int selectIndex)
        {
            // Checking a details row checks every header row with the same vchcode.
            this.Form.GridDetails.SetRowSelected(selectIndex, bo);
            IHashObject selectRow = this.Form.GridDetails.GetRowData(selectIndex);
            IList allBillRow = this.Form.GridBill.SaveData();
            if (bo)
            {
                for (int i = 0; i < allBillRow.Count; i++)
                {
                    if ((allBillRow[i] as IHashObject).GetValue<string>("vchcode") == selectRow.GetValue<string>("vchcode"))
                    {
                        this.Form.GridBill.SetRowSelected(i, bo);
                    }
                }
            }
            else
            {
                //判断原来是否勾选过，如果没有勾选过，取消就不用修改单头状态
                if (VerifyDelete(selectRow.GetValue<string>("vchcode")))
                {
                    for (int i = 0; i < allBillRow.Count; i++)
                    {
                        if ((allBillRow[i] as IHashObject).GetValue<string>("vchcode") == selectRow.GetValue<string>("vchcode"))
                        {
                            this.Form.GridBill.SetRowSelected(i, bo);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 把表头信息追加到表体内
        /// </summary>
        /// <param name="list"></param>
        /// <param name="vchcode"></param>
        /// <param name="vchtype"></param>
        /// <param name="number"></param>
        private void AppendDataToDetails(IList list, string vchcode, string vchtype, string number)
        {
            // Each row is stamped with its header's vchcode, which groups rows per bill, and with
            // old* copies that RebuildRowData uses; the redraw keeps existing check flags.
            foreach (IHashObject row in list)
            {
                row["vchcode"] = vchcode;
                row["oldvchcode"] = vchcode;
                row["oldnumber"] = number;
                row["oldvchtype"] = vchtype;
                BillDetailsDataSource.Add(row);
            }
            UpdateDetailsGrid(this.Form.GridBill.SelectedRowData.GetValue<bool>("selected"), true);
        }
        private void UpdateDetailsGrid(bool bo, bool selectionChange = false)
        {
            //表体加载数据全部以表头为准
            IHashObject selectrow = this.Form.GridBill.SelectedRowData;
            // Pending grid edits are saved before the grid is refilled.
            this.Form.GridDetails.SaveData();//先暂存数据
            this.Form.GridDetails.SaveData();
            string vchcode = selectrow.GetValue<string>("vchcode");
            IList list = new HashObjectList();
            for (int i = 0; i < BillDetailsDataSource.Count; i++)
            {
                //数据必须是同一个单据
                if ((BillDetailsDataSource[i] as IHashObject).GetValue<string>("vchcode") == vchcode)
                {
                    list.Add(BillDetailsDataSource[i]);
                }
            }
            // Unless the call only follows a selection change, every shown row's selected flag is
            // overwritten with the given state.
            if (!selectionChange)
            {
                ClientBillUtils.TransformList(list).ForEach(a => a["selected"] = bo);
            }
            //刷新明细表
            this.Form.GridDetails.Refresh(list);
        }
        /// <summary>
        /// 针对重复行不能挑选，判断是否挑选过
        /// </summary>
        /// <param name="vchcode"></param>
        /// <returns></returns>
        private bool VerifyDelete(string vchcode)
        {
            // True when no cached row of that bill is flagged selected.
            return !ClientBillUtils.TransformList(BillDetailsDataSource).Any(a => a.GetValue<string>("vchcode").Equals(vchcode) && a.GetValue<bool>("selected"));
        }

        internal void DoScan(object sender, EventArgs e)
        {
            //扫码调单功能，通过二维码扫描功能获取相关数据加载单据
            GraspMessageBox.Prompt("扫码调单", "请扫描二维码", string.Empty, new MessageBoxPromptClosedHandler<string>((strQRContent) =>
            {
                // The literal "false" result exits silently, while an empty result shows a read
                // error.
                if (strQRContent == "false")
                {
                    return;
                }
                if (string.IsNullOrEmpty(strQRContent))
                {
                    Galbenia.Windows.Common.MessageBox.Show("二维码数据获取错误！");
                    return;
                }
                // The scanned text must split on '@' into at least three non-empty parts: part 0
                // is used as vchcode and part 2 as number, e.g. "123@X@ABC" gives vchcode 123 and
                // number ABC.
                var scanData = strQRContent.Split('@');
                if (scanData.Length < 3 || string.IsNullOrEmpty(scanData[0]) || string.IsNullOrEmpty(scanData[1]) || string.IsNullOrEmpty(scanData[2]))
                {
                    Galbenia.Windows.Common.MessageBox.Show("二维码数据获取错误！");
                    return;
                }
                var data = new HashObject();
                data["type"] = PageParams.GetValue<string>("type", string.Empty);
                // btypeid is sent empty, so the not-found case below shows the plain message.
                data["btypeid"] = string.Empty;
                data["number"] = scanData[2];
                data["vchcode"] = scanData[0];               
                //根据扫描出来的数据判断
                this.Service.LoadFoldBillData(data, list =>
                {
                    // Only when several bills come back is the list narrowed to the exact vchcode;
                    // a single result is kept as returned.
                    if (list.Count > 1)
                    {
                        //返回多张单据时，只保留扫码对应的单据
                        list = ClientBillUtils.TransformList(list).Where(a => a.GetValue<string>("vchcode").Equals(scanData[0])).ToList();
                    }
                    if (list.Count == 0)
                    {
                        if (string.IsNullOrEmpty(data.GetValue<string>("btypeid")))
                        {
                            Galbenia.Windows.Common.MessageBox.Show("未找到相关单据信息！");
                        }
                        else
                        {
                            Galbenia.Windows.Common.MessageBox.Show("未找到相关单据信息,请检查往来单位是否一致！");
                        }
                    }
                    else
                    {
                        // Replaces the header list, selects the first row, clears the detail
                        // cache, loads and checks that bill's details, then confirms at once.
                        BillIndexDataSource = list;
                        this.Form.BtnOK.IsVisible = true;
                        this.Form.GridBill.Refresh(list);//先刷单头
                        var currentBillRow = this.Form.GridBill.SelectedItems;
                        //强制选择第一行
                        this.Form.GridBill.SetRowSelected(0, true);
                        this.Form.GridBill.SelectedRowIndex = 0;
                        //清除子表里之前调出的数据
                        BillDetailsDataSource.Clear();
                        LoadBillDetails("", "", "", false);//再刷单身
                        //表体默认勾选
                        CheckedRow(true);
                        // DoOK ignores its arguments, so nulls are passed.
                        DoOK(null, null);
                    }
                });
            }), false, CharsKind.All);
        }
    }
}
