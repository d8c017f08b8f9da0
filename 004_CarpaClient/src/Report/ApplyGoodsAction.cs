/*
 * Runs a two-grid report screen for requisition bills: the upper BillGrid pages bill headers, and
 * the lower GoodsGrid pages the goods lines of whichever bill is selected, keyed by its vchcode in
 * PageParams. Loading builds both grids' columns, then wires grid events, so a selection change
 * reloads the goods page and recomputes button and audit-panel state from the selected row's
 * fields. Audit mode is decided by a server query and kept in AuditState's visibility, which
 * several column, filter and button rules read. Bill actions call the service asynchronously and,
 * in their callbacks, refresh the bill grid on its current page, reselect the old row index and
 * reload its goods. PageParams (audtype, vchcode, filter and query results), showMode and
 * filterEdit are the state shared between these steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;
using CarpaClient.BillRunner;

using CarpaClientScheme.Report;
using CarpaClient.Vch;
using MenuItem = Galbenia.Windows.Controls.MenuItem;

namespace CarpaClient.Report
{
    /// <summary>
    /// Screen controller tying ApplyGoodsForm to ApplyGoodsServiceProxy through ReportBase; every
    /// method reaches the controls through Form and the server through Service.
    /// </summary>
    public class ApplyGoodsAction : ReportBase<ApplyGoodsForm, ApplyGoodsServiceProxy>
    {
        /// <summary>
        /// Set to 0 by IniPage so IniGridData builds the goods columns, and to 1 by RefurbishData;
        /// IniGridData is the only method shown that reads it.
        /// </summary>
        int showMode;

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Paired with LimitType below; both are overrides the base class asks for, and this one
        /// returns the fixed value 491.
        /// </summary>
        public override int Limit()
        {
            return 491;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Brower;
        }

        /// <summary>
        /// Load handler: IniPage builds the columns, buttons and audtype first, and only then are
        /// the grid events attached, so the BeforeDataBind, double-click, popup-menu and Loaded
        /// handlers run against fully built columns.
        /// </summary>
        internal void DoLoading(object sender, EventArgs e)
        {
            IniPage();
            // Name used by the print component for this report.
            Form.PrintReport.ReportName = "要货申请查询";
            // Fires before each goods bind, so the derived unit, barcode and unit-quantity columns
            // are refilled on every page load of the goods grid.
            Form.GoodsGrid.BeforeDataBind += DoGoodsGridBeforeDataBind;
            Form.BillGrid.RowDoubleClick += DoBillGridRowDoubleClick;
            // The same popup handler serves both grids, so each grid's context menu gets the same
            // refresh entry.
            Form.BillGrid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoPopopMenuLoaded);
            Form.GoodsGrid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoPopopMenuLoaded);
            Form.GoodsGrid.Loaded += new RoutedEventHandler(DoGridLoaded);
        }

        /// <summary>
        /// First-time setup: resets showMode to 0 so the goods columns get built, builds both
        /// grids, sets the buttons, then records the audit mode for the server query.
        /// </summary>
        public void IniPage()
        {
            showMode = 0;
            IniGridData();
            InitBtn();
            // Read after IniGridData, which has just set AuditState's visibility from
            // CheckAuditBill; audtype is 1 in audit mode and 0 otherwise.
            var audtype = this.Form.AuditState.IsVisible ? 1 : 0;
            this.PageParams["audtype"] = audtype;
        }

        /// <summary>
        /// Recomputes button and audit-panel state from the selected bill. With no selection
        /// GetFieldValue returns 0, so the state test alone would enable bBuild; the empty-grid
        /// test after it turns it off again.
        /// </summary>
        public void InitBtn()
        {
            if (this.Form.bBuild.IsVisible)
            {
                // bBuild is enabled only for state 0; a row with state 1 or 2 disables it. Its
                // enabled state is only touched while the button is visible.
                this.Form.bBuild.IsEnabled = GetFieldValue("state") == 0 ? true : false;
            }
            // The count of rows from SaveData serves as the empty-grid test; zero rows always
            // leaves bBuild disabled, whatever the state test set.
            IList list = this.Form.BillGrid.SaveData();
            if (list.Count <= 0)
            {
                this.Form.bBuild.IsEnabled = false;
            }

            if (this.Form.AuditState.IsVisible)
            {
                // auditstate -1 marks a bill outside the audit flow, so the panel is hidden for it
                // and shown for 0, 1 or 2.
                this.Form.AuditPanel.IsVisible = GetFieldValue("auditstate") == -1 ? false : true;
                SetBtnStateAudit();
                AuditBtnState();
            }
            else
            {
                // Without audit mode, the panel and the audit button are turned off regardless of
                // the selected row.
                this.Form.AuditPanel.IsVisible = false;
                this.Form.bAudit.IsEnabled = false;
            }
        }

        /// <summary>
        /// AuditState visibility must be set before IniBillGridData, because the auditstate and
        /// inputname2 to inputname5 columns take their visibility from it while being built.
        /// </summary>
        public void IniGridData()
        {
            this.Form.AuditState.IsVisible = CheckAuditBill();
            IniBillGridData();
            if (showMode == 0)
            {
                IniGoodsGridData();
            }

        }

        /// <summary>
        /// Asks the service for audit settings using the filter fragment "and inputN &gt; 1". Audit
        /// mode is on only when the first returned row has cnt exactly 1; a null or empty list, or
        /// cnt 0 or 2, gives false.
        /// </summary>
        public bool CheckAuditBill()
        {
            IList list = Service.GetAudit("and inputN > 1");
            if (list == null || list.Count <= 0)
            {
                return false;
            }
            var hash = (IHashObject)list[0];
            if (hash.GetValue("cnt", 0) == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads the goods page for one bill by storing its vchcode in PageParams and refreshing
        /// the goods pager. Callers pass -1 when no bill is selected.
        /// </summary>
        public void LoadBasciInfoData(int vchcode)
        {
            this.PageParams["vchcode"] = vchcode;
            this.Form.GoodsGrid.Pager.RefreshPage(PageParams
                   , () =>
                   {
                       // Runs after the goods page arrives, so the audit panel and its labels
                       // match the row that is selected at that moment.
                       if (this.Form.bAudit.IsVisible)
                       {
                           this.Form.AuditPanel.IsVisible = GetFieldValue("auditstate") == -1 ? false : true;
                           SetBtnStateAudit();
                           AuditBtnState();
                       }
                       // A filter change leaves the dropdown that fired it in filterEdit, so focus
                       // goes back to that dropdown; every other reload focuses the bill grid.
                       if (filterEdit == null)
                       {
                           this.Form.BillGrid.Focus();
                       }
                       else
                       {
                           this.filterEdit.Focus();
                       }
                       // Cleared after each use, so only the reload that a filter change started
                       // returns focus to the dropdown.
                       filterEdit = null;
                   });
        }

        /// <summary>
        /// Builds the bill grid's columns under ConfigID 853. Several columns added with false as
        /// the third argument still carry fields read elsewhere: vchcode by the actions, icando by
        /// SetBtnStateAudit, levelcode and inputname1 to inputname5 by AuditBtnState, and inputno
        /// by DoDelete.
        /// </summary>
        public void IniBillGridData()
        {
            this.Form.BillGrid.ConfigID = 853;
            this.Form.BillGrid.Columns.Add(HHColumn.DateColumn("单据日期", "date", true, true));
            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left));
            this.Form.BillGrid.Columns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            this.Form.BillGrid.Columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true));
            this.Form.BillGrid.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true));
            this.Form.BillGrid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "要货仓库编号,要货仓库全名", "ktypeid", true, true));
            // Print count column; its display handler blanks the text "0", so unprinted bills show
            // an empty cell.
            TextColumn col = (TextColumn)HHColumn.TextColumn("打印次数", "printqty", true, true, HorizontalAlignment.Left);
            col.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(GetDisplayText);
            this.Form.BillGrid.Columns.Add(col);
            this.Form.BillGrid.Columns.Add(HHColumn.QtyColumn("配送数量", "rationqty", true, true));
            this.Form.BillGrid.Columns.Add(HHColumn.QtyColumn("要货数量", "assqty", true, true));
            this.Form.BillGrid.Columns.Add(HHColumn.DateColumn("到货日期", "arrivaldate", true, true));
            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("传送标志", "isfaxed", false, true, HorizontalAlignment.Left));
            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("icando", "icando", false, true, HorizontalAlignment.Left));
            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("levelcode", "levelcode", false, true, HorizontalAlignment.Left));
            this.Form.BillGrid.Columns.Add(HHColumn.QtyColumn("验收数量", "acceptqty", true, true));
            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("摘要", "summary", true, true, HorizontalAlignment.Left));
            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("附加说明", "comment", true, true, HorizontalAlignment.Left));

            // State values 0, 1 and 2 are the ones DoFilterChange filters on. Checks elsewhere
            // treat state > 0 as finished, so 1 and 2 both block modify, delete and complete.
            DropDownColumn state = new DropDownColumn();
            state.DataField = "state";
            state.Caption = "状态";
            state.Items.Add(new ListItem() { Text = "未完成", Value = 0 });
            state.Items.Add(new ListItem() { Text = "已完成", Value = 1 });
            state.Items.Add(new ListItem() { Text = "强制完成", Value = 2 });
            this.Form.BillGrid.Columns.Add(state);

            // auditstate -1 is the value InitBtn and SetBtnStateAudit treat as outside the audit
            // flow; 0 to 2 are the audit stages.
            DropDownColumn auditstate = new DropDownColumn();
            auditstate.DataField = "auditstate";
            auditstate.Caption = "审核状态";
            // Visible only in audit mode; RefershBillGrid later resyncs this through
            // SetAuditColumn when the mode changes.
            auditstate.IsVisible = this.Form.AuditState.IsVisible;
            auditstate.Items.Add(new ListItem() { Text = "普通", Value = -1 });
            auditstate.Items.Add(new ListItem() { Text = "待审核", Value = 0 });
            auditstate.Items.Add(new ListItem() { Text = "审核中", Value = 1 });
            auditstate.Items.Add(new ListItem() { Text = "审核完成", Value = 2 });
            this.Form.BillGrid.Columns.Add(auditstate);

            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("一级审核人", "inputname1", false, true, HorizontalAlignment.Left));
            // The second to fifth approver columns follow the same AuditState flag that
            // SetAuditColumn later applies to IsVisible; the first approver column is left out of
            // that sync.
            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("二级审核人", "inputname2", this.Form.AuditState.IsVisible, true, HorizontalAlignment.Left));
            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("三级审核人", "inputname3", this.Form.AuditState.IsVisible, true, HorizontalAlignment.Left));
            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("四级审核人", "inputname4", this.Form.AuditState.IsVisible, true, HorizontalAlignment.Left));
            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("五级审核人", "inputname5", this.Form.AuditState.IsVisible, true, HorizontalAlignment.Left));

            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("inputno", "inputno", false, true, HorizontalAlignment.Left));
            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("inputno2", "inputno2", false, true, HorizontalAlignment.Left));
            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("inputno3", "inputno3", false, true, HorizontalAlignment.Left));
            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("inputno4", "inputno4", false, true, HorizontalAlignment.Left));
            this.Form.BillGrid.Columns.Add(HHColumn.TextColumn("inputno5", "inputno5", false, true, HorizontalAlignment.Left));
            this.Form.BillGrid.AllowFilter = false;
            this.Form.BillGrid.AllowDistributing = false;
            this.Form.BillGrid.AllowGrouping = false;
            this.Form.BillGrid.AllowCollapse = false;
            this.Form.BillGrid.ShowFooter = false;
            // Selecting a bill is what drives the goods reload and the button recomputation.
            this.Form.BillGrid.SelectionChanged += DoBillGridSelectionChanged;
            ReportCommon.SetReportMode(this.Form.BillGrid, 0);

        }

        /// <summary>
        /// Only the exact text "0" is replaced by an empty string; any other text, such as "2",
        /// passes through unchanged.
        /// </summary>
        void GetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            e.Text = e.Text == "0" ? "" : e.Text;
        }

        /// <summary>
        /// Builds the goods grid under ConfigID 854. The kwtype column is added only when
        /// SysData.TraDevVersion is 4, and sideqty gets true as its third argument only when it is
        /// 1. The unitqty, unitqty1, unitqty2 and unitbaseqty columns hold no data of their own;
        /// DoGoodsGridBeforeDataBind fills them from qty before each bind.
        /// </summary>
        public void IniGoodsGridData()
        {
            this.Form.GoodsGrid.ConfigID = 854;
            this.Form.GoodsGrid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
            if (SysData.TraDevVersion == 4)
            {
                this.Form.GoodsGrid.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true));
            }


            this.Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("单位", "uname", true, true, HorizontalAlignment.Left));
            this.Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("商品单位ID", "unit", false, true, HorizontalAlignment.Left));
            this.Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true, HorizontalAlignment.Left));
            var unit1 = HHColumn.TextColumn("辅助数量1", "unitqty1", true, true, HorizontalAlignment.Left);
            // unitqty1 and unitqty2 are built before each bind rather than read from the server,
            // and sorting is switched off on both.
            unit1.AllowSort = false;
            this.Form.GoodsGrid.Columns.Add(unit1);
            var unit2 = HHColumn.TextColumn("辅助数量2", "unitqty2", true, true, HorizontalAlignment.Left);
            unit2.AllowSort = false;
            this.Form.GoodsGrid.Columns.Add(unit2);
            this.Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("基本数量", "unitbaseqty", true, true, HorizontalAlignment.Left));

            this.Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("要货数量", "assqty", true, true));

            this.Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("qty", "qty", false, true));
            this.Form.GoodsGrid.Columns.Add(HHColumn.PriceColumn("单价", "price", true, true));
            this.Form.GoodsGrid.Columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
            this.Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("配送数量", "rationqty", true, true));

            this.Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("验收数量", "acceptqty", true, true));

            this.Form.GoodsGrid.Columns.Add(HHColumn.DiscountColumn("折扣", "discount", true, true));
            this.Form.GoodsGrid.Columns.Add(HHColumn.PriceColumn("折后单价", "discountprice", true, true));
            this.Form.GoodsGrid.Columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));

            this.Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("dlyorder", "dlyorder", false, true));
            this.Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("备注", "comment", true, true, HorizontalAlignment.Left));
            this.Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("条码", "barcode", true, true, HorizontalAlignment.Left));
            this.Form.GoodsGrid.Columns.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true));

            this.Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1 ? true : false, true));
            // Called here with false; DoGridLoaded later calls ReportVisbleDsfData with true once
            // the grid has loaded.
            ReportCommon.ReportIniGridDsfData(this.Form.GoodsGrid, false);
            this.Form.GoodsGrid.AllowDistributing = false;
            this.Form.GoodsGrid.AllowGrouping = false;
            this.Form.GoodsGrid.AllowCollapse = false;
        }

        /// <summary>
        /// Fills the derived columns of the page being bound: the unit name and barcode looked up
        /// from the unit field, then four unit-quantity columns computed from qty with the
        /// selectors -1, 1 and 2 and the default for unitbaseqty.
        /// </summary>
        public void DoGoodsGridBeforeDataBind(object sender, EventArgs e)
        {
            ReportCommon.GetGRIDUnitBarCode(sender, "unit", "name", "uname");
            ReportCommon.GetGRIDUnitBarCode(sender, "unit", "barcode", "barcode");
            ReportCommon.NewAddUnitQtyColumn(this.Form.GoodsGrid, "unitqty", "qty", -1);
            ReportCommon.NewAddUnitQtyColumn(this.Form.GoodsGrid, "unitqty1", "qty", 1);
            ReportCommon.NewAddUnitQtyColumn(this.Form.GoodsGrid, "unitqty2", "qty", 2);
            ReportCommon.NewAddUnitQtyColumn(this.Form.GoodsGrid, "unitbaseqty", "qty");
        }

        /// <summary>
        /// Full refresh, used by F5, the context menu and a successful delete. It re-asks the
        /// server for audit mode, resyncs the audit columns and audtype, reloads the bill grid on
        /// its current page, reselects the old row index and reloads that bill's goods, or passes
        /// -1 when nothing ends up selected.
        /// </summary>
        public void RefershBillGrid()
        {
            this.Form.AuditState.IsVisible = CheckAuditBill();
            int audtype = this.Form.AuditState.IsVisible ? 1 : 0;
            SetAuditColumn();
            this.PageParams["audtype"] = audtype;
            // Row index and page are captured before the refresh, because the reload would
            // otherwise leave the user on a different row.
            int rowindex = this.Form.BillGrid.SelectedRowIndex;
            int p = this.Form.BillGrid.Pager.PageIndex;
            this.Form.BillGrid.Pager.RefreshPage(PageParams, p, () =>
            {
                ReportCommon.SelectOldIndex(this.Form.BillGrid, rowindex);
                var data = this.Form.BillGrid.SelectedRowData;
                LoadBasciInfoData(data == null ? -1 : data.GetValue("vchcode", 0));
            }
            );
        }

        public void DoBillGridRowDoubleClick(object sender, EventArgs e)
        {
            DoBillView(sender, e);
        }

        /// <summary>
        /// The goods reload runs even with no selection, passing -1. The early return then skips
        /// InitBtn, so the buttons keep the state of the last selected bill.
        /// </summary>
        void DoBillGridSelectionChanged(object sender, EventArgs e)
        {
            var data = this.Form.BillGrid.SelectedRowData;
            this.LoadBasciInfoData(data == null ? -1 : data.GetValue("vchcode", 0));
            if (data == null)
            {
                return;
            }
            InitBtn();
        }

        /// <summary>
        /// Reads an int field of the selected bill, with 0 as the default in GetValue. With no
        /// selection it also returns 0, which callers read as state 0, auditstate 0 or vchcode 0.
        /// </summary>
        public int GetFieldValue(string fileName)
        {
            var currentRow = this.Form.BillGrid.SelectedRowData;
            if (currentRow == null)
            {
                return 0;
            }
            else
            {
                return currentRow.GetValue(fileName, 0);
            }
        }

        internal void DoBillGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            DoRowRendering(sender, e);
        }

        internal void DoGoodsGridRowRendering(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Makes Tab cycle through the form's controls instead of leaving the form.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            this.Form.TabNavigation = System.Windows.Input.KeyboardNavigationMode.Cycle;
        }

        #region 按钮事件

        /// <summary>
        /// Brings the auditstate and inputname2 to inputname5 columns in line with the current
        /// audit mode, setting both IsVisible and DesignVisible; a column that FindColumn cannot
        /// find is skipped.
        /// </summary>
        public void SetAuditColumn()
        {
            var col = this.Form.BillGrid.FindColumn("auditstate");
            if (col != null)
            {
                col.IsVisible = this.Form.AuditState.IsVisible;
                col.DesignVisible = this.Form.AuditState.IsVisible;
            }

            var col2 = this.Form.BillGrid.FindColumn("inputname2");
            if (col2 != null)
            {
                col2.IsVisible = this.Form.AuditState.IsVisible;
                col2.DesignVisible = this.Form.AuditState.IsVisible;
            }

            var col3 = this.Form.BillGrid.FindColumn("inputname3");
            if (col3 != null)
            {
                col3.IsVisible = this.Form.AuditState.IsVisible;
                col3.DesignVisible = this.Form.AuditState.IsVisible;
            }
            var col4 = this.Form.BillGrid.FindColumn("inputname4");
            if (col4 != null)
            {
                col4.IsVisible = this.Form.AuditState.IsVisible;
                col4.DesignVisible = this.Form.AuditState.IsVisible;
            }
            var col5 = this.Form.BillGrid.FindColumn("inputname5");
            if (col5 != null)
            {
                col5.IsVisible = this.Form.AuditState.IsVisible;
                col5.DesignVisible = this.Form.AuditState.IsVisible;
            }
        }


        /// <summary>
        /// Shows the columns that IniGoodsGridData set up with ReportIniGridDsfData, now that the
        /// goods grid has loaded.
        /// </summary>
        void DoGridLoaded(object sender, EventArgs e)
        {
            ReportCommon.ReportVisbleDsfData(this.Form.GoodsGrid, true);
        }

        /// <summary>
        /// Opens the query dialog modally. Its input mode uses the Larger data mode with the unit,
        /// check-unit and side-unit options, and the dialog's product selector is given one extra
        /// unit once the form loads.
        /// </summary>
        internal void DoQuery(object sender, EventArgs e)
        {
            var action = new InputOrderPageAction();
            var mode = new InputMode();
            mode.DataMode = InputDataMode.Larger;
            mode.Units.Add(InputUnit.Unit);
            mode.Units.Add(InputUnit.CheckUnit);
            mode.Units.Add(InputUnit.SideUnit);
            action.PageParams["mode"] = mode;
            action.Form.Loaded += (sender1, e1) =>
            {
                var ptypeControl = action.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ptype");
                ptypeControl.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(ptypeControl.TypeName, ptypeControl.ModeName);
                ptypeControl.Mode.Units.Add(GraspControls.Tc.SelectorUnit.WELATIONSIDE);
                // The warehouse and handler selectors are relabelled to fit this report.
                action.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype").Label = "要货仓库";
                action.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Etype").Label = "经 手 人";
            };
            action.Form.Ok += (sender1, e1) =>
            {
                var result = action.result;
                // Dialog results are merged into PageParams, overwriting matching keys; audtype is
                // set again after the copy, so the screen's own audit mode always wins.
                result.CopyTo(PageParams);
                var audtype = this.Form.AuditState.IsVisible ? 1 : 0;
                this.PageParams["audtype"] = audtype;
                int rowindex = this.Form.BillGrid.SelectedRowIndex;
                int p = this.Form.BillGrid.Pager.PageIndex;
                // Reloads on the current page and reselects the old index. InitBtn runs inside the
                // callback, so the buttons reflect the row selected after the reload.
                this.Form.BillGrid.Pager.RefreshPage(PageParams, p, () =>
                {
                    ReportCommon.SelectOldIndex(this.Form.BillGrid, rowindex);
                    var data = this.Form.BillGrid.SelectedRowData;
                    LoadBasciInfoData(data == null ? -1 : data.GetValue("vchcode", 0));
                    InitBtn();
                }
                );
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Opens an empty bill of vchtype 147 in Add mode; vchcode 0 stands for a bill that has no
        /// code yet.
        /// </summary>
        internal void DoAdd(object sender, EventArgs e)
        {
            
            IHashObject param = new HashObject();
            param["vchtype"] = 147;
            param["vchcode"] = 0;
            ShowBillHelper.ShowBill(param, BillOpenState.Add, null);
        }

        /// <summary>
        /// Asks the server whether the selected bill may be edited, then checks the returned first
        /// row. A finished state, auditstate 1, auditstate 2 with a non-zero auditfinished, or a
        /// non-zero rationqty each has its own message. For example, auditstate 2 with
        /// auditfinished 0 passes the audit check. DisBillState opens the bill in Modify mode after
        /// these checks.
        /// </summary>
        internal void DoModify(object sender, EventArgs e)
        {
            if (this.Form.BillGrid.SelectedRowData == null)
            {
                return;
            }
            try
            {
                var vchcode = GetFieldValue("vchcode");
                Service.CanBillModefy(vchcode, lists =>
                {
                    IHashObject data = (IHashObject)lists[0];
                    UIUtils.CheckError(data.GetValue<int>("state") > 0, "这张单据已经被完成，不能修改，请选择[查看单据]!");
                    UIUtils.CheckError(data.GetValue<int>("auditstate") == 1 || (data.GetValue<int>("auditstate") == 2 && data.GetValue<int>("auditfinished") != 0), "单据审核中或审核完成，不能进行修改！");
                    UIUtils.CheckError(data.GetValue<int>("rationqty") != 0, "这张单据已经被调用，不能修改！");

                    this.DisBillState(BillOpenState.Modify);
                });

            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    UIUtils.CheckAlert(true, ex.Message);
                    return;
                }
            }
        }

        /// <summary>
        /// Checks the selected row locally, asks for confirmation, logs the action, then asks the
        /// server to delete by vchcode. A result of 0 refreshes the grid and buttons; -1 goes to
        /// the shared bill error display; -817 to -821 each map to a specific message.
        /// </summary>
        internal void DoDelete(object sender, EventArgs e)
        {
            var data = this.Form.BillGrid.SelectedRowData;
            try
            {
                if (data == null)
                {
                    return;
                }
                AppUtilsClient.CheckActiveThrowMessage();
                string cnm = data.GetValue<string>("inputno");
                decimal rationqty = data.GetValue<decimal>("rationqty");
                UIUtils.CheckError(GetFieldValue("state") > 0, "这张单据已经完成，不能被删除！");
                // In audit mode, a bill at auditstate 0 or 1 can be deleted only by the user whose
                // id equals its inputno. For example, inputno "A" with current user "B" is
                // refused, while the same bill at auditstate 2 skips this check.
                UIUtils.CheckError(this.Form.AuditState.IsVisible && (GetFieldValue("auditstate") == 0 || GetFieldValue("auditstate") == 1) && UserInfo.UserID != cnm, "这张单据只能由制单人删除！");
                UIUtils.CheckError(rationqty != 0, "这张单据已经被调用，不能删除！");

                string message = "删除后，数据不能进行恢复，您确定要删除？";
                GraspMessageBox.Confirm(message, Ok =>
                {
                    if (!Ok)
                    {
                        return;
                    }
                    // Local flag set by the delete callback; the refresh at its end runs only for
                    // result 0.
                    bool beDeleted = false;
                    int vchcode = data.GetValue<int>("vchcode");
                    BusinessComm.WriteLog("要货申请单", "删除", "");
                    IHashObject param = new HashObject();
                    param["vchcode"] = vchcode;
                    Service.DeleteApplyGoodsNdx(param, result =>
                    {
                        if (result == 0)
                        {
                            beDeleted = true;
                        }
                        if (result == -1)
                        {
                            IHashObject hash = new HashObject();
                            // Empty type ids plus the bill's vchtype and vchcode are the context
                            // the shared error display is given for a -1 result.
                            hash["ptypeid"] = string.Empty;
                            hash["btypeid"] = string.Empty;
                            hash["atypeid"] = string.Empty;
                            hash["ktypeid"] = string.Empty;
                            hash["vchtype"] = 147;
                            hash["vchcode"] = vchcode;
                            BusinessComm.ShowBillErrorMessage(result, hash);
                        }

                        UIUtils.CheckError(result == -817, "单据已经开始审核或已经审核完成，不能删除！");
                        UIUtils.CheckError(result == -818, "这张单据已经上传，不能删除！");
                        UIUtils.CheckError(result == -819, "这张单据已经被调用，不能删除！");
                        UIUtils.CheckError(result == -820, "这张单据已经完成，不能被删除！");
                        UIUtils.CheckError(result == -821, "这张单据不存在或已经被删除，不能被删除！");

                        if (beDeleted)
                        {
                            RefershBillGrid();
                            InitBtn();
                        }
                    }
                        );

                });
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    UIUtils.CheckAlert(true, ex.Message);
                    return;
                }
            }
        }

        /// <summary>
        /// Force-completes the selected bill. The local check refuses any state above 0; the
        /// server's result is 0 on success and -1, -2 or -3 for the failure cases.
        /// </summary>
        internal void DoComplete(object sender, EventArgs e)
        {
            if (this.Form.BillGrid.SelectedRowData == null)
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            try
            {
                UIUtils.CheckError(GetFieldValue("state") > 0, "对不起，这张单据已经完成！");
                var vchcode = GetFieldValue("vchcode");
                var param = new HashObject();
                param["vchcode"] = vchcode;
                Service.ModiyApplyGoods(param, result =>
                {
                    UIUtils.CheckError(result == -1, "强制完成失败！请稍后再试！");
                    UIUtils.CheckError(result == -2, "对不起，这张单据已经完成！");
                    UIUtils.CheckError(result == -3, "对不起，这张单据不存在或已经被删除！");
                    if (result == 0)
                    {
                        string message = "强制完成成功,按确认继续！";
                        // The refresh waits until the user closes the success message, then
                        // reloads the same page, reselects the row and resets the audit button to
                        // disabled with its plain text, because a completed bill leaves the audit
                        // flow.
                        GraspMessageBox.Show(message, (() =>
                            {
                                var audtype = this.Form.AuditState.IsVisible ? 1 : 0;
                                this.PageParams["audtype"] = audtype;
                                int rowindex = this.Form.BillGrid.SelectedRowIndex;
                                int p = this.Form.BillGrid.Pager.PageIndex;
                                this.Form.BillGrid.Pager.RefreshPage(PageParams, p, () =>
                                {
                                    ReportCommon.SelectOldIndex(this.Form.BillGrid, rowindex);
                                    this.Form.bAudit.Text = "审核";
                                    this.Form.bAudit.IsEnabled = false;
                                    var data = this.Form.BillGrid.SelectedRowData;
                                    LoadBasciInfoData(data == null ? -1 : data.GetValue("vchcode", 0));
                                });
                            }));
                    }
                });
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    UIUtils.CheckAlert(true, ex.Message);
                    return;
                }
            }
        }

        /// <summary>
        /// Creates a delivery-draft request from the selected bill. LimitUtils.Limit(149, Brower)
        /// runs before the try block, and nothing is sent when the goods grid has no selected row.
        /// </summary>
        internal void DoBuild(object sender, EventArgs e)
        {
            IHashObject orderhash = this.Form.BillGrid.SelectedRowData;
            if (orderhash == null)
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            LimitUtils.Limit(149, OperatorLimit.Brower);
            try
            {
                int vchcode = GetFieldValue("vchcode");
                IHashObject first = this.Form.GoodsGrid.SelectedRowData;
                if (first != null)
                {
                    IList list = new List<IHashObject>();
                    IHashObject hash = new HashObject();
                    // The ptypeid is taken from goods row 0, not from the selected goods row; the
                    // detail hash built here only feeds ClientBillUtils.GetComment, whose text
                    // becomes the draft summary.
                    hash["ptypeid"] = this.Form.GoodsGrid.GetRowData(0).GetValue<string>("ptypeid");
                    hash["atypeid"] = "";
                    list.Add(hash);
                    IHashObject detail = new HashObject();
                    detail["atypeid"] = "";
                    detail["details"] = list;
                    detail["btypeid"] = "";
                    detail["etypeid"] = orderhash.GetValue<string>("etypeid");
                    detail["ktypeid"] = orderhash.GetValue<string>("ktypeid");
                    detail["vchtype"] = 149;
                    detail["total"] = this.Form.BillGrid.SelectedRowIndex;
                    string comment = ClientBillUtils.GetComment(detail);
                    IHashObject item1 = new HashObject();
                    item1["summary"] = comment;
                    item1["vchcode"] = vchcode;
                    // The request sends the summary, the bill's vchcode and the client MAC address
                    // from AppUtilsClient.
                    item1["MacAddress"] = AppUtilsClient.MacAddress;
                    Service.InsertDraf(item1, result =>
                    {
                        // Results -1 to -4 each have their own message; the success message
                        // follows these checks.
                        UIUtils.CheckError(result == -1, "生成失败，请稍后重试。");
                        UIUtils.CheckError(result == -2, "这张单据采用分级审核，现在还没有审核完，不能生成配送单！");
                        UIUtils.CheckError(result == -3, "对不起，这张单据已经完成，不能再生成配送！");
                        UIUtils.CheckError(result == -4, "对不起，这张单据不存在或已经被删除，不能再生成配送！");

                        GraspMessageBox.Show("成功生成配送单草稿");
                    }
                        );
                }
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    UIUtils.CheckAlert(true, ex.Message);
                }
            }
        }

        /// <summary>
        /// The button's current text decides the server operation: "反审核" sends nwork 3, any other
        /// text sends 4. SetBtnStateAudit sets that text from the row's icando, so text and mode
        /// stay linked.
        /// </summary>
        internal void DoAudit(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.Form.BillGrid, -1, 0))
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            var nwork = this.Form.bAudit.Text == "反审核" ? 3 : 4;
            AuditOrOpposition(nwork);
        }

        /// <summary>
        /// Sends nwork, the selected vchcode and the current user id to the audit service. On
        /// success with nwork 4 the button text flips and data refreshes after the message closes;
        /// with nwork 3 the text flips straight back.
        /// </summary>
        public void AuditOrOpposition(int nwork)
        {
            var param = new HashObject();
            param["nwork"] = nwork;
            param["vchcode"] = GetFieldValue("vchcode");
            param["operator"] = UserInfo.UserID;
            Service.ApplyGoodsAudit(param, result =>
            {
                if (result == 0)
                {
                    if (nwork == 4)
                    {
                        string message = "审核成功！";
                        GraspMessageBox.Show(message, () =>
                            {
                                this.Form.bAudit.Text = "反审核";
                                RefurbishData();
                            });
                    }
                    else if (nwork == 3)
                    {
                        this.Form.bAudit.Text = "审核";
                    }
                }
                // Runs for every result, success or failure, so an audit success refreshes once
                // here and once more after its message is closed.
                RefurbishData();
                // The remaining codes are -101, -102, -200 to -203, -1 and -2, each with its own
                // message.
                UIUtils.CheckError(result == -101, "审核人与操作员不是同一人，不能反审核!");
                UIUtils.CheckError(result == -102, "您没有这种单据这一级的审核权限!");
                UIUtils.CheckError(result == -200, "单据已审核完成！");
                UIUtils.CheckError(result == -201, "单据已传送，不能再审核或者反审核！");
                UIUtils.CheckError(result == -202, "单据已使用,不能再审核或者反审核！");
                UIUtils.CheckError(result == -203, "单据已完成！不能再审核或者反审核！");
                UIUtils.CheckError(result == -1, "该单据已被删除！");
                UIUtils.CheckError(result == -2, "您没有这种单据的审核权限！");
            });
        }

        /// <summary>
        /// Reloads the bill grid on its current page with the form's PageParams, reselects the old
        /// row and reloads its goods. showMode becomes 1 here. InitBtn is called after RefreshPage
        /// returns, outside the callback.
        /// </summary>
        public void RefurbishData()
        {
            showMode = 1;
            int rowindex = this.Form.BillGrid.SelectedRowIndex;
            int p = this.Form.BillGrid.Pager.PageIndex;
            this.Form.BillGrid.Pager.RefreshPage(this.Form.BillGrid.Form.PageParams, p, () =>
            {
                ReportCommon.SelectOldIndex(this.Form.BillGrid, rowindex);
                LoadBasciInfoData(GetFieldValue("vchcode"));
            });
            InitBtn();
        }

        internal void DoBillView(object sender, EventArgs e)
        {
            DisBillState(BillOpenState.View);
        }

        /// <summary>
        /// Opens the selected bill in the given state after CheckGridRow's guard, setting vchtype
        /// 147 on the row data before handing it to ShowBill.
        /// </summary>
        public void DisBillState(BillOpenState state)
        {
            if (!AppUtilsClient.CheckGridRow(this.Form.BillGrid, -1, 0))
            {
                return;
            }
            IHashObject data = this.Form.BillGrid.SelectedRowData;
            data["vchtype"] = 147;
            ShowBillHelper.ShowBill(data, state, null);
        }

        /// <summary>
        /// The dropdown that started the latest filter reload. LoadBasciInfoData returns focus to
        /// it and then sets it back to null.
        /// </summary>
        DropDownEdit filterEdit = null;
        /// <summary>
        /// Builds the server filter from two dropdowns. The audit-state part is used only in audit
        /// mode: index 0 means none and indexes 1 to 4 mean auditstate -1, 0, 1 and 2. The Filter
        /// dropdown adds state = 1, 0 or 2 for indexes 1 to 3. For example, AuditState index 2 with
        /// Filter index 3 gives "state = 2 and auditstate = 0". With Filter index 0 only the audit
        /// part is kept, and an index outside 0 to 3 leaves the filter empty.
        /// </summary>
        internal void DoFilterChange(object sender, EventArgs e)
        {
            string filter2 = "";
            string filter = "";
            if (this.Form.AuditState.IsVisible)
            {
                switch (this.Form.AuditState.SelectedIndex)
                {
                    case 0:
                        filter = "";
                        break;
                    case 1:
                        filter = "auditstate = -1";
                        break;
                    case 2:
                        filter = "auditstate = 0";
                        break;
                    case 3:
                        filter = "auditstate = 1";
                        break;
                    case 4:
                        filter = "auditstate = 2";
                        break;
                }
            }
            switch (this.Form.Filter.SelectedIndex)
            {
                case 0:
                    filter2 = filter ?? "";
                    break;
                case 1:
                    filter2 = string.IsNullOrEmpty(filter) ? "state = 1" : ("state = 1 and " + filter);
                    break;
                case 2:
                    filter2 = string.IsNullOrEmpty(filter) ? "state = 0" : ("state = 0 and " + filter);
                    break;
                case 3:
                    filter2 = string.IsNullOrEmpty(filter) ? "state = 2" : ("state = 2 and " + filter);
                    break;
            }
            this.PageParams["filter"] = filter2;
            int rowindex = this.Form.BillGrid.SelectedRowIndex;
            int p = this.Form.BillGrid.Pager.PageIndex;
            this.Form.BillGrid.Pager.RefreshPage(this.Form.BillGrid.Form.PageParams, p, () =>
            {
                // Recorded inside the callback, just before LoadBasciInfoData, so the focus step
                // after the goods load targets the dropdown. The cast expects the sender to be a
                // DropDownEdit.
                filterEdit = (DropDownEdit)sender;
                ReportCommon.SelectOldIndex(this.Form.BillGrid, rowindex);
                LoadBasciInfoData(GetFieldValue("vchcode"));
            }
            );
        }
        #endregion 按钮事件

        #region 设置控制按钮状态

        /// <summary>
        /// Sets the audit button from the selected row. aumode is taken from icando, or 0 when
        /// vchcode is empty, and is forced to 0 for auditstate -1, state 2 or user id "00000". Mode
        /// 0 disables the button, 1 enables "审核" and 2 enables "反审核". For example, icando 2 with
        /// auditstate 1, state 0 and another user gives an enabled "反审核". Any other icando value
        /// leaves the button as it was.
        /// </summary>
        public void SetBtnStateAudit()
        {
            if (this.Form.AuditState.IsVisible)
            {
                int aumode = 0;
                IHashObject record = this.Form.BillGrid.SelectedRowData;
                if (record == null)
                {
                    this.Form.bAudit.IsEnabled = false;
                    return;
                }
                // vchcode is read here as a string; an empty value counts as no bill and gives
                // mode 0.
                if (string.IsNullOrEmpty(record.GetValue<string>("vchcode", "")))
                {
                    aumode = 0;
                }
                else
                {
                    aumode = record.GetValue<int>("icando", 0);
                }
                int state = record.GetValue<int>("state", 0);
                var auditstate = record.GetValue<int>("auditstate", 0);
                if (auditstate == -1 || state == 2 || UserInfo.UserID == "00000")
                {
                    aumode = 0;
                }
                switch (aumode)
                {
                    case 0:
                        this.Form.bAudit.IsEnabled = false;
                        this.Form.bAudit.Text = "审核";
                        break;
                    case 1:
                        this.Form.bAudit.IsEnabled = true;
                        this.Form.bAudit.Text = "审核";
                        break;
                    case 2:
                        this.Form.bAudit.IsEnabled = true;
                        this.Form.bAudit.Text = "反审核";
                        break;
                }
            }
            else
            {
                this.Form.bAudit.IsEnabled = false;
                this.Form.bAudit.Text = "审核";
            }
        }

        /// <summary>
        /// Shows one label per approval level and fills in approver names. With no selection, the
        /// server's audit level maps 1, 2, 3, 4 and 5 to 1, 2, 6, 14 and 30, and any other level to
        /// 0. With a row, its levelcode is parsed as an int, empty counting as 0; int.Parse throws
        /// on text that is not a number.
        /// </summary>
        public void AuditBtnState()
        {
            int aunum = 0;
            var data = this.Form.BillGrid.SelectedRowData;
            if (data == null)
            {
                int auditLevel = Service.GetAuditLevel();
                switch (auditLevel)
                {
                    case 1:
                        aunum = 1;
                        break;
                    case 2:
                        aunum = 2;
                        break;
                    case 3:
                        aunum = 6;
                        break;
                    case 4:
                        aunum = 14;
                        break;
                    case 5:
                        aunum = 30;
                        break;
                }
            }
            else
            {
                var level = data.GetValue("levelcode", "");
                if (level == string.Empty)
                {
                    level = "0";
                }
                aunum = int.Parse(level);
            }

            // Thresholds on aunum: first label above 1, second at 2 or more, third at 6, fourth at
            // 14, fifth only at exactly 30. For example, levelcode "14" shows the first four
            // labels, and 1 shows none.
            this.Form.AuditOne.IsVisible = aunum > 1;
            this.Form.AuditTwo.IsVisible = aunum >= 2;
            this.Form.AuditThree.IsVisible = aunum >= 6;
            this.Form.AuditFour.IsVisible = aunum >= 14;
            this.Form.AuditFive.IsVisible = aunum == 30;
            // Visible labels get inputname1 to inputname5 from the row, or an empty string with no
            // selection; hidden labels keep their old text.
            if (data != null)
            {
                if (this.Form.AuditOne.IsVisible)
                {
                    this.Form.AuditOne.Text = data.GetValue("inputname1", string.Empty);
                }
                if (this.Form.AuditTwo.IsVisible)
                {
                    this.Form.AuditTwo.Text = data.GetValue("inputname2", string.Empty);
                }
                if (this.Form.AuditThree.IsVisible)
                {
                    this.Form.AuditThree.Text = data.GetValue("inputname3", string.Empty);
                }
                if (this.Form.AuditFour.IsVisible)
                {
                    this.Form.AuditFour.Text = data.GetValue("inputname4", string.Empty);
                }
                if (this.Form.AuditFive.IsVisible)
                {
                    this.Form.AuditFive.Text = data.GetValue("inputname5", string.Empty);
                }
            }
            else
            {
                if (this.Form.AuditOne.IsVisible)
                {
                    this.Form.AuditOne.Text = "";
                }
                if (this.Form.AuditTwo.IsVisible)
                {
                    this.Form.AuditTwo.Text = "";
                }
                if (this.Form.AuditThree.IsVisible)
                {
                    this.Form.AuditThree.Text = "";
                }
                if (this.Form.AuditFour.IsVisible)
                {
                    this.Form.AuditFour.Text = "";
                }
                if (this.Form.AuditFive.IsVisible)
                {
                    this.Form.AuditFive.Text = "";
                }
            }
        }


        #endregion 设置控制按钮状态

        #region 按钮权限控制

        internal void DoHelp(object sender, EventArgs e)
        {
            // Opens the help page keyed by the form's title.
            HelpOcx help = new HelpOcx();
            help.UseHelpChm(this.Form.Title);

        }

        /// <summary>
        /// Bill rows whose rowfontcolor is exactly "T" are drawn in red; a null row is left as it
        /// is.
        /// </summary>
        void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject dr = (IHashObject)e.RowData;
            if (dr == null)
            {
                return;
            }
            string fontColor = dr.GetValue<string>("rowfontcolor");
            if (fontColor == "T")
            {
                e.TextColor = "red";
            }
        }

        /// <summary>
        /// Only writes a close entry to the log under the form's title; closing is never cancelled
        /// here.
        /// </summary>
        internal void DoFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BusinessComm.WriteLog(this.Form.Title, "关闭", "");
        }

        internal void DoF5(object sender, EventArgs e)
        {
            RefershBillGrid();
        }

        /// <summary>
        /// Adds the refresh item, tied to F5, to a grid's context menu. Each item is described by a
        /// HashObject keyed by the split field names, and it is added only when
        /// CheckContainsMenuItem reports the menu lacks it.
        /// </summary>
        void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            IList<IHashObject> array = new List<IHashObject>();
            array.Add(new HashObject("text,shortcut,begingroup,IsEnabled".Split(','), "刷新数据", Shortcut.F5, true, true));
            PopupMenu menu = e.PopupMenu;
            for (int i = 0; (i < array.Count); i++)
            {
                IHashObject item = array[i];
                MenuItem mi = new MenuItem();
                mi.BeginGroup = item.GetValue<bool>("begingroup");
                mi.Text = item.GetValue<string>("text");
                mi.Shortcut = item.GetValue<Shortcut>("shortcut");
                mi.IsEnabled = item.GetValue<bool>("IsEnabled");
                mi.Click += GridPopopMenuClick;
                if (!ClientBillUtils.CheckContainsMenuItem(menu, mi))
                {
                    menu.Items.Add(mi);
                }
            }
        }

        /// <summary>
        /// Chooses the action by the item's text, so the case label must match the text given in
        /// DoPopopMenuLoaded exactly.
        /// </summary>
        void GridPopopMenuClick(object sender, System.EventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            switch (mi.Text)
            {
                case "刷新数据":
                    RefershBillGrid();
                    break;
            }
        }

        #endregion 按钮权限控制

        #region 构造函数

        public ApplyGoodsAction(ApplyGoodsForm form)
            : base(form)
        {
        }

        public ApplyGoodsAction()
        {
        }

        /// <summary>
        /// The form's layout is loaded from the Report/ApplyGoods.gaml resource.
        /// </summary>
        protected override ApplyGoodsForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ApplyGoodsForm>("Report/ApplyGoods.gaml");
        }
        #endregion 构造函数
    }
}
