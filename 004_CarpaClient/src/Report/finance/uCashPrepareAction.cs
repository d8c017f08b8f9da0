/*
 * Runs a two-grid cash-flow preparation report. The upper grid lists voucher lines, and the lower
 * grid shows the inflow and outflow amounts that Service.QueryDownData returns for the selected
 * line. DoLoading builds the columns and wires the grid events. DoLoaded, DoRowChanged, DoQuery
 * and RefreshData each turn the selected upper row into a record keyed vchcodestr, atypeidstr and
 * dlyorder, and pass it to LoadBasciInfoData. Query criteria live in PageParams, which
 * CachSelAction updates and Pager.RefreshPage reads; each refresh keeps the current page and
 * reselects the old row index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;

using CarpaClient.Utils;
using CarpaClient.Common;

using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;

using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Framework;
using Galbenia.Windows;
using CarpaServer.Report.finance.Proxy;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;
using MenuItem = Galbenia.Windows.Controls.MenuItem;


namespace CarpaClient.Report.finance
{
    /// <summary>
    /// The generic arguments fix the form and service types, so Form gives the two grids and
    /// Service makes the server calls used below.
    /// </summary>
    public class uCashPrepareAction: ReportBase<uCashPrepareForm, uCashPrepareServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public override int Limit()
        {
            return 1432;
        }
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.canOpen;
        }
        #region 方法
        /// <summary>
        /// Field-named columns such as vchcode, ftypeid, islcked, dlyorder and cashrunover carry
        /// false in the third argument, but the lock, allocation, rendering and lower-grid loading
        /// handlers read them from the selected row, so they must stay in the grid.
        /// </summary>
        public void IniGridUp()
        {            
            Form.GridUp.Columns.Clear();
            Form.GridUp.ConfigID = 955;
            Form.GridUp.Columns.Add(HHColumn.IntColumn("vchcode", "vchcode", false, true));
            Form.GridUp.Columns.Add(HHColumn.TextColumn("ctypeid", "ctypeid", false, true, HorizontalAlignment.Left, 0));
            Form.GridUp.Columns.Add(HHColumn.TextColumn("cashdesc", "cashdesc", false, true, HorizontalAlignment.Left, 0));
            Form.GridUp.Columns.Add(HHColumn.DateColumn("凭证日期", "pzdate", true, true));
            Form.GridUp.Columns.Add(HHColumn.TextColumn("凭证字号", "voucher", true, true, HorizontalAlignment.Left, 0));
            Form.GridUp.Columns.Add(HHColumn.TextColumn("摘要", "amemo", true, true, HorizontalAlignment.Left, 0));
            Form.GridUp.Columns.Add(HHColumn.FtypeColumn("fusercode,ffullname","","ftypeid",true, true));
            Form.GridUp.Columns.Add(HHColumn.AcTotalColumn("借方金额", "jfcash", true, true));
            Form.GridUp.Columns.Add(HHColumn.AcTotalColumn("贷方金额", "dfcash", true, true));
            // The boolean islcked column is the one DoLock and DoCashRun read; the text column
            // after it shares the same caption and binds islckedname.
            Form.GridUp.Columns.Add(HHColumn.BoolColumn("是否锁定", "islcked", "是", "", false, true));
            Form.GridUp.Columns.Add(HHColumn.TextColumn("是否锁定", "islckedname", true, true, HorizontalAlignment.Left, 0));
            Form.GridUp.Columns.Add(HHColumn.IntColumn("dlyorder", "dlyorder", false, true));
            Form.GridUp.Columns.Add(HHColumn.IntColumn("cashrunover", "cashrunover", false, true));
            
        }
        /// <summary>
        /// Binds ctypeid, runin and runout from the list that LoadBasciInfoData assigns as the
        /// lower grid's data source.
        /// </summary>
        public void IniGridDown()
        {
            Form.GridDown.Columns.Clear();
            Form.GridDown.ConfigID = 956;
            Form.GridDown.Columns.Add(HHColumn.CtypeColumn("cusercode,cfullname", "", "ctypeid", true, true));
            Column inC = HHColumn.AcTotalColumn("流入", "runin", true, true);
            // The summary row shows a total for the inflow and outflow columns.
            inC.SummaryKind = ColumnSummaryKind.Sum;
            Form.GridDown.Columns.Add(inC);
            Column outC = HHColumn.AcTotalColumn("流出", "runout", true, true);
            outC.SummaryKind = ColumnSummaryKind.Sum;
            Form.GridDown.Columns.Add(outC);
        }
        public void IniPage()
        {
            Form.Title = "现金流量准备";            
            Form.PageTitle.Text = "现金流量准备";
            IniGridUp();
            IniGridDown();
        }
        #endregion

        #region 事件
        /// <summary>
        /// Columns are built before any handler is attached. Both grids share the rendering and
        /// double-click handlers, so double-clicking the lower grid also allocates the upper grid's
        /// selected line.
        /// </summary>
        internal void DoLoading(object sender, EventArgs e)
        {
            IniPage();
            Form.GridUp.SelectionChanged += new EventHandler(DoRowChanged);
            Form.GridUp.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(DoBillGridRowRendering);
            Form.GridDown.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(DoBillGridRowRendering);            
            Form.GridUp.RowDoubleClick += new EventHandler(DoCashRun);
            Form.GridDown.RowDoubleClick += new EventHandler(DoCashRun);
            Form.GridUp.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoPopopMenuLoaded);
            ReportCommon.HideRightClick(Form.GridDown, "复制");
            // When the page parameter SingeCashPrePare is 1, the period label and the query button
            // are hidden; any other value leaves them visible.
            Form.LbPer.IsVisible = PageParams.GetValue<int>("SingeCashPrePare") != 1;
            Form.bQuery.IsVisible  = PageParams.GetValue<int>("SingeCashPrePare") != 1;
            ReportCommon.SetGridOptions(Form.GridUp, false);
            ReportCommon.HideRightClick(Form.GridUp, "过滤");


        }
        /// <summary> 当切换行是进行处理
        /// </summary>
        void DoRowChanged(object sender, EventArgs e)
        {
            IHashObject rowData = Form.GridUp.SelectedRowData;
            // With nothing selected the lower grid is left as it was and still shows the previous
            // line's amounts.
            if (rowData == null)
            {
                return;
            }
            IHashObject record = new HashObject();
            // These three keys form the lookup record QueryDownData receives; DoLoaded and DoQuery
            // build the same record, and RefreshData builds it with empty-string defaults.
            record["vchcodestr"] = rowData.GetValue<string>("vchcode");
            record["atypeidstr"] = rowData.GetValue<string>("ftypeid");
            record["dlyorder"] = rowData.GetValue<string>("dlyorder");
            LoadBasciInfoData(record);
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            // An empty upper grid means the configured cash-flow accounts have no data, so the
            // user is told and the form is closed.
            if (Form.GridUp.RecordCount < 1)
            {
                GraspMessageBox.Show("所配置现金流量科目对应数据库中无数据！");
                Form.Close();
            }
            UpdateLabel();
            IHashObject rowData = Form.GridUp.SelectedRowData;
            if (rowData == null)
            {
                return;
            }
            IHashObject record = new HashObject();
            record["vchcodestr"] = rowData.GetValue<string>("vchcode");
            record["atypeidstr"] = rowData.GetValue<string>("ftypeid");
            record["dlyorder"] = rowData.GetValue<string>("dlyorder");
            LoadBasciInfoData(record);
            // Distributing and grouping are switched on only after the first load. DoLock and
            // DoCashRun refuse to act while the grid is grouped or summed.
            Form.GridUp.AllowDistributing = true;
            Form.GridUp.AllowGrouping = true;
        }
        public void LoadBasciInfoData(IHashObject RowData)
        {
            // The lower grid is replaced only inside the callback, so until the result arrives it
            // keeps showing the earlier rows.
            this.Service.QueryDownData(RowData, delegate(IList Result)
            {
                Form.GridDown.DataSource = Result;
            });
        }
        internal void DoFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BusinessComm.WriteLog(Form.Title, "关闭", "", 0);
        }
        void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // Each menu entry is described as a hash object and then turned into a MenuItem. There
            // is one entry: refresh data, bound to F5 and starting a new group.
            IList<IHashObject> collection = new List<IHashObject>();
            collection.Add(new HashObject(
                new string[] { "text", "shortcut", "begingroup", "IsEnabled" },
                new object[] { "刷新数据", Shortcut.F5, true, true }));
            PopupMenu SourceMenu = e.PopupMenu;
            for (int i = 0; i < collection.Count; i++)
            {
                IHashObject rowData = collection[i];
                MenuItem Item = new MenuItem();
                Item.BeginGroup = rowData.GetValue<bool>("begingroup");
                Item.Text = rowData.GetValue<string>("text");
                Item.Shortcut = rowData.GetValue<Shortcut>("shortcut");
                Item.IsEnabled = rowData.GetValue<bool>("IsEnabled");
                // The Click handler is attached before the duplicate check. CheckContainsMenuItem
                // stops the item from being added again each time the menu is loaded.
                Item.Click += new EventHandler(GridPopopMenuClick);
                if (!ClientBillUtils.CheckContainsMenuItem(SourceMenu, Item))
                {
                    SourceMenu.Items.Add(Item);
                }
            }
        }
        void GridPopopMenuClick(object sender, EventArgs e)
        {
            MenuItem Item = sender as MenuItem;
            // Dispatch is by the item's text, so the case label must match exactly the text given
            // in DoPopopMenuLoaded.
            switch (Item.Text)
            {
                case ("刷新数据"):
                    RefreshData();
                    break;
            }
        }
        internal void DoF5(object sender, EventArgs e)
        {
            RefreshData();
        }
        /// <summary> 更新包括查询区间的LABEL
        /// </summary>
        public void UpdateLabel()
        {
            // For example, datestart "1" and dateend "3" produce 查询期间:1月至3月.
            Form.LbPer.Text = "查询期间:" + PageParams.GetValue<string>("datestart") + "月至" + PageParams.GetValue<string> ("dateend") + "月";
        }
        internal void DoBillGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            DoRowRendering(sender, e);
        }
        void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows of the upper grid are coloured by their own cashrunover flag. Every row of the
            // lower grid takes the flag of the upper grid's selected row, so the whole lower grid
            // shares one colour. The check relies on the upper grid's Name being GridUp.
            IHashObject rowData = ((XWGrid)sender).Name == "GridUp" ?
            (IHashObject)e.RowData : Form.GridUp.SelectedRowData;
            if (rowData == null)
            {
                return;
            }
            string cashrunover = rowData.GetValue<string>("cashrunover");
            if (cashrunover == "1")
            {
                // The colour is given as a hex RGB string.
                e.BackColor = "8080C0";
            }
        }

        internal void DoQuery(object sender, EventArgs e)
        {
            // CachSelAction collects new query criteria in a modal dialog, and the reload runs
            // only when its Ok event fires.
            CachSelAction action = new CachSelAction();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject Result = action.result;
                // The chosen criteria go into PageParams, which UpdateLabel and the RefreshPage
                // call below both read.
                Result.CopyTo(PageParams);
                UpdateLabel();
                // Row and page are captured before the reload so the same position can be selected
                // again once the new page arrives.
                int rowindex = Form.GridUp.SelectedRowIndex;
                int PageIndex = Form.GridUp.Pager.PageIndex;
                Form.GridUp.Pager.RefreshPage(PageParams, PageIndex, delegate()
                {
                    ReportCommon.SelectOldIndex(Form.GridUp, rowindex);
                    IHashObject rowData = Form.GridUp.SelectedRowData;
                    if (Form.GridUp.RecordCount < 1)
                    {
                        // With no records the lower grid is cleared; otherwise it would keep
                        // showing the amounts of a line that is gone.
                        Form.GridDown.DataSource = null;
                    }                    
                    if (rowData == null)
                    {
                        return;
                    }
                    IHashObject record = new HashObject();
                    record["vchcodestr"] = rowData.GetValue<string>("vchcode");
                    record["atypeidstr"] = rowData.GetValue<string>("ftypeid");
                    record["dlyorder"] = rowData.GetValue<string>("dlyorder");
                    LoadBasciInfoData(record);
                });
            };
            action.ExecuteModal();
        }
        /// <summary>刷新
        /// </summary>
        public void RefreshData()
        {
            int rowindex = Form.GridUp.SelectedRowIndex;
            int PageIndex = Form.GridUp.Pager.PageIndex;
            Form.GridUp.Pager.RefreshPage(PageParams, PageIndex, delegate()
            {
                ReportCommon.SelectOldIndex(Form.GridUp, rowindex);
                IHashObject rowData = Form.GridUp.SelectedRowData;
                // Unlike the other loaders, RefreshData still queries the lower grid when nothing
                // is selected, sending empty strings for all three keys.
                if (rowData == null)
                {
                    rowData = new HashObject();
                }
                IHashObject record = new HashObject();
                record["vchcodestr"] = rowData.GetValue<string>("vchcode","");
                record["atypeidstr"] = rowData.GetValue<string>("ftypeid","");
                record["dlyorder"] = rowData.GetValue<string>("dlyorder","");
                LoadBasciInfoData(record);
            });
            
        }
        internal void DoViewBill(object sender, EventArgs e)
        {
            // Viewing the voucher needs its own permission. UIUtils.CheckError stops the handler
            // when LimitUtils.Limit refuses.
            UIUtils.CheckError(!LimitUtils.Limit(1409, OperatorLimit.canOpen, 1));
            if (!AppUtilsClient.CheckGridRow(Form.GridUp, -1, 0))
            {
                return;
            }
            int Fchcode = Form.GridUp.SelectedRowData.GetValue<int>("vchcode", 0);
            // Opens the voucher of the selected line in view state; vchcode is read with a default
            // of 0.
            VoucherHelp.CallFormVoucher(Fchcode,BillOpenState.lbsView,0,true,1,0);
        }
        internal void DoLock(object sender, EventArgs e)
        {
            XWGridState gridState = Form.GridUp.XWGridState;
            UIUtils.CheckError(gridState == XWGridState.rgsGroup, "分组状态时,不能操作！");
            UIUtils.CheckError(gridState == XWGridState.rgsSum, "合并状态时,不能操作！");
            if (!AppUtilsClient.CheckGridRow(Form.GridUp, -1, 0))
            {
                return;
            }
            int vchcode = Form.GridUp.SelectedRowData.GetValue<int>("vchcode", 0);
            string typeid = Form.GridUp.SelectedRowData.GetValue<string>("ftypeid");
            int islcked = Form.GridUp.SelectedRowData.GetValue<int>("islcked");
            int dlyorder = Form.GridUp.SelectedRowData.GetValue<int>("dlyorder");
            string cashdesc = Form.GridUp.SelectedRowData.GetValue<string>("cashdesc");
            // Toggles the flag: 0 becomes 1, and any other value becomes 0.
            islcked = (islcked == 0 ? 1 : 0);
            Service.SetLock(vchcode, islcked, dlyorder, typeid, cashdesc, delegate()
            {
                // Row index and page are read after the service call completes. The current page
                // is then reloaded so the lock column shows the new state.
                int rowindex = Form.GridUp.SelectedRowIndex;
                int PageIndex = Form.GridUp.Pager.PageIndex;
                Form.GridUp.Pager.RefreshPage(PageParams, PageIndex, delegate()
                {
                    ReportCommon.SelectOldIndex(Form.GridUp, rowindex);
                });

            });


        }
        internal void DoCashRun(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(Form.GridUp, -1, 0))
            {
                return;
            }
            int islcked = Form.GridUp.SelectedRowData.GetValue<int>("islcked");
            // The checks run in order: locked line, then a voucher the service reports as marked
            // wrong, then grouped or summed grid state. Any failure stops the allocation before a
            // log entry is written.
            UIUtils.CheckError(islcked == 1, "该凭证已被锁定，不能进行现金流量分配！");
            int vchcode = Form.GridUp.SelectedRowData.GetValue<int>("vchcode", 0);
            UIUtils.CheckError(Service.IsErrorFDlyNdx(vchcode), "该凭证已经被标错,不能进行现金流量分配！");
            XWGridState gridState = Form.GridUp.XWGridState;
            UIUtils.CheckError(gridState == XWGridState.rgsGroup, "分组状态时,不能操作！");
            UIUtils.CheckError(gridState == XWGridState.rgsSum, "合并状态时,不能操作！");
            BusinessComm.WriteLog(Form.Title, "现金流量分配", "", 0);
            IHashObject record = new HashObject();
            // In this record vchcodestr and dlyorder are stored as ints, while the lower-grid
            // lookup stores them as strings.
            record["vchcodestr"] = Form.GridUp.SelectedRowData.GetValue<int>("vchcode", 0);
            record["atypeidstr"] = Form.GridUp.SelectedRowData.GetValue<string>("ftypeid");
            record["dlyorder"] = Form.GridUp.SelectedRowData.GetValue<int>("dlyorder");
            // cashtotal is the net amount: debit 500 with credit 0 gives 500, and debit 0 with
            // credit 300 gives -300.
            record["cashtotal"] = Form.GridUp.SelectedRowData.GetValue<decimal>("jfcash") -Form.GridUp.SelectedRowData.GetValue<decimal>("dfcash");
            record["cashdesc"] = Form.GridUp.SelectedRowData.GetValue<string>("cashdesc");
            record["pzdate"] = Form.GridUp.SelectedRowData.GetValue<string>("pzdate");
            CashRunFPAction action = new CashRunFPAction();
            // The record reaches CashRunFPAction through its PageParams. When that form closes
            // this page is refreshed, so new allocations appear in both grids.
            record.CopyTo(action.PageParams);
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                this.RefreshData();
            };
            action.ExecuteModal();
        }
        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx help = new HelpOcx();
            // Opens the help topic named after this page's title.
            help.UseHelpChm("现金流量准备");
        }
        #endregion

        #region 创建
        public uCashPrepareAction(uCashPrepareForm form) : base(form) { }
        public uCashPrepareAction() { }
        protected override uCashPrepareForm CreateForm()
        {
            // The layout comes from the gaml resource, and Form's grids, label and query button
            // are taken from it.
            return GamlReader.LoadForm<uCashPrepareForm>("Report/finance/uCashPrepare.gaml");
        }
        #endregion
    }
}
