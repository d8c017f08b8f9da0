/*
 * Builds a lend/borrow detail ledger report page, where the integer page parameter "flag" selects
 * the direction and the query mode. Initialize runs the base setup and then InitParam, which turns
 * flag into a mode string and resolves product and unit names from the base-info cache. It then
 * sets a flat (non-tree) grid whose config ID depends on the direction. AppendGridColumns calls
 * Initialize before building its column list. InitPage sets the title, hides the base-info tree,
 * and adds a bill-view button; the button and a row double-click both go through DoShowBill.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;

using Galbenia.Windows.Controls;
using GraspControls;

using CarpaClient.Common;
using CarpaClient.BillRunner;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;

using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report {
	/// <summary>
	/// 借还统计明细账
	/// </summary>
	public class BookLendBrrow : ReportPage<BookLendBrrowServiceProxy> {

		/// <summary>
		/// 是否借出
		/// </summary>
		private bool IsLend {
			// Flag defaults to 0 when it is absent, so a page opened without a flag counts as
			// lend. Flags 0 and 2 mean lend, and any other value means borrow.
			get {
				return PageParams.GetValue<int>("flag", 0) == 0 || PageParams.GetValue<int>("flag", 0) == 2;
			}
		}

		/// <summary>
		/// 得到权限
		/// </summary>
		/// <returns></returns>
		public override int Limit() {
			return 314;
		}

		#region "初始化参数"
		public override void Initialize() {
			base.Initialize();
			InitParam();
			// The grid is a flat list. Its config ID follows the direction: 378 when IsLend is
			// true and 379 otherwise.
			MainAction.isTree = false;
			(MainForm.Grid).ConfigID = IsLend ? 378 : 379;
		}
		/// <summary>
		/// 增加表列定义
		/// </summary>
		/// <returns></returns>
		protected override IList<Column> AppendGridColumns() {
			Initialize();
			#region "表头"

			IList<Column> headers = new List<Column>();
			headers.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
			headers.Add(HHColumn.DateColumn("日期", "date", true, true));
			headers.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left));
			headers.Add(HHColumn.TextColumn("摘要", "comment", true, true,HorizontalAlignment.Left));
            headers.Add(HHColumn.BtypeColumn("busercode,bfullname","","btypeid",true,true,"*@#$%8",false));
            headers.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
			// The KW column is added only when TraDevVersion is 4 and flag is neither 2 nor 3. For
			// example, flag 0 with version 4 gets the column, but flag 2 with version 4 does not.
			if (SysData.TraDevVersion == 4 && PageParams.GetValue<int>("flag") != 2 && PageParams.GetValue<int>("flag") != 3) {
				headers.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
			}
			headers.Add(HHColumn.QtyColumn("增加数量", "borrowin", true, true));
            headers.Add(HHColumn.QtyColumn("减少数量", "borrowout", true, true));
			return headers;
			#endregion
		}
		/// <summary>
		/// 初始化参数
		/// </summary>
		public void InitParam() {
			// Maps flag to mode: 0→"LA", 1→"QA", 2→"L", 3→"Q". Any other flag value leaves
			// whatever mode PageParams already holds.
			switch (PageParams.GetValue<int>("flag")) {
				case 0:
					PageParams["mode"] = "LA";
					break;
				case 1:
					PageParams["mode"] = "QA";
					break;
				case 2:
					PageParams["mode"] = "L";
					break;
				case 3:
					PageParams["mode"] = "Q";
					break;
			}
			// The ids already in PageParams are looked up in the base-info cache, and the
			// resulting full names are stored back under "pfullname" and "bfullname".
			PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid"), "pfullname").ToString();
			PageParams["bfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", PageParams.GetValue<string>("btypeid"), "bfullname").ToString();
		}
		#endregion
		#region "事件"

		/// <summary>
		/// 查看单据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoShowBill(object sender, EventArgs e) {
			// Returns without opening anything when CheckGridRow reports no usable selected row.
			if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid)) {
				return;
			}
			ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData, BillOpenState.ViewSingle);
		}

		/// <summary>
		/// 表格双击
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoGridDoubleClick(object sender, EventArgs e) {
			DoShowBill(sender, e);
		}
		internal void DoBeforeBind(object sender, EventArgs e) {
			
		}
		/// <summary>
		/// 加载完成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoLoaded(object sender, EventArgs e) {
            // Once the form has loaded, the grid is put in report mode 0 and distributing,
            // grouping and collapsing are switched on.
            ReportCommon.SetReportMode(MainForm.Grid,0);
			MainForm.Grid.AllowDistributing = true;
			MainForm.Grid.AllowGrouping = true;
			MainForm.Grid.AllowCollapse = true;
		}
		#endregion
		#region "界面"
		protected override void InitPage() {
			// Both the window title and the page title come from IsLend, so they always match the
			// direction chosen by flag.
			Form.Title = IsLend ? "商品借出明细账本" : "商品借进明细账本";
			MainForm.PageTitle.Text = Form.Title;
			MainForm.BaseInfoTreeSpacer.IsVisible = false;
			MainForm.BaseInfoTreeView.IsVisible = false;
			ReportCommon.ReadFilter(MainForm);
			GraspButton btnShowBill = new GraspButton();
			btnShowBill.Text = "查看单据";
			btnShowBill.Name = "ShowBill";
			btnShowBill.Click += new EventHandler(this.DoShowBill);
			MainForm.Controls.Add(btnShowBill);
			MainForm.BottomLeft.Items.Add(btnShowBill);
			MainForm.Grid.RowDoubleClick += new EventHandler(this.DoGridDoubleClick);
			MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforeBind);
			MainForm.Loaded += new EventHandler(this.DoLoaded);
		}
		#endregion
	}
}
