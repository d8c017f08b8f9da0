/*
 * Drives a two-tab report for accepting delivered goods. Each tab pairs an upper bill grid with a
 * lower goods grid, and pageIndex picks the pair through the Grid and DownGrid properties.
 * Selecting a bill writes its vchcode into the shared PageParams and refreshes the lower grid, so
 * the detail lines follow the selection. PageParams also carries the mode, audtype and filter keys
 * that every refresh sends. Accepting calls CreateDly and then SaveRationCheck. Red reversal asks
 * for a reason, then calls CreateRed. Each of these, like filters, queries, F5 and the popup menu,
 * finishes through RefreshData.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Report.ReportPage;
using CarpaClient.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using SelneFen.Common;
using SelneFen.Common;
using CarpaClient.Tc;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using SelneFen;
using CarpaClientScheme.Input;
using CarpaClient.BillRunner;
using SelneFen.Report.ReportPage;
using CarpaServer.Report.Proxy;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Ink;
using System.Windows.Documents;
using GraspControls;
using CarpaClient.Report;
using InputMode = CarpaClientScheme.Input.InputMode;
using ListItem = Galbenia.Windows.Controls.ListItem;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace SelneFen.Report
{
	/// <summary>
	/// The generic arguments fix the form type behind base.Form and the service proxy behind
	/// base.Service; GetRationAudit, CreateDly and SaveRationCheck are called on that proxy.
	/// </summary>
	public  class RationManageAction : CarpaClientScheme.Report.ReportBase<CarpaClient.Report.RationManageForm, CarpaServer.Report.Proxy.RationManageServiceProxy>
	{
		
		// Fields
		private bool isLoaded;
		/// <summary>
		/// Bill type written into row data before a bill is opened and checked during red reversal;
		/// 149 (0x95) is used for the first tab and 151 (0x97) for the second, matching the numbers
		/// CheckAuditBill sends.
		/// </summary>
		private int vchtype = 149;
		/// <summary>
		/// The "cnt" value returned by CheckAuditBill; only the value 1 makes the second- to
		/// fifth-level audit columns visible.
		/// </summary>
		private int IsAudit;
		/// <summary>
		/// The drop-down whose change caused the current refresh; LoadBasciInfoData gives focus
		/// back to it once and then clears it.
		/// </summary>
		private DropDownEdit filterEdit;
		/// <summary>
		/// Index of the selected tab; 0 selects the first grid pair, and any other value selects
		/// BillGrid2 and GoodsGrid2.
		/// </summary>
		private int pageIndex;
		/// <summary>
		/// Counts DoSelect calls so the first tab selection can skip the data refresh.
		/// </summary>
		private int tabChangeTime;

		// Properties
		private XWGrid Grid
		{
			// Upper bill grid of the current tab; every handler reads through this, so shared
			// handlers act on whichever tab is showing.
			get { return ((this.pageIndex != 0) ? base.Form.BillGrid2 : base.Form.BillGrid); }
		}

		/// <summary>
		/// Lower goods grid of the current tab, refreshed by LoadBasciInfoData.
		/// </summary>
		private XWGrid DownGrid
		{
			get { return ((this.pageIndex != 0) ? base.Form.GoodsGrid2 : base.Form.GoodsGrid); }
		}

		// Methods
		public RationManageAction(RationManageForm form) : base(form)
		{
		}

		public RationManageAction()
		{
		}

		/// <summary>
		/// Builds the form from the gaml layout resource instead of constructing controls in code.
		/// </summary>
		protected override RationManageForm CreateForm()
		{
			return GamlReader.LoadForm<RationManageForm>("Report/RationManage.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
		}

		public override int Limit()
		{
			return ((this.pageIndex != 0) ? 0x1ea : 0x1ea);
		}

		/// <summary>
		/// The operator-right kind reported next to the number from Limit.
		/// </summary>
		public override CarpaServer.Common.Proxy.OperatorLimit LimitType()
		{
			return CarpaServer.Common.Proxy.OperatorLimit.Query;
		}

		/// <summary>
		/// Builds all four grids and wires their events. Both bill grids share one set of handlers,
		/// and both goods grids share another, because the handlers resolve their target through
		/// Grid and DownGrid.
		/// </summary>
		internal void DoLoading(object sender, EventArgs e)
		{
			// IsAudit must be known before IniPage, because the audit columns are created with
			// IsAudit == 1 as an argument.
			this.IsAudit = this.CheckAuditBill();
			this.PageParams["audtype"] = this.IsAudit;
			this.IniPage();
			// GoodsGrid2 starts at zero width; DoSelect later copies GoodsGrid's width onto it
			// when the tab changes.
			base.Form.GoodsGrid2.Width = 0.0;
			base.Form.BillGrid.SelectionChanged += new EventHandler(this.DoBillGridSelectionChanged);
			base.Form.BillGrid2.SelectionChanged += new EventHandler(this.DoBillGridSelectionChanged);
			base.Form.BillGrid.RowDoubleClick += new EventHandler(this.DoBillGridRowDoubleClick);
			base.Form.BillGrid2.RowDoubleClick += new EventHandler(this.DoBillGridRowDoubleClick);
			base.Form.BillGrid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(this.DoPopopMenuLoaded);
			base.Form.BillGrid2.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(this.DoPopopMenuLoaded);
			base.Form.GoodsGrid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(this.DoPopopMenuLoaded);
			base.Form.GoodsGrid2.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(this.DoPopopMenuLoaded);
			base.Form.GoodsGrid.BeforeDataBind += new EventHandler(this.DoGoodsGridBeforeDataBind);
			base.Form.GoodsGrid2.BeforeDataBind += new EventHandler(this.DoGoodsGridBeforeDataBind);
			base.Form.GoodsGrid.Loaded += new RoutedEventHandler(this.DoGoodsGridLoaded);
			base.Form.GoodsGrid2.Loaded += new RoutedEventHandler(this.DoGoodsGrid2Loaded);
			base.Form.BillGrid.Loaded += new RoutedEventHandler(this.BillGrid_Loaded);
			// When BillGrid2 loads, it re-queries its current page, restores the selected row,
			// reloads the detail lines and hides the red-reason column.
			base.Form.BillGrid2.Loaded += delegate(object sender1, RoutedEventArgs e1)
			{
				// Row and page are captured before the refresh so SelectOldIndex can restore them;
				// for example, row 5 on page 2 reloads page 2 and reselects row 5.
				int rowindex = this.Grid.SelectedRowIndex;
				int pageIndex = this.Grid.Pager.PageIndex;
				this.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate
				{
					CarpaClient.Common.ReportCommon.SelectOldIndex(Grid, rowindex);
					IHashObject selectedRowData = this.Grid.SelectedRowData;
					// With no selected row, -1 is passed, so the detail query runs with vchcode
					// -1.
					this.LoadBasciInfoData((selectedRowData == null) ? -1 : selectedRowData.GetValue<int>("vchcode", 0));
				});
				base.Form.BillGrid2.FindColumn("redreason").IsVisible = false;
			};
			// A layout reset on either bill grid brings columns back, so the red-reason column is
			// hidden again afterwards.
			base.Form.BillGrid.AfterReset += new EventHandler(this.DoAfterReset);
			base.Form.BillGrid2.AfterReset += new EventHandler(this.DoAfterReset);
		}

		/// <summary>
		/// The sender is cast to XWGrid and then to DataGrid, so this handler may only be attached
		/// to grids of that type.
		/// </summary>
		public void DoAfterReset(object sender, EventArgs e)
		{
			((DataGrid)((XWGrid)sender)).FindColumn("redreason").IsVisible = false;
		}

		private void BillGrid_Loaded(object sender, RoutedEventArgs e)
		{
			((DataGrid)(base.Form.BillGrid)).FindColumn("redreason").IsVisible = false;
		}

		/// <summary>
		/// Rebuilds the columns of all four grids in a fixed order, reading IsAudit, SysData and
		/// SysCon as they stand at call time.
		/// </summary>
		public void IniPage()
		{
			this.IniRationGridData();
			this.IniRationBackGridData();
			this.IniGoodsGridData();
			this.IniGoodsGridData2();
		}

		/// <summary>
		/// Common reload path. It re-reads the audit setting so audtype and the audit columns match
		/// the server, refreshes the current bill grid on its current page, restores the row, then
		/// reloads that bill's detail lines through LoadBasciInfoData.
		/// </summary>
		public void RefreshData()
		{
			this.IsAudit = this.CheckAuditBill();
			this.PageParams["audtype"] = this.IsAudit;
			this.SetAuditColumn();
			int rowindex = Grid.SelectedRowIndex;
			int pageIndex = Grid.Pager.PageIndex;
			Grid.Pager.RefreshPage(base.PageParams, pageIndex, () => {
				CarpaClient.Common.ReportCommon.SelectOldIndex(Grid, rowindex);
				IHashObject selectedRowData = Grid.SelectedRowData;
				LoadBasciInfoData((selectedRowData == null) ? -1 : selectedRowData.GetValue<int>("vchcode", 0));
			});
		}

        /// <summary>
        /// Asks the service about bill type 149 on the first tab and 151 on the second. A null or
        /// empty list gives 0; otherwise the first row's "cnt" is returned, defaulting to 0 when
        /// that key is missing.
        /// </summary>
        public int CheckAuditBill()
        {
            IList currentReportAudit = base.Service.GetRationAudit(this.pageIndex==0?149:151);
            if ((currentReportAudit == null) || (currentReportAudit.Count <= 0))
            {
                return 0;
            }
            IHashObject auditData = (IHashObject) currentReportAudit[0];
            return auditData.GetValue<int>("cnt",0);
        }
		/// <summary>
		/// Stores vchcode in PageParams so the detail query picks it up, then refreshes DownGrid on
		/// its current page and restores its selected row. Afterwards focus goes to filterEdit when
		/// a filter change started the load, otherwise to the bill grid. Clearing filterEdit means
		/// only one load honours it.
		/// </summary>
		public void LoadBasciInfoData(int vchcode)
		{
			this.PageParams["vchcode"] = vchcode;
			int rowindex = DownGrid.SelectedRowIndex;
			int pageIndex = DownGrid.Pager.PageIndex;
			DownGrid.Pager.RefreshPage(base.PageParams, pageIndex, () => {
				CarpaClient.Common.ReportCommon.SelectOldIndex(DownGrid, rowindex);
				if (this.filterEdit == null)
				{
					this.Grid.Focus();
				}
				else
				{
					this.filterEdit.Focus();
				}
				this.filterEdit = null;
			});
		}

		/// <summary>
		/// Defines BillGrid's columns under config 0x34f. The vchcode, menid and inputname1 columns
		/// are created with a false flag but still carry data that the handlers read: vchcode for
		/// detail loading and menid for red reversal. Filtering, grouping, distributing, collapsing
		/// and the footer are all switched off.
		/// </summary>
		public void IniRationGridData()
		{
			base.Form.BillGrid.Columns.Clear();
			base.Form.BillGrid.ConfigID = 0x34f;
			base.Form.BillGrid.Columns.Add(HHColumn.DateColumn("单据日期", "date", true, true));
			base.Form.BillGrid.Columns.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid.Columns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
			// The caption and data-field pairs are comma-separated, one entry for the code and one
			// for the full name.
			base.Form.BillGrid.Columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
			base.Form.BillGrid.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
			base.Form.BillGrid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "要货仓库编号,要货仓库全名", "ktypeid", true, true, "*@#$%8", false));
			base.Form.BillGrid.Columns.Add(HHColumn.QtyColumn("配送数量", "rationqty", true, true));
			base.Form.BillGrid.Columns.Add(HHColumn.QtyColumn("验收入库数量", "acceptqty", true, true));
			base.Form.BillGrid.Columns.Add(HHColumn.QtyColumn("退货数量", "bakqty", true, true));
			base.Form.BillGrid.Columns.Add(HHColumn.TextColumn("摘要", "summary", true, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid.Columns.Add(HHColumn.TextColumn("附加说明", "comment", true, true, HorizontalAlignment.Left, 0));
			// The red-reason column gets a fixed width of 80, but the Loaded and AfterReset
			// handlers hide it.
			Column redReasonColumn = HHColumn.MemoColumn("红冲原因", "redreason", true, true);
			redReasonColumn.Width = new DataGridLength(80);
			base.Form.BillGrid.Columns.Add(redReasonColumn);
			// State drop-down with values 0, 1 and 2; DoFilterChange groups 1 and 2 together and
			// treats 0 on its own.
			DropDownColumn column2 = new DropDownColumn();
			column2.DataField = "state";
			column2.Caption = "状态";
			column2.Items.Add(new ListItem {
				Text = "未验收",
				Value = 0
			});
			column2.Items.Add(new ListItem {
				Text = "已验收",
				Value = 1
			});
			column2.Items.Add(new ListItem {
				Text = "差异验收",
				Value = 2
			});
			base.Form.BillGrid.Columns.Add(column2);
			base.Form.BillGrid.Columns.Add(HHColumn.IntColumn("menid", "menid", false, true));
			base.Form.BillGrid.Columns.Add(HHColumn.TextColumn("验收人", "checkname", true, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid.Columns.Add(HHColumn.DateColumn("验收日期", "checkdate", true, true));
			base.Form.BillGrid.Columns.Add(HHColumn.TextColumn("一级审核人", "inputname1", false, true, HorizontalAlignment.Left, 0));
			// Levels two to five receive IsAudit == 1 as a flag, the same test SetAuditColumn
			// later applies to visibility.
			base.Form.BillGrid.Columns.Add(HHColumn.TextColumn("二级审核人", "inputname2", this.IsAudit == 1, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid.Columns.Add(HHColumn.TextColumn("三级审核人", "inputname3", this.IsAudit == 1, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid.Columns.Add(HHColumn.TextColumn("四级审核人", "inputname4", this.IsAudit == 1, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid.Columns.Add(HHColumn.TextColumn("五级审核人", "inputname5", this.IsAudit == 1, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid.AllowFilter = false;
			base.Form.BillGrid.AllowDistributing = false;
			base.Form.BillGrid.AllowGrouping = false;
			base.Form.BillGrid.AllowCollapse = false;
			base.Form.BillGrid.ShowFooter = false;
			CarpaClient.Common.ReportCommon.SetReportMode(base.Form.BillGrid, 0);
		}

		/// <summary>
		/// Same layout as BillGrid, for the second tab under config 0x350. The quantity column
		/// binds "backqty", there is no separate return quantity column, and the state drop-down
		/// offers only 0 and 1, matching the "state = 1" test in DoFilterChange2.
		/// </summary>
		public void IniRationBackGridData()
		{
			base.Form.BillGrid2.Columns.Clear();
			base.Form.BillGrid2.ConfigID = 0x350;
			base.Form.BillGrid2.Columns.Add(HHColumn.DateColumn("单据日期", "date", true, true));
			base.Form.BillGrid2.Columns.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid2.Columns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
			base.Form.BillGrid2.Columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
			base.Form.BillGrid2.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
			base.Form.BillGrid2.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "退货仓库编号,退货仓库全名", "ktypeid", true, true, "*@#$%8", false));
			base.Form.BillGrid2.Columns.Add(HHColumn.QtyColumn("配送退货数量", "backqty", true, true));
			base.Form.BillGrid2.Columns.Add(HHColumn.QtyColumn("验收入库数量", "acceptqty", true, true));
			base.Form.BillGrid2.Columns.Add(HHColumn.TextColumn("摘要", "summary", true, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid2.Columns.Add(HHColumn.TextColumn("附加说明", "comment", true, true, HorizontalAlignment.Left, 0));
			Column redReasonColumn = HHColumn.MemoColumn("红冲原因", "redreason", true, true);
			redReasonColumn.Width = new DataGridLength(80);
			base.Form.BillGrid2.Columns.Add(redReasonColumn);
			DropDownColumn column2 = new DropDownColumn();
			column2.DataField = "state";
			column2.Caption = "状态";
			column2.Items.Add(new ListItem {
				Text = "未验收",
				Value = 0
			});
			column2.Items.Add(new ListItem {
				Text = "已验收",
				Value = 1
			});
			base.Form.BillGrid2.Columns.Add(column2);
			base.Form.BillGrid2.Columns.Add(HHColumn.IntColumn("menid", "menid", false, true));
			base.Form.BillGrid2.Columns.Add(HHColumn.TextColumn("验收人", "checkname", true, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid2.Columns.Add(HHColumn.DateColumn("验收日期", "checkdate", true, true));
			base.Form.BillGrid2.Columns.Add(HHColumn.TextColumn("一级审核人", "inputname1", false, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid2.Columns.Add(HHColumn.TextColumn("二级审核人", "inputname2", this.IsAudit == 1, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid2.Columns.Add(HHColumn.TextColumn("三级审核人", "inputname3", this.IsAudit == 1, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid2.Columns.Add(HHColumn.TextColumn("四级审核人", "inputname4", this.IsAudit == 1, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid2.Columns.Add(HHColumn.TextColumn("五级审核人", "inputname5", this.IsAudit == 1, true, HorizontalAlignment.Left, 0));
			base.Form.BillGrid2.AllowFilter = false;
			base.Form.BillGrid2.AllowDistributing = false;
			base.Form.BillGrid2.AllowGrouping = false;
			base.Form.BillGrid2.AllowCollapse = false;
			base.Form.BillGrid2.ShowFooter = false;
			CarpaClient.Common.ReportCommon.SetReportMode(base.Form.BillGrid2, 0);
		}

		/// <summary>
		/// Defines GoodsGrid's detail columns under config 0x35a. A TraDevVersion of 4 adds the kw
		/// column, and UseStockLocation adds two location columns bound to sltypeid and sltypeid2.
		/// The unitqty, unitqty1, unitqty2 and unitbaseqty columns are empty here;
		/// DoGoodsGridBeforeDataBind fills them from qty before each bind.
		/// </summary>
		public void IniGoodsGridData()
		{
			base.Form.GoodsGrid.Columns.Clear();
			base.Form.GoodsGrid.ConfigID = 0x35a;
			base.Form.GoodsGrid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
			if (CarpaClient.SysData.TraDevVersion == 4)
			{
				base.Form.GoodsGrid.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
			}
			base.Form.GoodsGrid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "配送仓库编号,配送仓库全名", "ktypeid", true, true, "*@#$%8", false));
			if (CarpaClient.SysCon.UseStockLocation)
			{
				DataGrid grid = base.Form.GoodsGrid;
				
				Column col = HHColumn.SLtypeColumn("slusercode,slfullname", "配送货位编号,配送货位全名", "sltypeid", true, true, false, false, false);
				grid.Columns.Add(col);
				// The second location column is cast to XWBaseInfoColumn so AllowExpand can be
				// turned off; the cast throws if SLtypeColumn returns any other column type.
				XWBaseInfoColumn column2 = (XWBaseInfoColumn) HHColumn.SLtypeColumn("slusercode,slfullname", "要货货位编号,要货货位全名", "sltypeid2", true, true, false, false, false);
				grid = base.Form.GoodsGrid;
				
				column2.AllowExpand = false;
				grid.Columns.Add(column2);
			}
			base.Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("单位", "uname", true, true, HorizontalAlignment.Left, 0));
			base.Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("商品单位ID", "unit", false, true, HorizontalAlignment.Left, 0));
			base.Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true, HorizontalAlignment.Left, 0));
			base.Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("基本数量", "unitbaseqty", true, true, HorizontalAlignment.Left, 0));
			// The two extra unit-quantity columns are computed from qty rather than sent by the
			// server, so sorting is disabled on them.
			Column column4 = HHColumn.TextColumn("辅助数量1", "unitqty1", true, true, HorizontalAlignment.Left, 0);
			column4.AllowSort = false;
			base.Form.GoodsGrid.Columns.Add(column4);
			Column column5 = HHColumn.TextColumn("辅助数量2", "unitqty2", true, true, HorizontalAlignment.Left, 0);
			column5.AllowSort = false;
			base.Form.GoodsGrid.Columns.Add(column5);
			base.Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("配送数量", "rationqty", true, true));
			base.Form.GoodsGrid.Columns.Add(HHColumn.PriceColumn("配送单价", "rationprice", true, true));
			base.Form.GoodsGrid.Columns.Add(HHColumn.TotalColumn("配送金额", "rationtotal", true, true));
			base.Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("验收入库数量", "acceptqty", true, true));
			// Hidden source column that the derived unit-quantity columns are calculated from.
			base.Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("qty", "qty", false, true));
			base.Form.GoodsGrid.Columns.Add(HHColumn.DiscountColumn("折扣", "discount", true, true));
			base.Form.GoodsGrid.Columns.Add(HHColumn.PriceColumn("折后单价", "discountprice", true, true));
			base.Form.GoodsGrid.Columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
			base.Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("备注", "comment", true, true, HorizontalAlignment.Left, 0));
			base.Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("条码", "barcode", true, true, HorizontalAlignment.Left, 0));
			base.Form.GoodsGrid.Columns.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true, "*@#$%8", false));
			base.Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("dlyorder", "dlyorder", false, true));
			// The side-quantity column gets a true flag only when TraDevVersion is 1.
			base.Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", (CarpaClient.SysData.TraDevVersion == 1) ? true : false, true));
			base.Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("状态", "pstutas", true, true, HorizontalAlignment.Left, 0));
			ReportCommon.ReportIniGridDsfData(base.Form.GoodsGrid, false);
			base.Form.GoodsGrid.AllowDistributing = false;
			base.Form.GoodsGrid.AllowGrouping = false;
			base.Form.GoodsGrid.AllowCollapse = false;
			CarpaClient.Common.ReportCommon.SetReportMode(base.Form.GoodsGrid, 0);
		}

		/// <summary>
		/// Mirror of IniGoodsGridData for the second tab, under config 0x364. It uses the same data
		/// fields with return-specific captions, so the shared handlers work on both goods grids.
		/// </summary>
		public void IniGoodsGridData2()
		{
			base.Form.GoodsGrid2.Columns.Clear();
			base.Form.GoodsGrid2.ConfigID = 0x364;
			base.Form.GoodsGrid2.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
			if (CarpaClient.SysData.TraDevVersion == 4)
			{
				base.Form.GoodsGrid2.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
			}
			base.Form.GoodsGrid2.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "收货仓库编号,收货仓库全名", "ktypeid", true, true, "*@#$%8", false));
			if (CarpaClient.SysCon.UseStockLocation)
			{
				DataGrid grid = base.Form.GoodsGrid2;
				
				Column column = HHColumn.SLtypeColumn("slusercode,slfullname", "收货货位编号,收货货位全名", "sltypeid", true, true, false, false, false);
				grid.Columns.Add(column);
				XWBaseInfoColumn column2 = (XWBaseInfoColumn) HHColumn.SLtypeColumn("slusercode,slfullname", "退货货位编号,退货货位全名", "sltypeid2", true, true, false, false, false);
				grid = base.Form.GoodsGrid2;
				
				column2.AllowExpand = false;
				grid.Columns.Add(column2);
			}
			base.Form.GoodsGrid2.Columns.Add(HHColumn.TextColumn("单位", "uname", true, true, HorizontalAlignment.Left, 0));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.TextColumn("商品单位ID", "unit", false, true, HorizontalAlignment.Left, 0));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true, HorizontalAlignment.Left, 0));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.TextColumn("基本数量", "unitbaseqty", true, true, HorizontalAlignment.Left, 0));
			Column column3 = HHColumn.TextColumn("辅助数量1", "unitqty1", true, true, HorizontalAlignment.Left, 0);
			column3.AllowSort = false;
			base.Form.GoodsGrid2.Columns.Add(column3);
			Column column4 = HHColumn.TextColumn("辅助数量2", "unitqty2", true, true, HorizontalAlignment.Left, 0);
			column4.AllowSort = false;
			base.Form.GoodsGrid2.Columns.Add(column4);
			base.Form.GoodsGrid2.Columns.Add(HHColumn.QtyColumn("配送退货数量", "rationqty", true, true));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.PriceColumn("配送退货单价", "rationprice", true, true));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.TotalColumn("配送退货金额", "rationtotal", true, true));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.QtyColumn("退货验收入库数量", "acceptqty", true, true));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.QtyColumn("qty", "qty", false, true));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.DiscountColumn("折扣", "discount", true, true));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.PriceColumn("折后单价", "discountprice", true, true));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.TextColumn("备注", "comment", true, true, HorizontalAlignment.Left, 0));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.TextColumn("条码", "barcode", true, true, HorizontalAlignment.Left, 0));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true, "*@#$%8", false));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.QtyColumn("dlyorder", "dlyorder", false, true));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", (CarpaClient.SysData.TraDevVersion == 1) ? true : false, true));
			base.Form.GoodsGrid2.Columns.Add(HHColumn.TextColumn("状态", "pstutas", true, true, HorizontalAlignment.Left, 0));
			ReportCommon.ReportIniGridDsfData(base.Form.GoodsGrid2,false);
			base.Form.GoodsGrid2.AllowDistributing = false;
			base.Form.GoodsGrid2.AllowGrouping = false;
			base.Form.GoodsGrid2.AllowCollapse = false;
			CarpaClient.Common.ReportCommon.SetReportMode(base.Form.GoodsGrid2, 0);
		}

		/// <summary>
		/// Applies the audit setting to whichever bill grid is current. Each of inputname2 to
		/// inputname5 is looked up separately and skipped if absent. IsVisible and DesignVisible
		/// are both set to IsAudit == 1, so a user's layout cannot show these columns while audit
		/// is off.
		/// </summary>
		public void SetAuditColumn()
		{
			Column column = Grid.FindColumn("inputname2");
			if (column != null)
			{
				column.IsVisible = this.IsAudit == 1;
				column.DesignVisible = this.IsAudit == 1;
			}
			Column column2 = Grid.FindColumn("inputname3");
			if (column2 != null)
			{
				column2.IsVisible = this.IsAudit == 1;
				column2.DesignVisible = this.IsAudit == 1;
			}
			Column column3 = Grid.FindColumn("inputname4");
			if (column3 != null)
			{
				column3.IsVisible = this.IsAudit == 1;
				column3.DesignVisible = this.IsAudit == 1;
			}
			Column column4 = Grid.FindColumn("inputname5");
			if (column4 != null)
			{
				column4.IsVisible = this.IsAudit == 1;
				column4.DesignVisible = this.IsAudit == 1;
			}
		}

		/// <summary>
		/// Runs before either goods grid binds. The unit name is filled into "uname" on the sending
		/// grid, while the four unit-quantity columns are derived from "qty" on DownGrid, the
		/// current tab's goods grid. The numbers -1, 1, 2 and 0 choose a different unit conversion
		/// for each column.
		/// </summary>
		public void DoGoodsGridBeforeDataBind(object sender, EventArgs e)
		{
			ReportCommon.GetGRIDUnitBarCode(sender, "unit", "name", "uname");
			ReportCommon.NewAddUnitQtyColumn(DownGrid, "unitqty", "qty", -1, 0);
			ReportCommon.NewAddUnitQtyColumn(DownGrid, "unitqty1", "qty", 1, 0);
			ReportCommon.NewAddUnitQtyColumn(DownGrid, "unitqty2", "qty", 2, 0);
			ReportCommon.NewAddUnitQtyColumn(DownGrid, "unitbaseqty", "qty", 0, 0);
			// The permission masking runs last, after the derived columns have been filled.
			this.CheckLimit();
		}

		/// <summary>
		/// When the operator lacks the Detail right on 0x193, the price and amount columns are
		/// masked, but only when DownGrid is not the grid named "GoodsGrid", that is, on the second
		/// tab.
		/// </summary>
		private void CheckLimit()
		{
			if (!LimitUtils.Limit(0x193, CarpaServer.Common.Proxy.OperatorLimit.Detail, 0))
			{
				if (!((DownGrid)).Name.Equals("GoodsGrid"))
				{
					ReportCommon.ReplaceToMack(DownGrid, new string[] { "rationprice", "rationtotal", "discountprice", "discounttotal" });
				}
			}
		}

		/// <summary>
		/// Opens the selected bill for viewing. vchtype is written straight into the selected row's
		/// data. A row with state 0 or no state also gets cmode "FF", the same mode DiffAccept
		/// uses.
		/// </summary>
		public void DoBillGridRowDoubleClick(object sender, EventArgs e)
		{
			if (AppUtilsClient.CheckGridRow(this.Grid, -1, 0))
			{
				IHashObject selectedRowData = this.Grid.SelectedRowData;
				selectedRowData["vchtype"] = this.vchtype;
				if (this.GetFieldValue("state") <= 0)
				{
					selectedRowData["cmode"] = "FF";
				}
				ShowBillHelper.ShowBill(selectedRowData, BillOpenState.View, null);
			}
		}

		/// <summary>
		/// Keeps the goods grid in step with the bill selection; -1 is passed when nothing is
		/// selected.
		/// </summary>
		internal void DoBillGridSelectionChanged(object sender, EventArgs e)
		{
			IHashObject selectedRowData = this.Grid.SelectedRowData;
			this.LoadBasciInfoData((selectedRowData == null) ? -1 : selectedRowData.GetValue<int>("vchcode", 0));
		}

		/// <summary>
		/// Reads an int field from the selected bill row. It returns 0 both when no row is selected
		/// and when the field is missing, so callers cannot tell those cases from a real 0.
		/// </summary>
		public int GetFieldValue(string fileName)
		{
			IHashObject selectedRowData = this.Grid.SelectedRowData;
			if (selectedRowData == null)
			{
				return 0;
			}
			return selectedRowData.GetValue<int>(fileName, 0);
		}

		/// <summary>
		/// Row rendering for bill grids is delegated to DoRowRendering.
		/// </summary>
		internal void DoBillGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
		{
			this.DoRowRendering(sender, e);
		}

		/// <summary>
		/// Hooks tab selection, takes pageIndex from the tab control and sends mode as pageIndex +
		/// 1 (tab 0 gives mode 1). It then sets the first-tab bill type 0x95, the titles and the
		/// print grid, fetches the audit setting, marks the page loaded and writes a view log
		/// entry.
		/// </summary>
		internal void DoLoaded(object sender, EventArgs e)
		{
			base.Form.TabNavigation = KeyboardNavigationMode.Cycle;
			PageControlBase pageControl = base.Form.PageControl;
			pageControl.Selected += new EventHandler(this.DoSelect);
			this.pageIndex = pageControl.SelectedTabIndex;
			this.PageParams["mode"] = this.pageIndex + 1;
			this.vchtype = 0x95;
			base.Form.Title=("配送验收");
			base.Form.PageTitle.Text=("配送验收");
			base.Form.PrintReport.ReportName=("配送验收");
			base.Form.PrintReport.Grid=("BillGrid");
			this.IsAudit = this.CheckAuditBill();
			this.PageParams["audtype"] = this.IsAudit;
			this.isLoaded = true;
			BusinessComm.WriteLog(base.Form.Title, "查看", "", 0);
		}

		internal void DoGoodsGridLoaded(object sender, EventArgs e)
		{
			ReportCommon.ReportVisbleDsfData(base.Form.GoodsGrid, true);
		}

		internal void DoGoodsGrid2Loaded(object sender, EventArgs e)
		{
			ReportCommon.ReportVisbleDsfData(base.Form.GoodsGrid2, true);
		}

		/// <summary>
		/// Switches every per-tab setting: pageIndex, mode, bill type, titles, the print grid name,
		/// which goods grid is visible, and whether the difference-accept button shows. It then
		/// re-reads the audit setting and, from the second call onward, refreshes the newly current
		/// bill grid.
		/// </summary>
		internal void DoSelect(object sender, EventArgs e)
		{
			this.tabChangeTime++;
			this.pageIndex = base.Form.PageControl.SelectedTabIndex;
			this.PageParams["mode"] = this.pageIndex + 1;
			if (this.pageIndex == 0)
			{
				this.vchtype = 0x95;
				base.Form.Title=("配送验收");
				base.Form.PageTitle.Text=("配送验收");
				base.Form.PrintReport.ReportName=("配送验收");
				base.Form.PrintReport.Grid=("BillGrid");
				if (this.isLoaded)
				{
					// GoodsGrid is hidden or shown only after DoLoaded has run; GoodsGrid2's
					// visibility is set regardless.
					base.Form.GoodsGrid.IsVisible = true;
					base.Form.GoodsGrid2.IsVisible = false;
				}
				base.Form.bDiffAccept.IsVisible = true;
			}
			else
			{
				this.vchtype = 0x97;
				base.Form.Title=("配送退货验收");
				base.Form.PageTitle.Text=("配送退货验收");
				base.Form.PrintReport.ReportName=("配送退货验收");
				base.Form.PrintReport.Grid=("BillGrid2");
				if (this.isLoaded)
				{
					base.Form.GoodsGrid.IsVisible = false;
				}
				base.Form.GoodsGrid2.IsVisible = true;
				base.Form.bDiffAccept.IsVisible = false;
			}
			// Gives GoodsGrid2 the first grid's width, replacing the zero width set in DoLoading.
			base.Form.GoodsGrid2.Width = base.Form.GoodsGrid.Width;
			this.IsAudit = this.CheckAuditBill();
			this.PageParams["audtype"] = this.IsAudit;
			// The first call leaves the counter at 1 and skips the refresh; for example, the
			// second selection makes it 2 and reloads the bill grid with the restored row and its
			// detail lines.
			if (this.tabChangeTime != 1)
			{
				int rowindex = this.Grid.SelectedRowIndex;
				int pageIndex = this.Grid.Pager.PageIndex;
				this.Grid.Pager.RefreshPage(base.PageParams, pageIndex, () => {
					CarpaClient.Common.ReportCommon.SelectOldIndex(Grid, rowindex);
					IHashObject selectedRowData = this.Grid.SelectedRowData;
					LoadBasciInfoData((selectedRowData == null) ? -1 : selectedRowData.GetValue<int>("vchcode", 0));
				});
			}
		}

		/// <summary>
		/// Opens the query dialog in list mode with date, ptype and ktype inputs; ktype2 is added
		/// only on the first tab. The "mode" key set here belongs to the dialog's own PageParams,
		/// not this page's. When the dialog loads, its selectors are adjusted, and on OK its result
		/// feeds this page's next refresh.
		/// </summary>
		internal void DoQuery(object sender, EventArgs e)
		{
			var action = new CarpaClient.Common.InputOrderPageAction();
			InputMode inputMode = new InputMode();
			inputMode.DataMode = InputDataMode.List;
			inputMode.Units.Add(InputUnit.Date);
			if (this.pageIndex == 0)
			{
				inputMode.Units.Add(InputUnit.ktype2);

			}
			inputMode.Units.Add(InputUnit.ptype);
			inputMode.Units.Add(InputUnit.ktype);
			action.PageParams["mode"] = inputMode;
			((PageAction<InputOrderPageForm>)action).Form.Loaded += delegate (object sender1, EventArgs e1)
			{
				GraspControls.GraspXWSelectorEdit graspXWSelectorEdit = action.Form.FindControl<GraspXWSelectorEdit>("Ptype");
				// The ptype selector's mode is looked up again by type and mode name before the
				// PriceRationing unit is added to it.
				graspXWSelectorEdit.Mode = GraspSelectorManager.FindSelector(graspXWSelectorEdit.TypeName, graspXWSelectorEdit.ModeName);
				graspXWSelectorEdit.Mode.Units.Add(GraspControls.Tc.SelectorUnit.PriceRationing);
				if (this.pageIndex == 0)
				{
					// The Ktype2 control is looked up only on the first tab, where its input unit
					// was added.
					action.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype2").Label = "配送仓库";
					action.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype").Label = "要货仓库";
				}
				else
				{
					action.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype").Label = "退货仓库";
				}
				action.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Etype").Label = "经 手 人";
			};
			((PageAction<InputOrderPageForm>)action).Form.Ok += (new EventHandler<CancelEventArgs>((sender1, e1) => {
				// CopyTo merges the dialog result into PageParams, overwriting any keys both
				// share, before RefreshData runs the query.
				IHashObject result = action.result;
				result.CopyTo(this.PageParams);
				RefreshData();
			}));
			((PageAction)action).ExecuteModal();
		}

		/// <summary>
		/// Accepts the selected bill. After the row and active-state checks, a bill that is already
		/// accepted (state &gt; 0) or red-reversed (rowfontcolor "T") is rejected. CreateDly is
		/// called with the bill's vchcode, and its erroNum result decides the outcome. An erroNum
		/// of 0 or more leads to SaveRationCheck with the current user, a message, then
		/// RefreshData.
		/// </summary>
		internal void DoReceived(object sender, EventArgs e)
		{
			try
			{
				if (AppUtilsClient.CheckGridRow(this.Grid, -1, 0))
				{
					AppUtilsClient.CheckActiveThrowMessage();
					int vchcode = this.GetFieldValue("vchcode");
					IHashObject selectedRowData = this.Grid.SelectedRowData;
					// rowfontcolor "T" marks a red-reversed bill; DoRowRendering uses the same
					// value to paint such rows red.
					string rowFontColor = selectedRowData.GetValue<string>("rowfontcolor");
					UIUtils.CheckError(this.GetFieldValue("state") > 0, "对不起，这张单据已经验收！");
					UIUtils.CheckError(rowFontColor == "T", "单据已经红冲，不能再验收！");

					IHashObject item = new HashObject();
					item["vchcode"] = vchcode;
					// The same vchcode is sent as both the new and the old voucher code.
					item["oldvchcode"] = vchcode;

					base.Service.CreateDly(item, delegate (IHashObject result)
					{

						int num = result.GetValue<int>("erroNum", 0);
						if (num >= 0)
						{
							IHashObject hashObject = new HashObject();
							hashObject["vchcode"] = vchcode;
							hashObject["operatorid"] = CarpaClient.UserInfo.UserID;
							base.Service.SaveRationCheck(hashObject, delegate
							{
								CarpaClient.GraspMessageBox.Show("验收成功,按确认继续!", delegate
								{
									this.RefreshData();
								});
							});
						}
						// For -302, the repeated serial codes recorded against this vchcode are
						// deleted before the error message is raised.
						if (num == -302)
						{
							ShowErrorServiceProxy showErrorServiceProxy = new ShowErrorServiceProxy();
							showErrorServiceProxy.DelRepeartSnCode(vchcode);
						}
						UIUtils.CheckError(num == -151, "单据已经红冲，不能再验收！");
						UIUtils.CheckError(num == -152, "对不起，这张单据已经验收！");
						// The product name is looked up in the base-info cache by the ptypeid
						// returned with the error; an empty ptypeid gives an empty lookup key.
						UIUtils.CheckError(num == -301, AppUtilsClient.GetbaseInfoCach("ptype", result.GetValue<string>("ptypeid", "")).GetValue<string>("pfullname", string.Empty) + "商品序列号数量与数量不等，不能验收！");
						UIUtils.CheckError(num == -302, AppUtilsClient.GetbaseInfoCach("ptype", result.GetValue<string>("ptypeid", "")).GetValue<string>("pfullname", string.Empty) + "商品序列号在库存中已存在，不能验收！");
						UIUtils.CheckError(num == -507, string.Format("货位【{0}】已经删除，不能再验收！", AppUtilsClient.GetbaseInfoCach("sltype", result.GetValue<string>("sltypeid", "")).GetValue<string>("slfullname", string.Empty)));
						// Any nonzero code not matched above falls through to the generic failure
						// message.
						UIUtils.CheckError(num != 0, "验收失败！");

					});
				}
			}
			catch (Exception exception)
			{
				// Exceptions with an empty message are swallowed without any alert.
				if (!string.IsNullOrEmpty(exception.Message))
				{
					UIUtils.CheckAlert(true, exception.Message);
				}
			}
		}

		/// <summary>
		/// Opens the selected bill in mode "FF" for difference acceptance. The row is first copied
		/// into a new HashObject, so the vchtype and cmode set here do not change the grid's own
		/// row data. The same accepted and red-reversed checks as DoReceived apply.
		/// </summary>
		internal void DiffAccept(object sender, EventArgs e)
		{
			if (AppUtilsClient.CheckGridRow(this.Grid, -1, 0))
			{
				IHashObject billData = new HashObject();
				this.Grid.SelectedRowData.CopyTo(billData);
				string rowFontColor = billData.GetValue<string>("rowfontcolor");
				UIUtils.CheckError(this.GetFieldValue("state") > 0, "对不起，这张单据已经验收！");
				UIUtils.CheckError(rowFontColor == "T", "单据已经红冲，不能再验收！");
				billData["vchtype"] = this.vchtype;
				billData["cmode"] = "FF";
				ShowBillHelper.ShowBill(billData, BillOpenState.View, null);
			}
		}

		/// <summary>
		/// Red-reverses the selected bill. It refuses rows whose menid is nonzero, bills flagged by
		/// IsDifferenceAccept, operators without the needed right and rows already marked "T".
		/// After a reason is entered, a bill with an accounting voucher is refused. Otherwise the
		/// action is logged and CreateRed is called with the reason.
		/// </summary>
		internal void DoRedDashed(object sender, EventArgs e)
		{
			try
			{
				if (AppUtilsClient.CheckGridRow(this.Grid, -1, 0))
				{
					AppUtilsClient.CheckActiveThrowMessage();
					IHashObject selectedRowData = this.Grid.SelectedRowData;
					if (selectedRowData != null)
					{
						UIUtils.CheckError(selectedRowData.GetValue<int>("menid") != 0, "该单据是上传单据，不能红冲！");
						int vchcode = this.GetFieldValue("vchcode");
						CourseManageReportServiceProxy proxy = new CourseManageReportServiceProxy();
						if ((vchtype == 0x95) || (vchtype == 0x97))
						{
							// The same IsDifferenceAccept check covers both bill types; only the
							// message depends on whether vchtype is 0x95 or 0x97.
							UIUtils.CheckError(proxy.IsDifferenceAccept(vchcode), (vchtype == 0x95) ? "该配送单已经差异化验收,不能红冲！" : "该配送退货单是由差异化验收生成,不能红冲！");
						}
						// Operators listed as the bill's inputno or postno need the Detail right
						// on 0x194; all others need it on 0x1b5.
						UIUtils.CheckError((selectedRowData.GetValue<string>("inputno") == CarpaClient.UserInfo.UserID) || (selectedRowData.GetValue<string>("postno") == CarpaClient.UserInfo.UserID) ? !LimitUtils.Limit(0x194, CarpaServer.Common.Proxy.OperatorLimit.Detail, 1) : !LimitUtils.Limit(0x1b5, CarpaServer.Common.Proxy.OperatorLimit.Detail, 1));
						UIUtils.CheckError(this.Grid.SelectedRowData.GetValue<string>("rowfontcolor") == "T", "对不起，这张单据已经是红冲单据，不能再反冲！");
						RedReasonInputAction action = new RedReasonInputAction();
						((PageAction)action).ExecuteModal();
						((PageAction<RedReasonInputForm>)action).Form.Ok += delegate (object sender1, CancelEventArgs e1)
						{
							string text = ((EditBase)action.Form.RedReason).Text;
							// Bills that already have an accounting voucher only get a message;
							// CreateRed is not called for them.
							if (ClientBillUtils.IsVchcodeFVchcode(vchcode, this.vchtype))
							{
								GraspMessageBox.Show("该单据已生成会计凭证，不能红冲！");
							}
							else
							{
								BusinessComm.WriteLog((this.pageIndex == 0) ? "配送单" : "配送退货单", "红冲", "", 0);
								QryDataOrderQueryServiceProxy proxy2 = new QryDataOrderQueryServiceProxy();
								proxy2.CreateRed(vchcode, text, delegate (IHashObject redResult)
								{
									int num = redResult.GetValue<int>("result", 0);
									// The product id comes back under "@szptypeido"; the name is
									// looked up only when that id is non-empty, so
									// product-specific messages may start with an empty name.
									string ptypeId = redResult.GetValue<string>("@szptypeido", "");
									string ptypeName = "";
									if (!string.IsNullOrEmpty(ptypeId))
									{
										ptypeName = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeId, "pfullname").ToString();
									}
									UIUtils.CheckError(num == -2, "该单据不存在，可能已被删除!");
									// Several failures accept either a negative code or a positive
									// one, for example -9 or 0x6d (109), and both give the same
									// message.
									UIUtils.CheckError((num == -9) || (num == 0x6d), "数据库操作错误!");
									UIUtils.CheckError(num == -1, ptypeName + "库存数量不够，不能进行红字反冲！");
									UIUtils.CheckError((num == -14) || (num == 0x72), "对不起，这张单据的日期小于本月的起始日期，不能反冲！");
									UIUtils.CheckError((num == -16) || (num == 0x74), "对不起，这张单据已经是红冲单据，不能再反冲！");
									UIUtils.CheckError((num == -100) || (num == 0x65), "对不起,这张单据不能反冲!");
									UIUtils.CheckError(num == -199, "对不起,数量全部结算而金额未全部结算，不能红冲。请先进行调价处理");
									UIUtils.CheckError(num == -5, "红冲失败,系统不允许0成本出入库!");
									UIUtils.CheckError(num == -54, "红冲失败,系统不允许0成本出库!");
									UIUtils.CheckError(num == -201, "此单据是通过会员充值产生的，不能红冲！");
									UIUtils.CheckError(num == -202, "此单据是通过零售结存产生的，且使用了\"会员储值\"科目结算，不能红冲！");
									UIUtils.CheckError(num == -203, "此单据是通过电商系统生成的，不能红冲！");
									UIUtils.CheckError(num == -151, "对不起,数量全部完工而金额未全部完工，不能红冲！");
									UIUtils.CheckError(num == -46, "红冲失败,储值余额不足！");
									UIUtils.CheckError(num == -49, "红冲失败,该卡已经停用或挂失，并且使用了\"会员储值\"科目结算，不能红冲！");
									UIUtils.CheckError(num == -110, ptypeName + "商品已经分类或删除，不能进行红字反冲！");
									UIUtils.CheckError(num == -111, "单据已经开票，请先删除发票后再进行红字反冲！");
									UIUtils.CheckError(num == -301, ptypeName + "商品严格序列号管理。序列号数量与数量不等，不能进行红字反冲！");
									UIUtils.CheckError(num == -302, ptypeName + "商品的序列号已经存在，不能进行红字反冲！");
									UIUtils.CheckError(num == -303, ptypeName + "商品的序列号不存在，不能进行红字反冲！");
									UIUtils.CheckError(num == -304, "单据已验收，不能进行红字反冲！");
									UIUtils.CheckError(num == -305, "单据已传送，不能进行红字反冲！");
									// Only a result of 0 gets past this line to the success
									// message and the refresh.
									UIUtils.CheckError(num != 0, "单据红字反冲失败！");
									GraspMessageBox.Show("红字反冲完毕,按确认继续!", delegate
									{
										this.RefreshData();
									});
								});
							}
						};
					}
				}
			}
			catch (Exception exception)
			{
				if (!string.IsNullOrEmpty(exception.Message))
				{
					UIUtils.CheckAlert(true, exception.Message);
				}
			}
		}

		internal void DoBillView(object sender, EventArgs e)
		{
			this.DisBillState(BillOpenState.View);
		}

		/// <summary>
		/// Opens the selected bill in the given state. Unlike DiffAccept, vchtype is written into
		/// the grid's own row data.
		/// </summary>
		public void DisBillState(BillOpenState state)
		{
			if (AppUtilsClient.CheckGridRow(this.Grid, -1, 0))
			{
				IHashObject selectedRowData = this.Grid.SelectedRowData;
				selectedRowData["vchtype"] = this.vchtype;
				ShowBillHelper.ShowBill(selectedRowData, state, null);
			}
		}

		/// <summary>
		/// Builds the first tab's filter expression from two drop-downs. RedFilter index 1 adds
		/// rowfontcolor = 'F'. Filter index 1 keeps states 1 and 2, and index 2 keeps state 0. For
		/// example, indices 1 and 2 give "state = 0 and rowfontcolor = 'F'". Any other index leaves
		/// that part empty. The sender is kept so focus can return to it after the reload.
		/// </summary>
		internal void DoFilterChange(object sender, EventArgs e)
		{
			string filter = "";
			string redFilter = "";
			switch (base.Form.RedFilter.SelectedIndex)
			{
				case 0:
					redFilter = "";
					break;

				case 1:
					redFilter = "rowfontcolor = 'F'";
					break;
			}
			switch (base.Form.Filter.SelectedIndex)
			{
				case 0:
					filter = redFilter ?? "";
					break;

				case 1:
					filter = string.IsNullOrEmpty(redFilter) ? "(state = 1 or state = 2)" : ("(state = 1 or state = 2) and " + redFilter);
					break;

				case 2:
					filter = string.IsNullOrEmpty(redFilter) ? "state = 0" : ("state = 0 and " + redFilter);
					break;
			}
			this.PageParams["filter"] = filter;
			this.filterEdit = (DropDownEdit)sender;
			this.RefreshData();
		}

		/// <summary>
		/// Same scheme for the second tab, where accepted means state = 1 only. The result is
		/// stored under "filter2" and filterEdit is not set, so focus goes back to the bill grid.
		/// </summary>
		internal void DoFilterChange2(object sender, EventArgs e)
		{
			string filter = "";
			string redFilter = "";
			switch (base.Form.RedFilter2.SelectedIndex)
			{
				case 0:
					redFilter = "";
					break;

				case 1:
					redFilter = "rowfontcolor = 'F'";
					break;
			}
			switch (base.Form.Filter2.SelectedIndex)
			{
				case 0:
					filter = redFilter ?? "";
					break;

				case 1:
					filter = string.IsNullOrEmpty(redFilter) ? "state = 1" : ("state = 1 and " + redFilter);
					break;

				case 2:
					filter = string.IsNullOrEmpty(redFilter) ? "state = 0" : ("state = 0 and " + redFilter);
					break;
			}
			this.PageParams["filter2"] = filter;
			this.RefreshData();
		}

		internal void DoHelp(object sender, EventArgs e)
		{
			new HelpOcx().UseHelpChm("配送验收");
		}

		/// <summary>
		/// Paints rows red when rowfontcolor is "T"; rows with no data keep the default colour.
		/// </summary>
		internal void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
		{
			IHashObject rowData = (IHashObject) e.RowData;
			if ((rowData != null) && (rowData.GetValue<string>("rowfontcolor") == "T"))
			{
				e.TextColor = "red";
			}
		}

		/// <summary>
		/// Writes a close entry to the log under the form's current title, which depends on the
		/// selected tab.
		/// </summary>
		internal void DoFormClosing(object sender, CancelEventArgs e)
		{
			BusinessComm.WriteLog(base.Form.Title, "关闭", "", 0);
		}

		internal void DoF5(object sender, EventArgs e)
		{
			this.RefreshData();
		}

		/// <summary>
		/// Adds a refresh item (F5) to any grid's popup menu. CheckContainsMenuItem stops the item
		/// from being added again each time the menu loads.
		/// </summary>
		internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
		{
			IList<IHashObject> list = new List<IHashObject>();
			list.Add(new HashObject(new string[] { "text", "shortcut", "begingroup", "IsEnabled" }, new object[] { "刷新数据", Shortcut.F5, true, true }));
			PopupMenu popupMenu = e.PopupMenu;
			for (int i = 0; i < list.Count; i++)
			{
				IHashObject menuData = list[i];
				MenuItem item = new MenuItem();
				item.BeginGroup = menuData.GetValue<bool>("begingroup");
				item.Text = menuData.GetValue<string>("text");
				item.Shortcut = menuData.GetValue<Shortcut>("shortcut");
				item.IsEnabled = menuData.GetValue<bool>("IsEnabled");
				item.Click += new EventHandler(this.GridPopopMenuClick);
				if (!ClientBillUtils.CheckContainsMenuItem(popupMenu, item))
				{
					popupMenu.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Dispatches on the menu item's text, so it must match the caption used in
		/// DoPopopMenuLoaded; any other text does nothing.
		/// </summary>
		internal void GridPopopMenuClick(object sender, EventArgs e)
		{
			MenuItem item = sender as MenuItem;
			string text = item.Text;
			if (text == "刷新数据")
			{
				this.RefreshData();
			}
		}
	}
}
