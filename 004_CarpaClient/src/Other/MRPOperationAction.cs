/*
 * Drives a four-step MRP wizard on tabs 0 to 3: demand rows, then order BOM (upper and lower
 * levels), then the MRP report, then purchase/production advice, from which bills are generated.
 * The "state" page parameter selects the mode: "new" computes each step through service calls and
 * "view" reloads a saved run by its vchcode through GetMrpInfo. The five detail lists held in
 * fields carry data from one step to the next. DoSelectVch clears them whenever new source bills
 * are picked. A run is persisted by SaveMrp, which saves a header record and then all step lists
 * under the returned vchcode. DoClosing intercepts every close so that unsaved new runs can prompt
 * first.
 */
using CarpaClient.Vch;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Carpa.Collections;
using CarpaServer.Common;
using GraspControls;
using GraspControls.Tc;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient.BillRunner;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Other
{
	public class MRPOperationAction : PageAction<MRPOperationForm, MRPOperationServiceProxy>
	{
		/// <summary>
		/// Demand rows for tab 0. They are filled from PreGrid.SaveData or from GetMrpInfo("Pre"),
		/// then passed to GetBomInfoByPtype, CheckBeforeSave and RebuildDetailData.
		/// </summary>
		private IList preDetails = new HashObjectList();
		/// <summary>
		/// Upper-level BOM rows, which are the results with usedtype 0. A lower row belongs to an
		/// upper row when both bomvchcode and orderid match. BindBomDownGrid, DoBomQtyChange,
		/// GetPtypeQtyInMrp and RebuildDetailData all rely on that pairing.
		/// </summary>
		private IList bomUpDetails = new HashObjectList();
		/// <summary>
		/// Lower-level BOM rows, which are the results with usedtype other than 0. They are shown
		/// only as the subset matching the selected upper row.
		/// </summary>
		private IList bomDownDetails = new HashObjectList();
		/// <summary>
		/// Report rows returned by the MRP quantity calculation. DoNext builds the advice rows from
		/// them.
		/// </summary>
		private IList reportDetails = new HashObjectList();
		private IList adviseDetails = new HashObjectList();
		/// <summary>
		/// Batch size for the service calls that send product lists. For example, 450 rows are sent
		/// as three calls of 200, 200 and 50 rows, all under one guid.
		/// </summary>
		private const int Max_Row = 200;
		/// <summary>
		/// Tag of the menu item chosen in DoSelectVch. "MSHD" or "MJHD" decides how todate is
		/// filled, the flag sent in GetPtypeQtyInMrp and the mrptype stored by SaveMrp.
		/// </summary>
		private string type = string.Empty;
		/// <summary>
		/// Starts true so that closing the page before any bills are picked asks nothing.
		/// DoSelectVch sets it to false, and SaveMrp sets it to true before its asynchronous save
		/// so that a second call returns at once.
		/// </summary>
		private bool isSaved = true;
		private SelectorMode ptypeMode;
		/// <summary>
		/// Kept in PageParams so the opener decides the mode. DoCreateBill switches it from "new"
		/// to "view" after the first generated bill, so the remaining actions work on the stored
		/// run.
		/// </summary>
		private string State
		{
			get { return PageParams.GetValue<string>("state", string.Empty); }
			set { PageParams["state"] = value; }
		}
		/// <summary>
		/// Key of the stored MRP run that GetMrpInfo sends. The default is 0, and SaveMrp(true)
		/// sets it to the newly saved header code.
		/// </summary>
		private int Vchcode
		{
			get { return PageParams.GetValue<int>("vchcode", 0); }
			set { PageParams["vchcode"] = value; }
		}
		/// <summary>
		/// Flag behind the select-all toggle on AdviseGrid. DoAfterToggleSelectAll flips it, and
		/// DoNext resets it to false each time the advice tab is entered.
		/// </summary>
		private bool adviseSelectAll = false;
		/// <summary>
		/// 生成单据按钮状态
		/// </summary>
		private bool BtnCreateBillState
		{
			// True as soon as one advice row has isover 0, where a missing value counts as 0. An
			// empty list or a list of finished rows yields false, which disables bill generation.
			get
			{
				var isFlag = false;
				foreach (IHashObject detail in adviseDetails)
				{
					if (detail.GetValue<int>("isover", 0) == 0)
					{
						isFlag = true;
						break;
					}
				}
				return isFlag;
			}
		}
		public MRPOperationAction(MRPOperationForm form)
			: base(form)
		{
		}
		public MRPOperationAction()
		{
		}

		public override void Initialize()
		{
			// Events are bound before any data loads, so rows loaded in view mode already get the
			// edit, render and delete handlers.
			base.Initialize();
			// Next stays disabled until demand rows exist. DoSelectVch, DoPreGridRowDeleted and
			// GetMrpInfo("Pre") enable it.
			Form.Next.IsEnabled = false;
			Form.Back.IsVisible = false;
			Form.Finish.IsVisible = false;
			Form.CreateBill.IsVisible = false;
			Form.SelectVch.IsEnabled = State == "new";
			Form.SetParam.IsEnabled = State == "new";
			Form.ActiveControl = "SelectVch";
			// Keeps PreGrid at a single row until DoSelectVch sets the limit to the number of
			// picked detail rows.
			Form.PreGrid.MaxRowCount = 1;
			BindControlEvents();
			// In view mode the stored demand rows are loaded at once and made read-only, because a
			// saved run is never recomputed.
			if (State == "view")
			{
				GetMrpInfo("Pre");
				Form.PreGrid.IsReadOnly = true;
			}
		}
		protected override MRPOperationForm CreateForm()
		{
			return GamlReader.LoadForm<MRPOperationForm>("Other/MRPOperation.gaml");
		}

		internal void Form_Loaded(object sender, EventArgs e)
		{
			//设置Grid列格式表达式
			var limitFlag = (CarpaClient.Common.LimitUtils.Limit(441, OperatorLimit.FormatExpress) == true);
			Form.PreGrid.AllowExpression = limitFlag;
			Form.BomUpGrid.AllowExpression = limitFlag;
			Form.BomDownGrid.AllowExpression = limitFlag;
			Form.ReportGrid.AllowExpression = limitFlag;
			Form.AdviseGrid.AllowExpression = limitFlag;
			// addType is set on the four grids other than AdviseGrid.
			Form.PreGrid.addType = 0;
			Form.BomUpGrid.addType = 0;
			Form.BomDownGrid.addType = 0;
			Form.ReportGrid.addType = 0;
		}
		internal void DoPtypeFilterChange(object sender, EventArgs e)
		{
			// A value of -1, or one that cannot be read as a number, means no filter, and the grid
			// then shows the full advice list. Any other value keeps only rows whose usedtype
			// equals it. The filtered result is a new list, while adviseDetails still holds every
			// row.
			var selectValue = FormatData.ObjToInt32(Form.PtypeFilter.Value, -1);
			if (selectValue == -1)
			{
				Form.AdviseGrid.DataSource = adviseDetails;
				return;
			}
			Form.AdviseGrid.DataSource = ClientBillUtils.TransformList(adviseDetails)
				.Where(delegate(IHashObject o)
				{
					return o != null && o.GetValue<int>("usedtype") == selectValue;
				}).ToList();
		}
		private void BindControlEvents()
		{
			// Edit guards, menu trimming and delete cancelling are attached per grid. BomUpGrid
			// additionally drives the lower grid through SelectionChanged, and AdviseGrid has its
			// own edit guard, gray rendering and double-click selection.
			Form.PreGrid.CellBeginEdit += DoCellBeginEdit;
			Form.PreGrid.PopopMenuLoaded += DoGridPopopMenuLoaded;
			Form.PreGrid.SelectedRowDeleting += DoSelectedRowDeleting;
			Form.PreGrid.RowDeleted += DoPreGridRowDeleted;

			Form.BomDownGrid.CellBeginEdit += DoCellBeginEdit;
			Form.BomDownGrid.PopopMenuLoaded += DoGridPopopMenuLoaded;
			Form.BomDownGrid.SelectedRowDeleting += DoSelectedRowDeleting;

			Form.BomUpGrid.SelectionChanged += DoBomUpGridSelectionChanged;
			Form.BomUpGrid.PopopMenuLoaded += DoGridPopopMenuLoaded;
			Form.BomUpGrid.SelectedRowDeleting += DoSelectedRowDeleting;

			Form.ReportGrid.PopopMenuLoaded += DoGridPopopMenuLoaded;
			Form.ReportGrid.SelectedRowDeleting += DoSelectedRowDeleting;

			Form.AdviseGrid.CellBeginEdit += DoAdviseGridCellBeginEdit;
			Form.AdviseGrid.RowRendering += DoGridRowRendering;
			Form.AdviseGrid.RowDoubleClick += DoGridRowDoubleClick;
			Form.AdviseGrid.PopopMenuLoaded += DoGridPopopMenuLoaded;
			Form.AdviseGrid.SelectedRowDeleting += DoSelectedRowDeleting;

			Form.Closing += DoClosing;
			Form.Loaded += Form_Loaded;
			Form.PtypeFilter.Change += DoPtypeFilterChange;
		}

		internal void DoPreGridRowDeleted(object sender, EventArgs e)
		{
			// Resynchronises the cached demand list with the grid, and Next is enabled only while
			// at least one row remains.
			preDetails = Form.PreGrid.SaveData();
			Form.Next.IsEnabled = preDetails.Count > 0;
		}

		internal void DoSelectedRowDeleting(object sender, CancelEventArgs e)
		{
			// Every delete request from a subscribed grid is cancelled, so rows change only by
			// reloading or recomputing a step.
			e.Cancel = true;
		}

		internal void DoGridPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
		{
			// Removes the first menu entry whose trimmed text is "增加一列". The break is required
			// because removing an item while the foreach is still enumerating the collection would
			// make the enumerator fail on the next step.
			var menu = e.PopupMenu;
			foreach (MenuItem item in menu.Items)
			{
				if (item.Text.Trim() == "增加一列")
				{
					menu.Items.Remove(item);
					break;
				}
			}
		}

		private void InitSelectorModel()
		{
			// The selector found by the manager is cloned, the onhand unit is removed from the
			// clone, and that one instance is assigned to both product columns of PreGrid.
			ptypeMode = GraspSelectorManager.FindSelector("ptype", "ponenoserver").Clone();
			ptypeMode.Units.Remove(SelectorUnit.onhand);
			(Form.PreGrid.FindColumn("pusercode") as GraspXWSelectorColumn).Mode = ptypeMode;
			(Form.PreGrid.FindColumn("pfullname") as GraspXWSelectorColumn).Mode = ptypeMode;
		}

		internal void DoGridRowDoubleClick(object sender, EventArgs e)
		{
			// Double-clicking toggles the row's selection, but read-only grids ignore it.
			GraspGrid grid = (GraspGrid)sender;
			if (grid.IsReadOnly)
				return;
			SetGridRowSelected(grid);
		}

		private void SetGridRowSelected(GraspGrid grid)
		{
			// An empty grid has nothing to toggle, so the method returns without touching
			// selection.
			IList details = grid.SaveData();
			if (details == null || details.Count == 0)
				return;
			int index = grid.SelectedRowIndex;
			// On AdviseGrid, rows without data or with isover 1 are never toggled, so finished
			// advice cannot be selected for another bill.
			if (grid.Name == "AdviseGrid")
			{
				if (grid.FindRowData(index) == null || grid.FindRowData(index).GetValue<int>("isover") == 1)
					return;
			}
			if (grid.GetRowSelected(index))
			{
				grid.SetRowSelected(index, false);
			}
			else
			{
				grid.SetRowSelected(index, true);
			}
		}

		internal void DoAdviseGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
		{
			IHashObject data = e.RowData as HashObject;
			// Editing is refused for empty rows and for rows without ptypeid.
			if (data == null || data.Count == 0 || CustomString.Empty(data.GetValue<string>("ptypeid", string.Empty)))
			{
				e.Cancel = true;
				return;
			}
			// Only rows with isover 0 remain editable. For example, a row that already produced a
			// bill has isover 1 and falls through to the cancel below.
			if (data.GetValue<int>("isover", 0) == 0)
				return;
			e.Cancel = true;
		}

		internal void DoGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
		{
			// Rows marked isover 1, meaning already turned into a bill, are drawn in gray. Other
			// rows keep the default colour.
			IHashObject rowData = e.RowData;
			if (rowData == null || rowData.Count == 0)
				return;
			if (rowData.GetValue<int>("isover", 0) == 1)
				e.TextColor = "gray";
		}

		internal void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
		{
			// This handler uses the grid's currently selected row rather than e.RowData, and
			// cancels the edit when that row is missing or empty.
			var grid = sender as XWGrid;
			var data = grid.SelectedRowData;
			if (data == null || data.Count == 0)
			{
				e.Cancel = true;
				return;
			}
		}

		internal void FormLoading(object sender, EventArgs e)
		{
			// Each grid gets its own ConfigID and all of its columns are built in code here. The
			// hidden TextColumnVis columns hold keys that are later read from SaveData rows, such
			// as ordercode, orderdlycode and ordervchtype in CheckBeforeSave, and bomvchcode and
			// usedtype in the BOM steps.
			Form.PreGrid.ConfigID = 1127;
			Form.PreGrid.Columns.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left, 0));
			Form.PreGrid.Columns.Add(HHColumn.VchTypeColumn("vfullname", "", "ordervchtype", true, true));
			var datecode = HHColumn.DateColumn("单据日期", "date", true, true);
			datecode.Width = new DataGridLength(100);
			Form.PreGrid.Columns.Add(datecode);
			var date = HHColumn.DateColumn("需求日期", "todate", true, false);
			date.Width = new DataGridLength(100);
			Form.PreGrid.Columns.Add(date);
			Form.PreGrid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit1", "商品编号,商品全名,单位", "ptypeid", true, true, "*@#$%8", false));
			Form.PreGrid.Columns.Add(HHColumn.QtyColumn("需求数量", "qty", true, true));
			Form.PreGrid.Columns.Add(HHColumn.TextColumnVis("ordercode", false, true));
			Form.PreGrid.Columns.Add(HHColumn.TextColumnVis("orderdlycode", false, true));
			Form.PreGrid.Columns.Add(HHColumn.TextColumnVis("ordervchtype", false, true));
			Form.PreGrid.Columns.Add(HHColumn.TextColumnVis("dlyorder", false, true));

			//BOM上层
			Form.BomUpGrid.ConfigID = 1128;
			Form.BomUpGrid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit1", "商品编号,商品全名,单位", "ptypeid", true, true, "*@#$%8", false));
			// On the upper BOM grid both the BOM quantity and the demand quantity show a sum in
			// the summary row.
			var bomQty = HHColumn.QtyColumn("BOM数量", "bomqty", true, true);
			bomQty.SummaryKind = ColumnSummaryKind.Sum;
			Form.BomUpGrid.Columns.Add(bomQty);
			var needQty = HHColumn.GraspQtyColumn("需求数量", "qty", true, false);
			needQty.SummaryKind = ColumnSummaryKind.Sum;
			Form.BomUpGrid.Columns.Add(needQty);
			Form.BomUpGrid.Columns.Add(HHColumn.TextColumnVis("bomvchcode", false, true));
			Form.BomUpGrid.Columns.Add(HHColumn.TextColumnVis("usedtype", false, true));
			Form.BomUpGrid.Columns.Add(HHColumn.TextColumnVis("todate", false, true));
			Form.BomUpGrid.Columns.Add(HHColumn.TextColumnVis("dlyorder", false, true));

			//BOM下层
			Form.BomDownGrid.ConfigID = 1129;
			Form.BomDownGrid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit1", "物料编号,物料全名,单位", "ptypeid", true, true, "*@#$%8", false));
			// The lower-level BOM quantity gets the DoBomQtyChange handler, which recomputes the
			// row's demand qty from the matching upper row.
			var bomQty2 = HHColumn.QtyColumn("BOM数量", "bomqty", true, false);
			bomQty2.Change += DoBomQtyChange;
			bomQty2.SummaryKind = ColumnSummaryKind.Sum;
			Form.BomDownGrid.Columns.Add(bomQty2);
			var needQty2 = HHColumn.GraspQtyColumn("需求数量", "qty", true, true);
			needQty2.SummaryKind = ColumnSummaryKind.Sum;
			Form.BomDownGrid.Columns.Add(needQty2);
			Form.BomDownGrid.Columns.Add(HHColumn.TextColumnVis("bomvchcode", false, true));
			Form.BomDownGrid.Columns.Add(HHColumn.TextColumnVis("usedtype", false, true));
			Form.BomDownGrid.Columns.Add(HHColumn.TextColumnVis("todate", false, true));
			Form.BomDownGrid.Columns.Add(HHColumn.TextColumnVis("dlyorder", false, true));

			//MRP报告
			Form.ReportGrid.ConfigID = 1130;
			// The report's product code, name and unit are plain text columns tied to the Ptype
			// basic type through FieldsList.
			var pusercode = HHColumn.TextColumn("商品编号", "pusercode", true, true, HorizontalAlignment.Left, 0);
			pusercode.BasicType = BasicType.Ptype;
			pusercode.FieldsList = FieldsList.pusercode;
			Form.ReportGrid.Columns.Add(pusercode);
			var pfullname = HHColumn.TextColumn("商品全名", "pfullname", true, true, HorizontalAlignment.Left, 0);
			pfullname.BasicType = BasicType.Ptype;
			pfullname.FieldsList = FieldsList.pfullname;
			Form.ReportGrid.Columns.Add(pfullname);
			var unit = HHColumn.TextColumn("单位", "unit1", true, true, HorizontalAlignment.Left, 0);
			unit.BasicType = BasicType.Ptype;
			unit.FieldsList = FieldsList.unit1;
			Form.ReportGrid.Columns.Add(unit);
			Form.ReportGrid.Columns.Add(HHColumn.QtyColumn("需求数量", "qty", true, true));
			Form.ReportGrid.Columns.Add(HHColumn.QtyColumn("可用库存数量", "usefulqty", true, true));
			// In the report only the shortage column is summed.
			var lackqty = HHColumn.QtyColumn("缺口数量", "lackqty", true, true);
			lackqty.SummaryKind = ColumnSummaryKind.Sum;
			Form.ReportGrid.Columns.Add(lackqty);
			Form.ReportGrid.Columns.Add(HHColumn.QtyColumn("库存数量", "stockqty", true, true));
			Form.ReportGrid.Columns.Add(HHColumn.QtyColumn("进货订单数量", "buyorderqty", true, true));
			Form.ReportGrid.Columns.Add(HHColumn.QtyColumn("销售订单数量", "saleorderqty", true, true));
			Form.ReportGrid.Columns.Add(HHColumn.QtyColumn("生产计划数量", "planqty", true, true));
			Form.ReportGrid.Columns.Add(HHColumn.QtyColumn("生产占用库存数量", "proinstockqty", true, true));
			Form.ReportGrid.Columns.Add(HHColumn.TextColumnVis("usedtype", false, true));
			Form.ReportGrid.Columns.Add(HHColumn.TextColumnVis("dlyorder", false, true));
			Form.ReportGrid.Columns.Add(HHColumn.TextColumnVis("unit", false, true));

			//MRP建议
			Form.AdviseGrid.ConfigID = 1131;
			//选择
			var selectColumn = (MultiSelectColumn)HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
			selectColumn.AfterToggleSelectAll += DoAfterToggleSelectAll;
			Form.AdviseGrid.Columns.Add(selectColumn);
			pusercode = HHColumn.TextColumn("商品编号", "pusercode", true, true, HorizontalAlignment.Left, 0);
			pusercode.BasicType = BasicType.Ptype;
			pusercode.FieldsList = FieldsList.pusercode;
			Form.AdviseGrid.Columns.Add(pusercode);
			pfullname = HHColumn.TextColumn("商品全名", "pfullname", true, true, HorizontalAlignment.Left, 0);
			pfullname.BasicType = BasicType.Ptype;
			pfullname.FieldsList = FieldsList.pfullname;
			Form.AdviseGrid.Columns.Add(pfullname);
			unit = HHColumn.TextColumn("单位", "unit1", true, true, HorizontalAlignment.Left, 0);
			unit.BasicType = BasicType.Ptype;
			unit.FieldsList = FieldsList.unit1;
			Form.AdviseGrid.Columns.Add(unit);
			Form.AdviseGrid.Columns.Add(HHColumn.QtyColumn("可用库存数量", "usefulqty", true, true));
			Form.AdviseGrid.Columns.Add(HHColumn.QtyColumn("需求数量", "qty", true, true));
			// The advice quantity is the lackqty field, so an edit here changes the qty that
			// ReBuildDlyData later writes into the generated bill. DoQtyChange rejects values that
			// are not positive.
			var adviseQty = HHColumn.QtyColumn("建议数量", "lackqty", true, false);
			adviseQty.Change += DoQtyChange;
			Form.AdviseGrid.Columns.Add(adviseQty);
			Form.AdviseGrid.Columns.Add(HHColumn.TextColumn("商品类型", "typename", true, true, HorizontalAlignment.Left, 0));
			Form.AdviseGrid.Columns.Add(HHColumn.TextColumnVis("advisetype", false, true));
			Form.AdviseGrid.Columns.Add(HHColumn.TextColumnVis("adviseordercode", false, true));
			Form.AdviseGrid.Columns.Add(HHColumn.TextColumnVis("isover", false, true));
			Form.AdviseGrid.Columns.Add(HHColumn.TextColumnVis("usedtype", false, true));
			Form.AdviseGrid.Columns.Add(HHColumn.TextColumnVis("dlyorder", false, true));
			Form.AdviseGrid.Columns.Add(HHColumn.TextColumnVis("unit", false, true));

			// Applied last, after all five grids have their full column sets.
			Common.ReportCommon.BusinessColumn(new XWGrid[] { Form.PreGrid, Form.BomUpGrid, Form.BomDownGrid, Form.ReportGrid, Form.AdviseGrid });
		}

		internal void DoQtyChange(object sender, ColumnChangeEventArgs e)
		{
			// Rows without data are ignored.
			var data = e.RowData as HashObject;
			if (data == null || data.Count == 0) return;
			// Zero or a negative advice quantity is rejected. The old value is written back only
			// in the message box callback, so the row keeps the invalid number until the user
			// closes the message.
			if (data.GetValue<decimal>("lackqty", 0) <= 0)
			{
				var msg = "建议数量不能为零或负数，系统将自动还原为修改前的值！";
				GraspMessageBox.Show(msg, delegate
				{
					data["lackqty"] = e.OldValue;
					Form.AdviseGrid.ModifyRowData(e.RowIndex, data, true);
				});
			}
		}

		internal void DoAfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e)
		{
			// When no row is selected the method returns early and adviseSelectAll is not flipped.
			var selectRowData = Form.AdviseGrid.SelectedRowData;
			if (selectRowData == null || selectRowData.Count == 0)
				return;
			var details = Form.AdviseGrid.SaveData();
			foreach (IHashObject row in details)
			{
				// The column's own toggle is overridden row by row: finished rows (isover 1) are
				// always cleared, and open rows (isover 0) get the opposite of the current flag.
				// The first toggle therefore selects all open rows and the second clears them.
				// Rows with any other isover value are left as they are.
				if (row.GetValue<int>("isover") == 1)
				{
					Form.AdviseGrid.SetRowSelected(row.GetValue<int>("__rowIndex"), false);
				}
				else if (row.GetValue<int>("isover") == 0)
				{
					Form.AdviseGrid.SetRowSelected(row.GetValue<int>("__rowIndex"), !adviseSelectAll);
				}
			}
			adviseSelectAll = !adviseSelectAll;
		}

		internal void DoBomQtyChange(object sender, ColumnChangeEventArgs e)
		{
			// The grid is taken from the column that raised the change.
			var grid = ((Column)sender).OwningGrid;
			var rowData = e.RowData as HashObject;
			int bomvchcode = rowData.GetValue<int>("bomvchcode", 0);
			int orderid = rowData.GetValue<int>("orderid", 0);
			var changeValue = FormatData.GetHashObject(rowData, "bomqty", 0M);
			// A negative BOM quantity is reverted in the message box callback and no qty is
			// recalculated.
			if (changeValue < 0)
			{
				var msg = "物料BOM数量不能为负数，系统将自动还原为修改前的值！";
				GraspMessageBox.Show(msg, delegate
				{
					rowData["bomqty"] = e.OldValue;
					Form.BomDownGrid.ModifyRowData(e.RowIndex, rowData, true);
				});
				return;
			}
			var detail = new HashObject();
			// Finds the upper-level row with the same bomvchcode and orderid, and copies it so
			// that the calculation reads a snapshot of it.
			foreach (IHashObject bomUpDetail in bomUpDetails)
			{
				if (bomUpDetail.GetValue<int>("bomvchcode", 0) == bomvchcode &&
					bomUpDetail.GetValue<int>("orderid", 0) == orderid)
				{
					bomUpDetail.CopyTo(detail);
					break;
				}
			}
			// The demand qty of the lower row is the upper row's qty per unit of its bomqty, times
			// the new lower bomqty. For example, an upper qty of 10 with bomqty 2 and a new lower
			// bomqty of 3 gives 10 / 2 * 3 = 15.
			var qty = FormatData.GetHashObject(detail, "qty", 0M) / FormatData.GetHashObject(detail, "bomqty", 0M) * changeValue;
			qty = FormatData.FormatQty(qty);
			// After formatting, the result is clamped to the range of plus or minus 1,000,000,000.
			qty = qty > 1000000000 ? 1000000000 : qty < -1000000000 ? -1000000000 : qty;
			rowData["qty"] = qty;
			// The change is written back through the selected row, not through e.RowIndex.
			grid.ModifySelectedRowData(rowData);
		}

		internal void DoBomUpGridSelectionChanged(object sender, EventArgs e)
		{
			// Selecting another upper-level row rebinds the lower grid to that row's components.
			var data = Form.BomUpGrid.SelectedRowData;
			BindBomDownGrid(data);
		}

		internal void DoSelectVch(object sender, EventArgs e)
		{
			// The menu item's Tag is kept in the type field, and later steps branch on it.
			type = ((sender as GraspMenuItem).Tag).ToString();
			IHashObject rowData = new HashObject();
			rowData["type"] = type;
			Service.LoadFoldBillData(rowData, delegate(IList list)
			{
				// An empty candidate list stops here with a message, before the picker opens.
				UIUtils.CheckError((list == null || list.Count == 0), "没有找到符合条件的单据！");
				var foldBillProdTaskAction = new Vch.FoldBillProdTaskAction();
				foldBillProdTaskAction.PageParams["title"] = ClientBillUtils.GetSelectBillTitle(type);
				foldBillProdTaskAction.PageParams["type"] = type;
				foldBillProdTaskAction.PageParams["ismrp"] = true;
				foldBillProdTaskAction.BillIndexDataSource = list;
				foldBillProdTaskAction.ExecuteModal();
				foldBillProdTaskAction.Form.Ok += delegate(object sender1, CancelEventArgs e1)
				{
					var returnData = foldBillProdTaskAction.ReturnBillData;
					var details = returnData.GetValue<IList>("details", new HashObjectList());
					foreach (IHashObject detail in details)
					{
						// Every picked detail gets the bill header date.
						detail["date"] = FormatData.StringToDate(returnData.GetValue<string>("date", string.Empty), "");
						// For "MSHD" the demand date is the line's jhdate, or the header todate
						// when jhdate is empty. For "MJHD" it is the line's planstdate. Other
						// types leave todate as it came.
						if (type == "MSHD")
						{
							var jhdate = detail.GetValue<string>("jhdate", string.Empty);
							detail["todate"] = CustomString.Empty(jhdate) ?
								FormatData.StringToDate(returnData.GetValue<string>("todate", string.Empty), "") :
								FormatData.StringToDate(jhdate, "");
						}
						else if (type == "MJHD")
							detail["todate"] = FormatData.StringToDate(detail.GetValue<string>("planstdate", string.Empty), "");
					}
					Form.PreGrid.DataSource = details;
					// The row limit is raised to exactly the number of picked lines.
					Form.PreGrid.MaxRowCount = details.Count;
					Form.PreGrid.Focus();
					Form.Next.IsEnabled = true;
					// New demand makes the run unsaved. Clearing every cached step list forces
					// each later step to recompute from these lines, and it also stops the Count
					// guards in GetMrpInfo from reusing older data.
					isSaved = false;
					preDetails = new HashObjectList();
					bomUpDetails = new HashObjectList();
					bomDownDetails = new HashObjectList();
					reportDetails = new HashObjectList();
					adviseDetails = new HashObjectList();
				};
			});
		}

		internal void DoCreateBill(object sender, EventArgs e)
		{
			// Runs only in "new" mode, with createflag 1 sent to the service for each source order
			// line.
			CheckBeforeSave(true);
			string tag = ((sender as GraspMenuItem).Tag).ToString();
			var vchtype = 0;
			// Tag "JHD" maps to vchtype 7 and "SCJHD" to 156. Any other tag leaves 0. The
			// permission check then runs for that vchtype.
			switch (tag)
			{
				case "JHD":
					vchtype = 7;
					break;
				case "SCJHD":
					vchtype = 156;
					break;
			}
			if (!LimitUtils.Limit(vchtype, OperatorLimit.Create, 1))
				return;
			IList details = new HashObjectList();
			var gridList = Form.AdviseGrid.SaveData();
			// Only selected rows that are not finished and that carry a ptypeid become bill lines.
			foreach (IHashObject detail in gridList)
			{
				if (detail.GetValue<bool>("selected", false) &&
					detail.GetValue<int>("isover", 0) != 1 &&
					!string.IsNullOrEmpty(detail.GetValue<string>("ptypeid", string.Empty)))
					details.Add(detail);
			}
			UIUtils.CheckError(details.Count == 0, "请选择一条或多条商品！");
			decimal total = 0M;
			var colrowno = 0;
			var firDate = string.Empty;
			IList dlyList = new HashObjectList();
			foreach (IHashObject detail in details)
			{
				if (detail == null || detail.Count == 0) continue;
				colrowno++;
				if (colrowno == 1)
					firDate = detail.GetValue<string>("todate", string.Empty);
				detail["colrowno"] = colrowno;
				IHashObject dlyData = new HashObject();
				dlyData = ReBuildDlyData(vchtype, detail);
				total += dlyData.GetValue<decimal>("total", 0M);
				dlyList.Add(dlyData);
			}
			var ndxData = ReBuildNdxData(vchtype, firDate);
			ndxData["total"] = FormatData.FormatTotal(total);
			ndxData["details"] = dlyList;
			Service.SaveBillData(ndxData, delegate(int returnValue)
			{
				// A negative return value is a failure. Otherwise the value is the code of the new
				// bill, which is stored on each line as adviseordercode.
				UIUtils.CheckError((returnValue < 0), "生成单据失败，请稍后重试！");
				foreach (IHashObject detail in details)
				{
					// Each exported line is marked finished, with the login date and the bill type
					// and code, and redrawn. In view mode the flag is also saved per line through
					// UpdateAdviseFlag.
					detail["isover"] = 1;
					detail["overdate"] = FormatData.StringToDate(UserInfo.LoginDate, "");
					detail["advisetype"] = vchtype;
					detail["adviseordercode"] = returnValue;
					Form.AdviseGrid.ModifyRowData(detail.GetValue<int>("__rowIndex"), detail, true);
					if (State == "view")
					{
						var rowData = new HashObject();
						rowData["vchcode"] = detail.GetValue<int>("vchcode", 0);
						rowData["ptypeid"] = detail.GetValue<string>("ptypeid", string.Empty);
						rowData["lackqty"] = FormatData.FormatQty(detail.GetValue<decimal>("lackqty", 0M));
						rowData["overdate"] = FormatData.StringToDate(UserInfo.LoginDate, "");
						rowData["advisetype"] = vchtype;
						rowData["adviseordercode"] = returnValue;
						rowData["dlyorder"] = detail.GetValue<int>("dlyorder", 0);
						Service.UpdateAdviseFlag(rowData);
					}
				}
				// View mode reloads advice with reloadAdvise set, so the grid reflects the stored
				// flags even though adviseDetails is not empty.
				if (State == "view")
					GetMrpInfo("Advise", true);
				if (State == "new")
				{
					// The grid may show only a filtered subset, so each cached advice row is
					// replaced by the grid row with the same usedtype and orderid when one exists.
					// Rows the filter hid keep their cached version. The merged list then goes to
					// SaveMrp(true), which saves the whole run and reloads advice under the new
					// Vchcode.
					IList newAdviseList = new HashObjectList();
					IList gridAdviseList = Form.AdviseGrid.SaveData();
					ClientBillUtils.TransformList(adviseDetails)
					.ForEach(delegate(IHashObject d)
					{
						var orginDetail = ClientBillUtils.TransformList(gridAdviseList)
							.FirstOrDefault(o =>
							o.GetValue<int>("usedtype") == d.GetValue<int>("usedtype") &&
							o.GetValue<int>("orderid") == d.GetValue<int>("orderid"));

						if (orginDetail == null || orginDetail.Count == 0)
						{
							newAdviseList.Add(d);
						}
						else
						{
							newAdviseList.Add(orginDetail);
						}
					});
					adviseDetails = newAdviseList;
					SaveMrp(true);
					Form.PtypeFilter.SelectedIndex = 0;
					// From here on the page acts as a stored run, so the next generated bill
					// updates flags instead of saving the run again.
					State = "view";
				}
				// On confirmation the generated bill opens with its vchtype and the new code.
				GraspMessageBox.Confirm("生成单据成功，是否需要进行修改？", delegate(bool Ok)
				{
					if (Ok)
					{
						var returnData = new HashObject();
						returnData["vchtype"] = vchtype;
						returnData["vchcode"] = returnValue;
						ShowBillHelper.ShowBill(returnData, BillOpenState.New);
					}
				});
			});
		}
		/// <summary>
		/// 生成单据的时候根据vchtype重新构建单据头数据
		/// </summary>
		/// <param name="vchtype"></param>
		/// <param name="gatheringdate"></param>
		/// <returns></returns>
		private IHashObject ReBuildNdxData(int vchtype, string gatheringdate)
		{
			// The header uses the login date, and it gets a bill number from the service only when
			// automatic numbering is on. Otherwise the number stays empty.
			string date = UserInfo.LoginDate;
			string summary = "MRP运算生成单据";
			string number = string.Empty;
			// 采购订单和进货单单据号
			if (SysCon.BillAutoNumber)
			{
				var macAddress = AppUtilsClient.MacAddress;
				number = Service.GetSn(vchtype, macAddress);
			}
			var ndxData = new HashObject();
			// vchtype 7 and vchtype 156 get different field sets. Any other value returns an empty
			// object. In both branches etypeid is left empty when the user id is "00000".
			if (vchtype == 7)
			{
				ndxData["vchcode"] = 0;
				ndxData["date"] = date;
				ndxData["number"] = number;
				ndxData["vchtype"] = vchtype;
				ndxData["summary"] = summary;
				ndxData["comment"] = string.Empty;
				ndxData["btypeid"] = string.Empty;
				ndxData["etypeid"] = UserInfo.UserID == "00000" ? string.Empty : UserInfo.UserID;
				ndxData["ktypeid"] = string.Empty;
				ndxData["ktypeid2"] = string.Empty;
				ndxData["atypeid"] = string.Empty;
				ndxData["ifcheck"] = string.Empty;
				ndxData["checke"] = string.Empty;
				ndxData["period"] = 0;
				ndxData["accounte"] = string.Empty;
				ndxData["inputno"] = UserInfo.UserID;
				ndxData["draft"] = 0;
				ndxData["defdiscount"] = 0;
				ndxData["redword"] = "F";
				ndxData["gatheringdate"] = gatheringdate;
				ndxData["projectid"] = string.Empty;
				ndxData["yearperiod"] = SysData.YearPeriod;
				ndxData["macaddress"] = AppUtilsClient.MacAddress;
			}
			else if (vchtype == 156)
			{
				ndxData["vchtype"] = vchtype;
				ndxData["operid"] = UserInfo.UserID;
				ndxData["inputno"] = UserInfo.UserID;
				ndxData["vchcode"] = 0;
				ndxData["number"] = number;
				ndxData["date"] = date;
				ndxData["etypeid"] = UserInfo.UserID == "00000" ? string.Empty : UserInfo.UserID;
				ndxData["dtypeid"] = string.Empty;
				ndxData["comment"] = summary;
				ndxData["retvchcode"] = 0;
			}
			return ndxData;
		}
		/// <summary>
		/// 重新构造单据体数据
		/// </summary>
		/// <returns></returns>
		public IHashObject ReBuildDlyData(int vchtype, IHashObject detail)
		{
			var dlyData = new HashObject();
			// 生成订单单据体
			if (vchtype == 7)
			{
				var ptypeid = detail.GetValue<string>("ptypeid", string.Empty);
				dlyData["colrowno"] = detail.GetValue<int>("colrowno");
				dlyData["atypeid"] = "0000100001";
				dlyData["btypeid"] = string.Empty;
				dlyData["etypeid"] = UserInfo.UserID;
				dlyData["ktypeid"] = string.Empty;
				dlyData["ktypeid2"] = string.Empty;
				dlyData["ptypeid"] = ptypeid;
				dlyData["prodate"] = string.Empty;
				dlyData["jhdate"] = detail.GetValue<string>("todate", string.Empty);
				dlyData["usefulenddate"] = string.Empty;
				dlyData["blockno"] = string.Empty;
				dlyData["goodsno"] = string.Empty;
				dlyData["qty"] = FormatData.FormatQty(detail.GetValue<decimal>("lackqty", 0M));
				dlyData["sideqty"] = 0;
				dlyData["assqty"] = FormatData.FormatQty(detail.GetValue<decimal>("lackqty", 0M));
				dlyData["discount"] = 1; // 单据体的折扣省略
				dlyData["comment"] = string.Empty;
				dlyData["date"] = FormatData.StringToDate(UserInfo.LoginDate, "");
				dlyData["usedtype"] = 1;
				dlyData["period"] = 0;
				dlyData["unitrate"] = 1;// 单位换算系数暂时默认为1
				dlyData["vchtype"] = vchtype;
				dlyData["costmode"] = AppUtilsClient.GetCostModel(ptypeid);
				dlyData["unit"] = 0;
				dlyData["projectid"] = string.Empty;
				dlyData["pstatus"] = 0;
				dlyData["yearperiod"] = SysData.YearPeriod;
				dlyData["ordercode"] = 0;
				dlyData["ordervchtype"] = 0;
				dlyData["orderdlycode"] = 0;
				IHashObject goodspriceDetail = new HashObject();
				goodspriceDetail["ptypeid"] = dlyData.GetValue<string>("ptypeid", string.Empty); // 查询该商品信息
				goodspriceDetail["btypeid"] = string.Empty;
				goodspriceDetail["ktypeid"] = string.Empty;
				// The price comes from the service per line, queried with empty btypeid and
				// ktypeid.
				dlyData["price"] = Service.GetPrice(goodspriceDetail);
				// 通过公式计算出相应字段
				ClientBillUtils.RowComput(dlyData, "price");
				dlyData["assprice"] = FormatData.FormatPrice(dlyData.GetValue<decimal>("price", 0M));
				dlyData["assdiscountprice"] = FormatData.FormatPrice(dlyData.GetValue<decimal>("discountprice", 0M));
				dlyData["tax"] = FormatData.FormatTax(dlyData.GetValue<decimal>("taxrate", 0M)) / 100;
				dlyData["taxprice"] = FormatData.FormatPrice(CalcRunner.CalcBasePrice(dlyData.GetValue<decimal>("hantaxprice", 0M), dlyData.GetValue<decimal>("urate", 0M)));
				dlyData["asstaxprice"] = FormatData.FormatPrice(dlyData.GetValue<decimal>("hantaxprice", 0M));
				dlyData["taxtotal"] = FormatData.FormatTotal(dlyData.GetValue<decimal>("taxtotal", 0M));
				dlyData["tax_total"] = FormatData.FormatTotal(dlyData.GetValue<decimal>("hantaxtotal", 0M));
			}
			// 生成生产任务单据体
			else if (vchtype == 156)
			{
				// Body of a production line, sized by the advice lackqty and carrying the advice
				// row's unit.
				dlyData["operid"] = UserInfo.UserID;
				dlyData["vchcode"] = 0;
				dlyData["vchtype"] = vchtype;
				dlyData["ptypeid"] = detail.GetValue<string>("ptypeid", string.Empty);
				dlyData["unit"] = detail.GetValue<int>("unit", 0);
				dlyData["qty"] = FormatData.FormatQty(detail.GetValue<decimal>("lackqty", 0M));
				var loginDate = Convert.ToDateTime(UserInfo.LoginDate);
				var planDate = Convert.ToDateTime(detail.GetValue<string>("todate", string.Empty));
				// The plan starts on the login date and ends on the demand date. If the demand
				// date is earlier than the login date, both dates become the login date.
				if (loginDate > planDate) planDate = loginDate;
				dlyData["planstdate"] = FormatData.DateTimeToDate(loginDate);
				dlyData["planendate"] = FormatData.DateTimeToDate(planDate);
				dlyData["bomqty"] = 0;
				dlyData["toqty"] = 0;
				dlyData["comment"] = string.Empty;
				dlyData["dlyorder"] = 0;
				dlyData["copysdlyorder"] = 0;
			}
			return dlyData;
		}

		internal void DoBack(object sender, EventArgs e)
		{
			// Steps back exactly one tab and restores the buttons of that tab. On tab 0 nothing
			// happens.
			var index = Form.PageControl.SelectedTabIndex;
			switch (index)
			{
				case 3:
					Form.CreateBill.IsVisible = false;
					Form.Finish.IsVisible = false;
					Form.Next.IsVisible = true;
					Form.PageTitle.Text = "MRP运算-MRP报告";
					Form.PageControl.SelectedTabIndex = 2;
					break;
				case 2:
					Form.PageTitle.Text = "MRP运算-订单BOM";
					Form.PageControl.SelectedTabIndex = 1;
					// On returning, the lower BOM grid and the demand grid are read-only again in
					// view mode.
					Form.BomDownGrid.IsReadOnly = State == "view";
					break;
				case 1:
					Form.Back.IsVisible = false;
					Form.SelectVch.IsVisible = true;
					Form.SetParam.IsVisible = true;
					Form.PageTitle.Text = "MRP运算-预估生产";
					Form.PageControl.SelectedTabIndex = 0;
					Form.PreGrid.IsReadOnly = State == "view";
					Form.SelectVch.IsEnabled = State != "view";
					Form.SetParam.IsEnabled = State != "view";
					break;
				default:
					return;
			}
		}
		internal void DoNext(object sender, EventArgs e)
		{
			var index = Form.PageControl.SelectedTabIndex;
			switch (index)
			{
				// Leaving tab 0 in new mode rereads the demand grid and checks each line. A
				// deleted or reclassified product stops the step with its name, and a line without
				// a demand date is focused on its todate cell. The BOM lookup runs only after
				// every line passes.
				case 0:
					if (State == "new")
					{
						preDetails = Form.PreGrid.SaveData();
						UIUtils.CheckError(preDetails == null || preDetails.Count == 0, "请先选择需要计算的商品！");
						foreach (IHashObject detail in preDetails)
						{
							if (Service.IsCheckDelOrClass("P", detail.GetValue<string>("ptypeid", string.Empty)))
							{
								IHashObject info = AppUtilsClient.GetbaseInfoCach("ptype",
									detail.GetValue<string>("ptypeid", string.Empty));
								UIUtils.CheckError(true, "商品【" + info.GetValue<string>("pfullname", string.Empty) + "】已经被删除或者分类，请重新选择商品！");
								return;
							}
							if (CustomString.Empty(detail.GetValue<string>("todate", string.Empty)))
							{
								Form.PreGrid.SelectedRowIndex = detail.GetValue<int>("__rowIndex", 0);
								Form.PreGrid.FocusSelectedRowColumn("todate");
								UIUtils.CheckError(true, "必须输入需求日期！");
								return;
							}
						}
						GetBomInfoByPtype();
					}
					else if (State == "view")
					{
						GetMrpInfo("Bom");
						Form.BomDownGrid.IsReadOnly = true;
					}
					Form.PageTitle.Text = "MRP运算-订单BOM";
					Form.Back.IsVisible = true;
					Form.SelectVch.IsVisible = false;
					Form.SetParam.IsVisible = false;
					Form.PageControl.SelectedTabIndex = 1;
					break;
				case 1:
					if (State == "new")
					{
						// The report is computed only when the BOM step produced upper-level rows.
						// Otherwise reportDetails keeps its previous content.
						if (bomUpDetails != null && bomUpDetails.Count != 0)
							GetPtypeQtyInMrp();
					}
					else if (State == "view")
					{
						GetMrpInfo("Report");
					}
					Form.PageTitle.Text = "MRP运算-MRP报告";
					Form.PageControl.SelectedTabIndex = 2;
					break;
				case 2:
					adviseSelectAll = false;
					if (State == "new")
					{
						adviseDetails = new HashObjectList();
						var hasBuy = true;
						// Report rows are read in order. A finished-product row (usedtype 0) with
						// no shortage sets hasBuy to false, so the material rows after it are
						// skipped. A finished-product row with a shortage sets it back to true.
						// For example, product A with lackqty 0 hides its material M with lackqty
						// 5, while product B with lackqty 3 and its material N with lackqty 2 are
						// both kept. The result therefore depends on material rows coming right
						// after their product.
						foreach (IHashObject report in reportDetails)
						{
							if (report.GetValue<decimal>("lackqty", 0) <= 0)
							{
								if (report.GetValue<int>("usedtype", 0) == 0)
									hasBuy = false;
								continue;
							}
							if (report.GetValue<int>("usedtype", 0) == 0)
								hasBuy = true;
							if (hasBuy == true)
							{
								var adviseDetail = new HashObject();
								report.CopyTo(adviseDetail);
								adviseDetail["isover"] = 0;
								if (adviseDetail.GetValue<int>("usedtype", 0) == 0)
									adviseDetail["typename"] = "成品商品";
								else
								{
									// Material rows get two leading spaces in their code, which
									// indents them under their product.
									adviseDetail["pusercode"] = "  " + adviseDetail.GetValue<string>("pusercode", string.Empty);
									adviseDetail["typename"] = "物料商品";
								}
								adviseDetails.Add(adviseDetail);
							}
						}
						Form.AdviseGrid.DataSource = adviseDetails;
						Form.CreateBill.IsEnabled = BtnCreateBillState;
					}
					else if (State == "view")
					{
						GetMrpInfo("Advise");
					}
					// The filter returns to its first entry, and the buttons switch to the last
					// tab's set of Finish and CreateBill.
					Form.PtypeFilter.SelectedIndex = 0;
					Form.Next.IsVisible = false;
					Form.Finish.IsVisible = true;
					Form.CreateBill.IsVisible = true;
					Form.PageTitle.Text = "MRP运算-采购/生产建议";
					Form.PageControl.SelectedTabIndex = 3;
					break;
			}
		}
		private void GetPtypeQtyInMrp()
		{
			// The form stays disabled until the result callback, or until the deleted-product
			// error below re-enables it.
			Form.IsTemporaryDisabled = true;
			reportDetails = new HashObjectList();
			var guid = Guid.NewGuid().ToString();
			var ptypes = string.Empty;
			var qtys = string.Empty;
			var todates = string.Empty;
			var usedtypes = string.Empty;
			var index = 0;
			var whileIndex = 0;
			// Each upper row is added to the current batch, followed by its matching lower rows.
			// The lower rows use the upper row's todate, and an upper row with bomvchcode 0 adds
			// no lower rows. index counts upper rows in the batch, and index + whileIndex *
			// Max_Row counts all upper rows processed. The continue is skipped, and the batch is
			// sent, when the batch reaches 200 upper rows or the last row is reached.
			foreach (IHashObject bomUp in bomUpDetails)
			{
				if (index < Max_Row && (index + whileIndex * Max_Row) < bomUpDetails.Count)
				{
					index++;
					if (Service.IsCheckDelOrClass("P", bomUp.GetValue<string>("ptypeid", string.Empty)))
					{
						IHashObject info = AppUtilsClient.GetbaseInfoCach("ptype",
							bomUp.GetValue<string>("ptypeid", string.Empty));
						Form.IsTemporaryDisabled = false;
						UIUtils.CheckError(true, "商品【" + info.GetValue<string>("pfullname", string.Empty) + "】已经被删除或者分类，请重新选择商品！");
						return;
					}
					ptypes += bomUp.GetValue<string>("ptypeid", string.Empty) + ",";
					qtys += FormatData.FormatQty(bomUp.GetValue<decimal>("qty", 0M)) + ",";
					todates += bomUp.GetValue<string>("todate", string.Empty) + ",";
					usedtypes += bomUp.GetValue<string>("usedtype", "0") + ",";
					var bomvchcode = bomUp.GetValue<int>("bomvchcode", 0);
					var orderid = bomUp.GetValue<int>("orderid", 0);
					foreach (IHashObject bomDown in bomDownDetails)
					{
						if (bomvchcode == 0) break;
						if (bomDown.GetValue<int>("bomvchcode", 0) == bomvchcode &&
							bomDown.GetValue<int>("orderid", 0) == orderid)
						{
							ptypes += bomDown.GetValue<string>("ptypeid", string.Empty) + ",";
							qtys += FormatData.FormatQty(bomDown.GetValue<decimal>("qty", 0M)) + ",";
							todates += bomUp.GetValue<string>("todate", string.Empty) + ",";
							usedtypes += bomDown.GetValue<string>("usedtype", "0") + ",";
						}
					}
					if ((index + whileIndex * Max_Row) < bomUpDetails.Count && index < Max_Row) continue;
				}
				ptypes = ptypes.TrimEnd(',');
				qtys = qtys.TrimEnd(',');
				todates = todates.TrimEnd(',');
				usedtypes = usedtypes.TrimEnd(',');
				IHashObject data = new HashObject();
				data["ptypes"] = ptypes;
				data["qtys"] = qtys;
				data["todates"] = todates;
				data["usedtypes"] = usedtypes;
				data["operatorid"] = UserInfo.UserID;
				// The flag is "0" for sales-order runs ("MSHD") and "1" for every other type.
				data["flag"] = type == "MSHD" ? "0" : "1";
				data["guid"] = guid;
				Service.GetPtypeQtyInMrp(data);
				index = 0;
				whileIndex++;
				ptypes = string.Empty;
				qtys = string.Empty;
				todates = string.Empty;
				usedtypes = string.Empty;
			}
			// All batches share one guid. This call gathers the combined results and shows them in
			// the report grid.
			Service.GetPtypeQtyInMrpDeal(guid, tempList =>
			{
				foreach (IHashObject item in tempList)
				{
					reportDetails.Add(item);
				}
				Form.ReportGrid.DataSource = reportDetails;
				Form.IsTemporaryDisabled = false;
			});
		}
		internal void DoFinish(object sender, EventArgs e)
		{
			SaveMrp();
		}
		private void SaveMrp(bool isFlag = false)
		{
			// Outside "new" mode nothing is saved, and the page closes unless the call came from
			// DoCreateBill.
			if (State != "new")
			{
				if (!isFlag)
					Form.DoOk();
				return;
			}
			if (isSaved) return;
			CheckBeforeSave();
			// Marked saved before the asynchronous calls, so a repeated Finish or close prompt
			// returns early instead of saving twice.
			isSaved = true;
			var mrptype = string.Empty;
			switch (type)
			{
				case "MSHD":
					mrptype = "销售订单";
					break;
				case "MJHD":
					mrptype = "生产计划";
					break;
			}
			var ndxData = new HashObject();
			// The header stores today's date, the run type text and the operator. A returned code
			// of -1 means the header save failed and the details are not saved.
			ndxData["date"] = FormatData.DateTimeToDate(DateTime.Now);
			ndxData["mrptype"] = mrptype;
			ndxData["operatorid"] = UserInfo.UserID;
			Service.SaveMrpNdx(ndxData, delegate(int vchcode)
			{
				UIUtils.CheckError(vchcode == -1, "保存失败！");
				var allDetail = RebuildDetailData();
				UIUtils.CheckError(allDetail == null || allDetail.Count == 0, "保存Mrp明细失败！");
				Service.SaveDetails(allDetail, vchcode, delegate()
				{
					// After bill generation the run stays open under its new Vchcode and advice
					// reloads. After Finish the page closes.
					if (isFlag)
					{
						Vchcode = vchcode;
						GetMrpInfo("Advise", true);
					}
					else
					{
						isSaved = false;
						Form.DoOk();
					}
				});
			});
		}

		private IHashObject RebuildDetailData()
		{
			// Packs all step lists for SaveDetails.
			var detail = new HashObject();
			detail["predetails"] = preDetails;
			IList bomList = new HashObjectList();
			// bomdetails interleaves each upper row with its matching lower rows, following the
			// same pairing the grids use.
			foreach (IHashObject bomUpDetail in bomUpDetails)
			{
				bomList.Add(bomUpDetail);
				var bomvchcode = bomUpDetail.GetValue<int>("bomvchcode", 0);
				var orderid = bomUpDetail.GetValue<int>("orderid", 0);
				foreach (IHashObject bomDownDetail in bomDownDetails)
				{
					if (bomDownDetail.GetValue<int>("bomvchcode", 0) == bomvchcode &&
						bomDownDetail.GetValue<int>("orderid", 0) == orderid)
					{
						bomList.Add(bomDownDetail);
					}
				}
			}
			detail["bomdetails"] = bomList;
			detail["reportdetails"] = reportDetails;
			// Null advice rows are dropped. The value is stored as a filtered sequence rather than
			// a list.
			detail["advisedetails"] = ClientBillUtils.TransformList(adviseDetails)
				.Where(a => a != null);
			return detail;
		}

		private void GetBomInfoByPtype()
		{
			// Same batching scheme as GetPtypeQtyInMrp, but only the demand lines are sent.
			Form.IsTemporaryDisabled = true;
			bomUpDetails = new HashObjectList();
			bomDownDetails = new HashObjectList();
			var guid = Guid.NewGuid().ToString();
			var ptypes = string.Empty;
			var qtys = string.Empty;
			var todates = string.Empty;
			var index = 0;
			var whileIndex = 0;

			foreach (IHashObject preDetail in preDetails)
			{
				if (index < Max_Row && (index + whileIndex * Max_Row) < preDetails.Count)
				{
					index++;
					// todate is normalised in place on each demand line, so preDetails, which is
					// saved later, holds the same date format that was sent.
					preDetail["todate"] = FormatData.StringToDate(preDetail.GetValue<string>("todate", string.Empty), "");
					ptypes += preDetail.GetValue<string>("ptypeid", string.Empty) + ",";
					qtys += preDetail.GetValue<string>("qty", "0") + ",";
					todates += preDetail.GetValue<string>("todate", string.Empty) + ",";
					if ((index + whileIndex * Max_Row) < preDetails.Count && index < Max_Row) continue;
				}
				ptypes = ptypes.TrimEnd(',');
				qtys = qtys.TrimEnd(',');
				todates = todates.TrimEnd(',');
				IHashObject data = new HashObject();
				data["ptypes"] = ptypes;
				data["qtys"] = qtys;
				data["todates"] = todates;
				data["operatorid"] = UserInfo.UserID;
				data["guid"] = guid;
				Service.GetBomInfoByPtype(data);
				index = 0;
				whileIndex++;
				ptypes = string.Empty;
				qtys = string.Empty;
				todates = string.Empty;
			}
			// Results are split by usedtype into upper and lower rows, and the lower grid starts
			// with the components of the first upper row.
			Service.GetBomInfoByPtypeDeal(guid, delegate(IList bomDetails)
			{
				foreach (IHashObject bomDetail in bomDetails)
				{
					if (bomDetail.GetValue<int>("usedtype", 0) == 0)
					{
						bomUpDetails.Add(bomDetail);
					}
					else
					{
						bomDownDetails.Add(bomDetail);
					}
				}
				Form.BomUpGrid.DataSource = bomUpDetails;
				BindBomDownGrid(bomUpDetails[0] as IHashObject);
				Form.IsTemporaryDisabled = false;
			});
		}

		private void BindBomDownGrid(IHashObject rowData)
		{
			if (rowData == null || rowData.Count == 0) return;
			IList bomDownList = new HashObjectList();
			var bomvchcode = rowData.GetValue<int>("bomvchcode", 0);
			var orderid = rowData.GetValue<int>("orderid", 0);
			// An upper row with bomvchcode 0 has no components, and the lower grid gets an empty
			// list.
			if (bomvchcode != 0)
			{
				foreach (IHashObject bomDownDetail in bomDownDetails)
				{
					if (bomvchcode == bomDownDetail.GetValue<int>("bomvchcode", 0) &&
						orderid == bomDownDetail.GetValue<int>("orderid", 0))
					{
						bomDownList.Add(bomDownDetail);
					}
				}
			}
			Form.BomDownGrid.DataSource = bomDownList;
			// The limit equals the number of matching rows, but is never below 1.
			Form.BomDownGrid.MaxRowCount = bomDownList.Count == 0 ? 1 : bomDownList.Count;
		}
		internal void DoSetParam(object sender, EventArgs e)
		{
			var setParamsAction = new MRPSetParamsAction();
			setParamsAction.ExecuteModal();
		}
		/// <summary>
		/// 根据Vchcode重新获取需求汇总信息
		/// </summary>
		/// <param name="mode">Pre,Bom,Report,Advise</param>
		/// <param name="reloadAdvise">防止之前started为2时GRID已经绑定,因此要重新绑定</param>
		private void GetMrpInfo(string mode, bool reloadAdvise = false)
		{
			var rowData = new HashObject();
			rowData["vchcode"] = Vchcode;
			rowData["mode"] = mode;
			rowData["operatorid"] = UserInfo.UserID;
			if (mode == "Pre")
			{
				if (preDetails.Count != 0)
					return;
				Service.GetMrpInfo(rowData, delegate(IList list)
				{
					preDetails = list;
					Form.PreGrid.DataSource = preDetails;
					Form.Next.IsEnabled = preDetails.Count > 0;
				});
			}
			else if (mode == "Bom")
			{
				if (bomUpDetails.Count != 0)
					return;
				Service.GetMrpInfo(rowData, delegate(IList list)
				{
					foreach (IHashObject result in list)
					{
						if (result.GetValue<int>("usedtype", 0) == 0)
						{
							bomUpDetails.Add(result);
						}
						else
						{
							bomDownDetails.Add(result);
						}
					}
					Form.BomUpGrid.DataSource = bomUpDetails;
					BindBomDownGrid(bomUpDetails[0] as IHashObject);
				});
			}
			else if (mode == "Report")
			{
				if (reportDetails.Count != 0)
					return;
				Service.GetMrpInfo(rowData, delegate(IList list)
				{
					reportDetails = list;
					Form.ReportGrid.DataSource = reportDetails;
				});
			}
			else if (mode == "Advise")
			{
				SetGirdSelected(Form.AdviseGrid, false);
				if (adviseDetails.Count != 0 && reloadAdvise == false)
				{
					Form.CreateBill.IsEnabled = BtnCreateBillState;
					return;
				}
				Service.GetMrpInfo(rowData, delegate(IList list)
				{
					adviseDetails = list;
					Form.AdviseGrid.DataSource = adviseDetails;
					Form.CreateBill.IsEnabled = BtnCreateBillState;
				});
			}
		}
		internal void DoClosing(object sender, CancelEventArgs e)
		{
			// Every close request is cancelled first, and the page then closes itself with
			// Close(true) once the decision is made.
			e.Cancel = true;
			if (State == "new" && !isSaved)
			{
				// Before the last tab an unsaved new run only asks whether to leave. On the last
				// tab the three-way question saves the run on answer 0 (SaveMrp then closes
				// through DoOk), closes without saving on answer 1, and stays open on answer 2.
				if (Form.Finish.IsVisible == false)
				{
					var message = "本次MRP运算未完成，是否确定退出？";
					GraspMessageBox.Confirm(message, delegate(bool Ok)
					{
						if (!Ok) return;
						Form.Close(true);
					});
				}
				else
				{
					var message = "是否保存本次MRP运算结果？";
					var buttonTexts = new[] { "是(Y)", "否(N)", "取消(C)" };
					var flag = true;
					GraspMessageBox.Ask(message, buttonTexts, flag, delegate(int action)
					{
						if (action == 0) SaveMrp();
						if (action == 1) Form.Close(true);
					});
				}
			}
			else
			{
				Form.Close(true);
			}
		}
		/// <summary>
		/// 对Grid进行统一处理IsSelected   
		/// <param name="selected">需要设置Grid的IsSelected的值</param>
		/// </summary>
		private void SetGirdSelected(GraspGrid grid, bool selected)
		{
			// Grids without a "selected" column, and empty grids, are left untouched. Otherwise
			// every row is set to the given value.
			if (grid.FindColumn("selected") == null) return;
			var details = grid.SaveData();
			if (details.Count == 0) return;
			foreach (IHashObject detail in details)
			{
				grid.SetRowSelected(detail.GetValue<int>("__rowIndex"), selected);
			}
		}
		/// <summary>
		/// 保存前检查
		/// </summary>
		private void CheckBeforeSave(bool createFlag = false)
		{
			// Only "new" runs are checked. Each demand line's source order line is sent to the
			// service, and a negative returnvalue stops the save with the service message in
			// "@msg".
			if (State == "view") return;
			foreach (IHashObject detail in preDetails)
			{
				IHashObject para = new HashObject();
				para["vchcode"] = detail.GetValue<int>("ordercode", 0);
				para["dlycode"] = detail.GetValue<int>("orderdlycode", 0);
				para["vchtype"] = detail.GetValue<int>("ordervchtype", 0);
				para["createflag"] = createFlag ? 1 : 0;
				para["ordernumber"] = detail.GetValue<string>("number", string.Empty);
				para["msg"] = string.Empty;
				var returnData = Service.CheckBeforeSave(para); // 此时高级接口会返回信息
				UIUtils.CheckError(returnData.GetValue<int>("returnvalue", 0) < 0, returnData.GetValue<string>("@msg", string.Empty));
			}
		}
	}
}
