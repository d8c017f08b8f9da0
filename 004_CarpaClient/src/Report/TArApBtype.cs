/*
 * Shows per-unit receivable, payable, advance-received and advance-paid balances, either as a tree
 * browsed by parent id or as a flat list selected by the "treeOrList" page parameter. Initialize
 * and InitPage read that mode to choose the grid config, the title and which buttons and tree
 * wiring exist. Button handlers open modal input dialogs, copy their results into PageParams and
 * then refresh the grid or open another report page. Fbtypeid holds the unit chosen by the last
 * condition query, and the list view and refreshes reuse it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

using Galbenia.Windows.Controls;

using CarpaClient.Report;

using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using CarpaClient;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using CarpaServer.Proxy;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClientScheme.Input;
using Galbenia.Windows.Common;
using GraspControls;
using GraspControls.Tc;
using TreeView = Galbenia.Windows.Controls.TreeView;

namespace CarpaClient.Report {
	public class TArApBtype : ReportPage<TArApBtypeServiceProxy> {
		/// <summary>
		/// Starts as the "btypeid" page parameter, or "00000" when absent, and is replaced by each
		/// condition query result. The list button uses it when the first list style is chosen.
		/// </summary>
		private string Fbtypeid { get; set; } //返回的btypeid

		/// <summary>
		/// True only when the page was opened with "treeOrList" set to List; a missing value counts
		/// as Tree.
		/// </summary>
		private bool IsList {
			get {
				return this.PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List;
			}
		}

		public override void Initialize() {
			base.Initialize();
			base.MainAction.isTree = !this.IsList;
			Fbtypeid = this.PageParams.GetValue<string>("btypeid", "00000");
			// The grid layout config differs between the list and tree views.
			this.MainForm.Grid.ConfigID = this.IsList ? 346 : 264;
		}

		public override string HelpFileName() {
			return "单位应收应付";
		}

		public override int Limit() {
			int result = 0;
			
			result = 267;

			return result;
		}

		protected override IList<Column> AppendGridColumns() {

			this.Initialize();
			
			IList<Column> columns = new List<Column>();
				
			columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
			columns.Add(HHColumn.TotalColumn("应收余额", "artotal", true, true));
			columns.Add(HHColumn.TotalColumn("应付余额", "aptotal", true, true));
			columns.Add(HHColumn.TotalColumn("预收余额", "yrtotal", true, true));
			columns.Add(HHColumn.TotalColumn("预付余额", "yptotal", true, true));
				
			return columns;
		}

		internal void DoFilter(object sender, EventArgs e) {
			// The dropdown index itself is the filter code sent with the page parameters, so the
			// item order built in InitPage must match what the service expects.
			this.PageParams["filter"] = this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
			int rowindex = this.MainForm.Grid.SelectedRowIndex;
			int pageindex = this.MainForm.Grid.Pager.PageIndex;
			// The same page is reloaded instead of page one, and the previous row index is
			// reselected after loading so the user keeps their place.
			this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () => { ReportCommon.SelectOldIndex(MainForm.Grid, rowindex); this.MainForm.FindControl<DropDownEdit>("Filter").Focus(); });
		}

		internal void DoConditionQuery(object sender, EventArgs e) {
			InputBasePageAction pAction = new InputBasePageAction();
			pAction.Form.Btype.Mode = GraspSelectorManager.FindSelector("btype", "balltypemode").Clone();
			pAction.Form.Btype.Mode.Units.Add(SelectorUnit.OnlyNoSunNum);
			pAction.Form.FindControl<GraspXWSelectorEdit>("Rtype").Label = "地区全名";

			InputMode mode = new InputMode();
			mode.Units.Add(InputUnit.Year);
			mode.Units.Add(InputUnit.Date);
			mode.Lable.Add(InputUnit.Year);
			// Only the Year unit gets a label, although Year and Date are both input units.
			pAction.PageParams["mode"] = mode;
			pAction.Form.Ok += (sender1, e1) => {
				this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
				// The filter is reset before the new query so the refresh is not narrowed by the
				// old dropdown choice.
				this.PageParams["filter"] = 0;
				IHashObject result = pAction.result;
				result.CopyTo(this.PageParams);

				Fbtypeid = this.PageParams.GetValue<string>("btypeid");

				String P = Fbtypeid;
				// Reads the child count of the chosen unit from the base-info cache and parses it
				// as an integer.
				int sonnum = int.Parse(AppUtilsClient.GetBaseInfoCacheKeyValue("btype", Fbtypeid, "sonnum").ToString());
				// A unit with children is shown as the parent level so its children list. A leaf
				// is shown through its parent, found by dropping the last five characters, e.g.
				// "0000100003" gives "00001"; ids of five characters or fewer fall back to
				// "00000".
				if (sonnum == 0) {
					P = Fbtypeid.Length > 5 ? Fbtypeid.Substring(0, Fbtypeid.Length - 5) : "00000";
				}
				this.PageParams["parid"] = P;

				this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
				this.PageParams["filter"] = 0;
				ReportCommon.RefreshTree(this.MainForm, true);
				int rowindex = this.MainForm.Grid.SelectedRowIndex;
				int pageindex = this.MainForm.Grid.Pager.PageIndex;
				// After the tree reloads, the grid reloads the current page and then reselects the
				// earlier row.
				this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () => {
					ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
				});

				// Updates the page's condition label from the dialog result.
				this.MainAction.UpdateLable(pAction.result);
			};
			pAction.ExecuteModal();
		}

		internal void DoShowList(object sender, EventArgs e) {
			if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid)) {
				return;
			}

			GetListStyleAction pAction = new GetListStyleAction();
			IHashObject data = MainForm.Grid.SelectedRowData;
			pAction.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data["btypeid"].ToString(), "bfullname");
			pAction.Form.Ok += (sender1, e1) => {
				// Index 0 lists under the unit from the last condition query (Fbtypeid), and index
				// 1 lists under the selected grid row.
				int current = pAction.Form.ListStyle.SelectedIndex;

				// Listing the selected row needs a row with children; for a leaf the dialog is
				// closed and the error message is reported.
				if (data.GetValue<int>("sonnum") <= 0 && current == 1) {
					pAction.Form.Close();
					UIUtils.CheckError(true, "只能对一类单位进行列表!");
				}

				TArApBtype MoreDlg = new TArApBtype();
				// The new page inherits every current condition, then switches to list mode with
				// parid "%" and the filter cleared.
				this.PageParams.CopyTo(MoreDlg.PageParams);
				MoreDlg.PageParams["parid"] = "%"; 
				MoreDlg.PageParams["filter"] = 0;
				MoreDlg.PageParams["treeOrList"] = TreeOrList.List;
				MoreDlg.PageParams["btypeid"] = current == 0 ? this.Fbtypeid : data["btypeid"];
				MoreDlg.PageParams["bfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", current == 0 ? this.Fbtypeid : data["btypeid"].ToString(), "bfullname");
				MoreDlg.ExecuteMDI();
			};
			pAction.ExecuteModal();

		}

		internal void DoBtypeDetail(object sender, EventArgs e) {
			if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid)) {
				return;
			}
			IHashObject data = this.MainForm.Grid.SelectedRowData;
			// Requires the Detail right under limit 314 before the ledger dialog opens.
			if (!LimitUtils.Limit(314, OperatorLimit.Detail)) {
				return;
			}
			InputSpecialPageAction action = new InputSpecialPageAction();
			InputMode mode = new InputMode();
			mode.DataMode = InputDataMode.Append;
			mode.Lable.Add(InputUnit.Order);
			action.PageParams["mode"] = mode;
			action.PageParams["type"] = 2;
			action.Form.Ok += (sender1, e1) => {
				IHashObject result = action.result;
				result.CopyTo(action.PageParams);
				// The dialog result is copied first, so these assignments override it. "mode"
				// becomes "B", the other type filters are cleared to empty strings, and period,
				// operator and the row's unit are fixed.
				action.PageParams["mode"] = "B";
				action.PageParams["typeMode"] = TypeMode.Normal;
				action.PageParams["vchtype"] = 0;
				action.PageParams["ptypeid"] = "";
				action.PageParams["etypeid"] = "";
				action.PageParams["ktypeid"] = "";
				action.PageParams["sltypeid"] = "";
				action.PageParams["dtypeid"] = "";
				action.PageParams["ztypeid"] = "";
				action.PageParams["ktypeid2"] = "";
				action.PageParams["period"] = SysData.Period;
				action.PageParams["operator"] = UserInfo.UserID;
				action.PageParams["btypeid"] = data.GetValue<string>("btypeid");

				TfrmBookBasedetail dlg = new TfrmBookBasedetail();
				action.PageParams.CopyTo(dlg.PageParams);
				dlg.ExecuteMDI();
			};
			action.ExecuteModal();
		}

		internal void DoReconciliation(object sender, EventArgs e) {
			if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid)) {
				return;
			}
			// Requires the Detail right under limit 272.
			if (!LimitUtils.Limit(272, OperatorLimit.Detail)) {
				return;
			}
			IHashObject data = MainForm.Grid.SelectedRowData;
			InputMode mode = new InputMode();
			mode.DataMode = InputDataMode.Append;
			mode.Units.Add(InputUnit.Year);
			mode.Units.Add(InputUnit.Etype);
			mode.Units.Add(InputUnit.Btype);
			mode.ModeName.Add("Etype", "etypenoclass");
			mode.AutoLable = false;
			InputBasePageAction action = new InputBasePageAction();
			// The unit selector is filled from the selected row on the control and on its form
			// data controller, so the dialog starts with that unit chosen.
			action.Form.Btype.Value = data.GetValue<string>("btypeid");
			action.Form.Btype.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data.GetValue<string>("btypeid"), "bfullname").ToString();
			action.Form.Btype.Form.DataController.SetValue(action.Form.Btype.DisplayField, AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data.GetValue<string>("btypeid"), "bfullname").ToString());
			action.Form.Btype.Form.DataController.SetValue(action.Form.Btype.DataField, data.GetValue<string>("btypeid"));
			action.PageParams["mode"] = mode;
			// Sets the dialog's Vtype list type to "FB".
			action.Form.Vtype.ListType = "FB";
			action.ExecuteModal();
			action.Form.Ok += (sender1, e1) => {
				ContactAccountReport dlg = new ContactAccountReport();
				dlg.PageParams["cmode"] = "S";
				dlg.PageParams["firstopen"] = 1;
				action.result.CopyTo(dlg.PageParams);
				dlg.ExecuteMDI();
			};
		}

		internal void DoBeforeDataBind(object sender, EventArgs e) {
			// Runs before every grid bind so that typeMode and the tree visibility follow the
			// current rtypeid.
			this.IsShowTree();

		}

		internal void DoRowDoubleClick(object sender, EventArgs e) {
			IHashObject data = this.MainForm.Grid.SelectedRowData;
			if (data == null) {
				return;
			}
			int sonnum = data.GetValue<int>("sonnum");
			// Only leaf units (sonnum zero or less) open the detail ledger on double-click; rows
			// with children do nothing here.
			if (sonnum <= 0) {
				this.DoBtypeDetail(sender, e);
			}
		}

		internal void DoTreeNodeDoubleClick(object sender, EventArgs e) {

		}

		public override void IsShowTree() {
			String rtypeID = this.PageParams.GetValue<string>("rtypeid");
			// An empty rtypeid or "00000" means no region filter, so Normal mode is used; any
			// other value uses code mode.
			this.PageParams["typeMode"] = (rtypeID == "" || rtypeID == "00000") ? TypeMode.Normal : TypeMode.code;
			ReportCommon.IsTreeHide(this.MainForm, "btypeid");
		}

		protected override void InitPage() {
			this.Form.Title = this.IsList ? "单位应收应付列表" : "单位应收应付";
			this.MainForm.PageTitle.Text = this.Form.Title;

			// The order of the five items sets the filter codes 0 to 4 that DoFilter stores.
			DropDownEdit filter = new DropDownEdit();
			filter.Label = "过滤";
			filter.Name = "Filter";
			filter.SelectedIndex = 0;
			filter.DropDownStyle = DropDownStyle.DropDownList;
			filter.Change += DoFilter;
			ListItem item1 = new ListItem();
			item1.Text = "显示全部";
			filter.Items.Add(item1);
			ListItem item2 = new ListItem();
			item2.Text = "应收或应付不为零";
			filter.Items.Add(item2);
			ListItem item3 = new ListItem();
			item3.Text = "只显示应收不为零";
			filter.Items.Add(item3);
			ListItem item4 = new ListItem();
			item4.Text = "只显示应付不为零";
			filter.Items.Add(item4);
			ListItem item5 = new ListItem();
			item5.Text = "预收或预付不为零";
			filter.Items.Add(item5);
			this.MainForm.Controls.Add(filter);
			this.MainForm.ThirdRight.Items.Add(filter);

			// The condition query and list buttons exist only in tree view, because both work with
			// the parent-level browsing.
			if (!this.IsList) {
				GraspButton btnConditionQuery = new GraspButton();
				btnConditionQuery.Text = "查询条件";
				btnConditionQuery.Name = "ConditionQuery";
				btnConditionQuery.Click += DoConditionQuery;
				this.MainForm.Controls.Add(btnConditionQuery);
				this.MainForm.BottomLeft.Items.Add(btnConditionQuery);

				GraspButton btnShowList = new GraspButton();
				btnShowList.Text = "列表";
				btnShowList.Name = "ShowList";
				btnShowList.Click += DoShowList;
				this.MainForm.Controls.Add(btnShowList);
				this.MainForm.BottomLeft.Items.Add(btnShowList);
			}

			GraspButton btnBtypeDetail = new GraspButton();
			btnBtypeDetail.Text = "明细账本";
			btnBtypeDetail.Name = "BtypeDetail";
			btnBtypeDetail.Click += DoBtypeDetail;
			this.MainForm.Controls.Add(btnBtypeDetail);
			this.MainForm.BottomLeft.Items.Add(btnBtypeDetail);

			if (!this.IsList) {
				GraspButton btnReconciliation = new GraspButton();
				btnReconciliation.Text = "往来对账";
				btnReconciliation.Name = "Reconciliation";
				btnReconciliation.Click += DoReconciliation;
				this.MainForm.Controls.Add(btnReconciliation);
				this.MainForm.BottomLeft.Items.Add(btnReconciliation);
			}

			if (!this.IsList) {
				//=====================选中树节点列表数据=====================//
				this.MainForm.BaseInfoTreeView.TypeName = "btype";
				// Grid reloads pass the chosen tree node through the "parid" parameter, matching
				// the value that DoConditionQuery writes.
				this.MainForm.Grid.ParentIdParam = "parid";//列表返回父参数名			
				this.MainForm.Grid.TypeIdField = "btypeid";//树节点选择
				ReportCommon.ForBack(this.MainForm, true);
				((TreeView)this.MainForm.BaseInfoTreeView).TreeNodeDoubleClick += DoTreeNodeDoubleClick;
			}

			// These grid events are wired in both views, so double-clicking a row and the tree
			// check before binding also work in list mode.
			this.MainForm.Grid.BeforeDataBind += this.DoBeforeDataBind;
			this.MainForm.Grid.RowDoubleClick += this.DoRowDoubleClick;
		}
	}
}
