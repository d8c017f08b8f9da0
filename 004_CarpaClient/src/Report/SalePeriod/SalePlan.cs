/*
 * Lists sales plans in a grid for one of five kinds, chosen by the "mode" page parameter (P, B, E,
 * D or R), and adds buttons to add, modify and delete plans. The mode sets the page title, the
 * permission number from Limit and whether the dtypeid column appears. Adding and editing open
 * SalePlanEditAction modally, pass the mode as "saletype", and refresh the current grid page when
 * that form closes, reselecting a row. Deleting checks with the service that the plan still
 * exists, asks the user to confirm, then deletes and refreshes the grid.
 */
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.Common;


using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;

using GraspControls;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Report.SalePeriod
{
	[PageService("商品销售计划服务")]
	public class SalePlan : ReportPage<SalePlanServiceProxy>
	{
		/// <summary>
		/// Set only by Limit(); the click handlers read this field directly. It stays 0 until
		/// Limit() runs with a known mode, and an unknown mode leaves its previous value.
		/// </summary>
		private int limit;
		/// <summary>
		/// Uppercased "mode" parameter, set in Initialize.
		/// </summary>
		private string pageMode;
		public override int Limit()
		{
			// Maps the mode to a permission number, e.g. "E" gives 776 and "R" gives 774.
			switch (pageMode)
			{
				case "P":
					limit = 772;
					break;
				case "B":
					limit = 773;
					break;
				case "E":
					limit = 776;
					break;
				case "D":
					limit = 775;
					break;
				case "R":
					limit = 774;
					break;
			}

			return limit;
		}

		public override OperatorLimit LimitType()
		{
			return CarpaServer.Common.Proxy.OperatorLimit.Report;
		}

		public override string HelpFileName()
		{
			string str = MainForm.Title;
			// Drops the last two characters of the window title, so an 8-character title yields
			// its first 6. A title shorter than two characters makes Substring throw.
			str = str.Substring(0, str.Length - 2);
			return str;
		}

		public override void Initialize()
		{
			base.Initialize();
			// ToUpper lets a lowercase mode such as "e" match the uppercase cases used throughout
			// the page.
			pageMode = PageParams.GetValue<string>("mode").ToUpper();
			MainForm.PrintReport.ReportName = GetPageTitle(pageMode);
		}

		protected override IList<Column> AppendGridColumns()
		{
			Grid.PagerShowAll = true;
			// Calling Initialize here sets pageMode before the mode-dependent column below is
			// chosen.
			Initialize();
			IList<Column> columns = new List<Column>();
			columns.Add(HHColumn.TextColumn("计划名称", "PlanName", true, true, System.Windows.HorizontalAlignment.Left, 0));
			columns.Add(HHColumn.TextColumn("计划时段", "spgName", true, true, System.Windows.HorizontalAlignment.Left, 0));
            // The cast lets the column's SummaryKind be set, so TotalColumn must return an
            // XWNumberColumn.
            XWNumberColumn nColumn = (XWNumberColumn)HHColumn.TotalColumn("合计计划金额", "jhzeSumTotal", true, true);
			nColumn.SummaryKind = ColumnSummaryKind.Sum;
			columns.Add(nColumn);
			// Each list entry uses the same text for its stored value and its caption.
			columns.Add(new DropDownColumn() { Caption = "金额单位", DataField = "CurrencyUnit", ListItems = "元=元,万元=万元" });
			columns.Add(HHColumn.TextColumn("制定人", "Creator", true, true, System.Windows.HorizontalAlignment.Left, 0));
			// Only mode "E" gets the extra dtypeid column.
			if(pageMode == "E")
				columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));

			columns.Add(HHColumn.TextColumn("备注", "Comment", true, true, System.Windows.HorizontalAlignment.Left, 0));
			columns.Add(HHColumn.TextColumn("销售时段数", "spiCount", false, true, System.Windows.HorizontalAlignment.Left, 0));
			columns.Add(HHColumn.TextColumn("销售时段组", "PlanPeriodGroup", false, true, System.Windows.HorizontalAlignment.Left, 0));
			return columns;
		}

		[PageFormTitle]
		public static string GetPageTitle(string mode)
		{
			switch (mode)
			{
				case "P":
					return "商品销售计划查询";
				case "B":
					return "客户销售计划查询";
				case "E":
					return "职员销售计划查询";
				case "D":
					return "部门销售计划查询";
				case "R":
					return "地区销售计划查询";
			}

			// A null or unmatched mode falls through the switch and gives an empty title.
			return "";
		}

		protected override void InitPage()
		{
			// Each button goes into the form's Controls and into the bottom-left bar. Modify,
			// delete and add each run their own permission check through LimitUtils.
			GraspButton addButton = new GraspButton();
			addButton.Text = "新增";
			addButton.Name = "Add";
			addButton.Click += DoAddClick;
			MainForm.Controls.Add(addButton);
			MainForm.BottomLeft.Items.Add(addButton);

			GraspButton modifyButton = new GraspButton();
			modifyButton.Text = "修改";
			modifyButton.Name = "Modify";
			MainForm.Controls.Add(modifyButton);
			modifyButton.Click += DoModifyClick;
			MainForm.BottomLeft.Items.Add(modifyButton);

			GraspButton delButton = new GraspButton();
			delButton.Text = "删除";
			delButton.Name = "Del";
			MainForm.Controls.Add(delButton);
			delButton.Click += DoDelClick;
			MainForm.BottomLeft.Items.Add(delButton);

			MainForm.PageTitle.Text = GetPageTitle(pageMode);
			MainForm.Title = MainForm.PageTitle.Text;
			Grid.RowDoubleClick += DoGridRowDoubleClick;
			Grid.RowEnterPress += DoGridRowEnterPress;
			Grid.ShowFooter = false;
		}

		void DoGridRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops the grid's default handling of Enter on a row, so row actions come
			// only from double-click and the buttons.
			e.Cancel = true;
		}
		/// <summary>
		/// Opens the selected row in SalePlanEditAction, in browse status when bView is true and
		/// modify status otherwise. With no selection it returns quietly. If the service reports
		/// the plan as deleted, CheckError stops it with a message. The row's own data becomes the
		/// edit page's parameters.
		/// </summary>
		private void EditPageAction(bool bView)
		{
			IHashObject item = Grid.SelectedRowData;
			if (item == null) 
				return;
			AppUtilsClient.CheckActiveThrowMessage();
			bool delx = Service.IsSalePlanDeleted(item.GetValue<string>("vchcode", "0"));
			UIUtils.CheckError(delx, "销售计划不存在，可能已经被删除！");

			// Row and page are saved before the dialog opens so the refresh afterwards returns to
			// that page and reselects that row position.
			int rowindex = Grid.SelectedRowIndex;
			int pageIndex = Grid.Pager.PageIndex;
			SalePlanEditAction edit = new SalePlanEditAction();
			edit.PageParams = item;
			edit.PageParams["status"] = bView ? NormaleStatus.Browse : NormaleStatus.Modify;
			edit.PageParams["saletype"] = pageMode;
			edit.ExecuteModal();
			edit.Form.Closed += (sender1, e1) =>
				{
					Grid.Pager.RefreshPage(PageParams, pageIndex, () => CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
				};
		}

		private void DoGridRowDoubleClick(object sender, System.EventArgs e)
		{
			// The permission result picks the mode: when Limit returns false the plan opens in
			// browse status, otherwise in modify status.
			bool ret = LimitUtils.Limit(limit, CarpaServer.Common.Proxy.OperatorLimit.Modify, 0);
			if (ret == false)
			{
				EditPageAction(true);
			}
			else
			{
				EditPageAction(false);
			}
		}
		private void DoModifyClick(object sender, System.EventArgs e)
		{
			LimitUtils.Limit(limit, CarpaServer.Common.Proxy.OperatorLimit.Modify, 1);
			EditPageAction(false);
		}
		private void DoDelClick(object sender, System.EventArgs e)
		{
			LimitUtils.Limit(limit, CarpaServer.Common.Proxy.OperatorLimit.Modify, 1);
			IHashObject item = Grid.SelectedRowData;
			if (item == null) 
				return;
			AppUtilsClient.CheckActiveThrowMessage();
			// Rows without a vchcode are skipped without a message.
			string vchcode = item.GetValue<string>("vchcode", "");
			if (string.IsNullOrEmpty(vchcode))
				return;
			bool delx = Service.IsSalePlanDeleted(item.GetValue<string>("vchcode", "0"));
			UIUtils.CheckError(delx, "销售计划不存在，可能已经被删除！");
			GraspMessageBox.ConfirmOk("数据删除后不能恢复，请确认删除！", () =>
			{
				IHashObject rowHash = new HashObject();
				// Selection, row count and page are saved when the user confirms, so
				// DelectToRefreshGrid can restore a position after the row is removed.
				rowHash["rowindex"] = Grid.SelectedRowIndex;
				rowHash["rowcount"] = Grid.RowCount;
				rowHash["pageindex"] = Grid.Pager.PageIndex;
				Service.DeleteData(vchcode, () => BusinessComm.DelectToRefreshGrid(MainForm.Grid, PageParams, rowHash));
			});
		}

		private void DoAddClick(object sender, System.EventArgs e)
		{
			AppUtilsClient.CheckActiveThrowMessage();
			LimitUtils.Limit(limit, OperatorLimit.Modify, 1);
			int count = Service.GetSalePeriodGroupCount();
			// Adding is refused until at least one sales period group exists.
			UIUtils.CheckError(count == 0, "请先设置好销售时段组!");
			SalePlanEditAction edit = new SalePlanEditAction();
			edit.PageParams["status"] = NormaleStatus.Add;
			edit.PageParams["saletype"] = pageMode;
			edit.ExecuteModal();
			edit.Form.Closed += (sender1, e1) =>
				{
					// Unlike editing, row and page are read after the dialog closes, so the
					// refresh keeps the grid's current selection.
					int latest = Grid.SelectedRowIndex;
					int pageIndex = Grid.Pager.PageIndex;
					Grid.Pager.RefreshPage(PageParams, pageIndex, () => CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, latest));
				};
		}
	}

}
