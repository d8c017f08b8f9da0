/*
 * Shows per-product return quantities and amounts from vouchers, with PageParams "mode" 0 picking
 * the "in" fields and any other value picking the "out" fields. PageParams "flag" 1 picks a flat
 * list view, and anything else picks a tree view. Initialize and InitParam fix the query
 * parameters and grid config first. InitPage then builds the title and buttons, and BeforeDataBind
 * adds the unit column, the tree toggle and amount masking on every bind. Filter and condition
 * changes refresh the current page and reselect the old row. The list button opens a second
 * instance of this page with flag 1, and detail opens BookLendBrrow after a period prompt.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaClient;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaClient.Common;
using System.Windows;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
	public class StatLendBrrowBackPtype : ReportPage<StatLendBrrowBackPtypeServiceProxy>
	{
		private bool IsLend {
			// Has no default, unlike IsList, so every caller must put "mode" in PageParams before
			// this page is used.
			get { return PageParams.GetValue<int>("mode")==0; }
		}
		private bool IsList {
			get { return PageParams.GetValue<int>("flag",0)==1; }
		}
		public override int Limit() {			
    		// Returns the same values as the tree-view ConfigID chosen in Initialize for each
    		// mode.
    		return IsLend? 305: 308;
		}

		public override void Initialize()
		{
			base.Initialize();
			InitParam();
			// The list view is flat, and only the tree view is hierarchical.
			this.MainAction.isTree = IsList ? false : true;
			// Four grid configs, one per mode and view pair: mode 0 in list view gives 382, and
			// mode 0 in tree view gives 305.
			this.MainForm.Grid.ConfigID = IsList ? (IsLend ? 382 : 383) : (IsLend ? 305 : 308);
		}
		
		protected override IList<Column> AppendGridColumns() {
			// Initialize runs again here so IsList and IsLend and the grid config are set before
			// columns are built; on the tree view this also resets ptypeid to "00000" through InitParam.
			Initialize();
			IList<Column> columns = new List<Column>();
			// The product column comes first, followed by four columns that differ only in their
			// in or out suffix. The side-unit quantity column's fourth argument is true only when
			// SysData.TraDevVersion is 1.
			columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit2", "", "ptypeid", true, true, "*@#$%8", false));
			if(IsLend)
			{
				columns.Add(HHColumn.QtyColumn("还回数量", "qtyin",true,true));
				columns.Add(HHColumn.QtyColumn("副单位数量", "sideqtyin", SysData.TraDevVersion == 1 ? true : false,true));
				// Sorting is switched off for the auxiliary quantity column. DoBeforeBind fills
				// that column through ReportCommon.NewAddUnitQtyColumn from the matching qty
				// field.
				Column col = HHColumn.TextColumn("辅助还回数量","scdqtyin",true,true);
				col.AllowSort = false;
				columns.Add(col);
				columns.Add(HHColumn.TotalColumn("还回金额", "totalin",true,true));
			}
			else
			{
				columns.Add(HHColumn.QtyColumn("还出数量", "qtyout",true,true));
				columns.Add(HHColumn.QtyColumn("副单位数量", "sideqtyout", SysData.TraDevVersion == 1 ? true : false,true));
				Column col = HHColumn.TextColumn("辅助还出数量","scdqtyout",true,true);
				col.AllowSort = false;
				columns.Add(col);
				columns.Add(HHColumn.TotalColumn("还出金额", "totalout",true,true));
			}
			return columns;
		}
		
		public void InitParam()
		{
			// For example, mode 0 gives vchtype 88, and any other mode gives 72.
			this.PageParams["vchtype"] = IsLend ? 88 : 72;
			// Only the tree view resets ptypeid to the root "00000". A list instance keeps the
			// ptypeid that DoShowList copied into it.
			if (!IsList)
				this.PageParams["ptypeid"] = "00000";
			this.PageParams["operator"] = UserInfo.UserID;
			this.PageParams["ktypeid2"] = "00000";
		}
		
		/// <summary>
		/// Stores the type id as ptypeid and refreshes the current page, not page one. It then
		/// reselects the previously selected row index and, if a control name is given, focuses
		/// that control. The default empty name skips the focus step.
		/// </summary>
		public void LoadBrGridData(string atypeid,string controlName="")
		{
			this.PageParams["ptypeid"] = atypeid;
			int rowindex = this.MainForm.Grid.SelectedRowIndex;
			int pageindex = this.MainForm.Grid.Pager.PageIndex;
			this.MainForm.Grid.Pager.RefreshPage(this.PageParams,pageindex, () => {
				ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
				if (controlName != string.Empty)
				{
					MainForm.FindControl<DropDownEdit>(controlName).Focus();
				}
			});
		}
		
		#region 查询条件
		
		internal void DoConditionQuery(object sender, EventArgs e)
		{
			// Period input with three selectable units. The label list also includes 年月, so the
			// chosen period is shown in the page label.
			InputBasePageAction inputAction = new InputBasePageAction();
			InputMode mode = new InputMode();
			mode.DataMode = InputDataMode.Period;
			
			mode.Units.Add(InputUnit.部门职员);
			mode.Units.Add(InputUnit.商品分类);
			mode.Units.Add(InputUnit.客户);
			
			mode.Lable.Add(InputUnit.年月);
			mode.Lable.Add(InputUnit.部门职员);
			mode.Lable.Add(InputUnit.商品分类);
			mode.Lable.Add(InputUnit.客户);
			
			inputAction.PageParams["mode"] = mode;
			inputAction.Form.Ok += delegate {
				IHashObject result = inputAction.result;
				// The dialog result overwrites any matching PageParams keys, so the next refresh
				// and any list or detail pages opened later use the new conditions.
				result.CopyTo(PageParams);
				ReportCommon.RefreshTree(MainForm, false, "", "");
				
				int rowindex = this.MainForm.Grid.SelectedRowIndex;
				int pageindex = this.MainForm.Grid.Pager.PageIndex;
				MainForm.Grid.Pager.RefreshPage(this.PageParams,pageindex, () => {
						ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
				});	
				
				MainAction.UpdateLable(result);
			};
			inputAction.ExecuteModal();
		}
		#endregion
		#region 明细账本
		
		internal void DoDetail(object sender, EventArgs e)
		{
			// The row data is read before the index check, but it is passed on only when a row is
			// selected (index not -1).
			IHashObject data = MainForm.Grid.SelectedRowData;
			if(MainForm.Grid.SelectedRowIndex==-1)return;
			GetBuyMemoB(data);
		}
		#endregion
		#region 列表
		
		internal void DoShowList(object sender, EventArgs e)
		{
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
				return;
			GetListStyleAction action = new GetListStyleAction();
			IHashObject data = MainForm.Grid.SelectedRowData;
			action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
			
			action.Form.Ok += delegate {
				// Style index 0 lists all products under "00000", and index 1 lists only the
				// selected row's product type.
				int index = action.Form.ListStyle.SelectedIndex;
				// Asking for a type listing (index 1) on a row whose sonnum is 0 or less closes
				// the style dialog and calls UIUtils.CheckError with a true condition.
				if (data.GetValue<int>("sonnum") <= 0 && index == 1) {
					action.Form.Close();
					UIUtils.CheckError(true, "只能对一类商品进行列表!");
				}
			
				StatLendBrrowBackPtype action1 = new StatLendBrrowBackPtype();
				// The new page inherits every current parameter, including mode and the query
				// conditions. Setting flag to 1 makes its Initialize choose the flat list view and
				// config.
				this.PageParams.CopyTo(action1.PageParams);
				action1.PageParams["flag"] = 1;					
				
				action1.PageParams["ptypeid"] = index == 0 ? "00000" : data["ptypeid"];
				action1.PageParams["pfullname"] = index == 0 ? "全部商品" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
				
				action1.ExecuteMDI();
			};
			action.ExecuteModal();
		}
		#endregion
		
		internal void DoGridDoubleClick(object sender, EventArgs e)
		{
			if(AppUtilsClient.CheckGridRow(MainForm.Grid)==false)return;
			IHashObject data = MainForm.Grid.SelectedRowData;
			// Only rows whose sonnum is 0, which is also the default when the key is missing, open
			// the detail book. Rows with children do nothing on double-click.
			if (data.GetValue<int>("sonnum",0) == 0) {
				GetBuyMemoB(data);
			}
		}
		
		//列绑定事件
		internal void DoBeforeBind(object sender, EventArgs e)
		{
			ReportCommon.NewAddUnitQtyColumn(sender, IsLend ? "scdqtyin":"scdqtyout", IsLend ? "qtyin":"qtyout");
			IsShowTree();
			CheckLimit();
		}

		internal void DoLoaded(object sender, EventArgs e)
		{
			ReportCommon.SetGridMenuFFH(MainForm.Grid,IsList,false);
		}
		
		//借进单
		private void GetBuyMemoB(IHashObject data)
		{
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
				return;
			// The detail book is gated by permission check 314 with ADD, so without it nothing
			// opens.
			if (!CarpaClient.Common.LimitUtils.Limit(314, OperatorLimit.ADD, 1))
                return;
			
			InputBasePageAction inputAction = new InputBasePageAction();
			InputMode mode = new InputMode();
			mode.DataMode = InputDataMode.Period;
			mode.Lable.Add(InputUnit.年月);
			mode.Lable.Add(InputUnit.部门职员);
			mode.Lable.Add(InputUnit.公司仓位);
			
			inputAction.PageParams["mode"] = mode;
			
			inputAction.Form.Ok += delegate {
				CarpaClient.Report.BookLendBrrow action = new BookLendBrrow();
				IHashObject input = new HashObject();
				IHashObject result = inputAction.result;
				result.CopyTo(input);
				
				IHashObject cData = MainForm.Grid.SelectedRowData;
				// The flag is mode plus 2, so mode 0 sends 2 and mode 1 sends 3. These keys are
				// set after the dialog result is copied, so they override any same-named keys from
				// it.
				input["flag"] = this.PageParams.GetValue<int>("mode") + 2;
				input["atypeid"] = IsLend ? "0000100016" : "0000200012";
				// ptypeid comes from the row selected when OK is pressed, not from the data
				// argument.
				input["ptypeid"] = cData.GetValue<string>("ptypeid");
				input["btypeid"] = this.PageParams.GetValue<string>("btypeid");
				input["etypeid"] = this.PageParams.GetValue<string>("etypeid");
				input["ktypeid"] = this.PageParams.GetValue<string>("ktypeid");
				input["dtypeid"] = "00000";
				input["ztypeid"] = "00000";
				input["period"] = "PERIOD";
				input["ktypeid2"] = "00000";
				input["vchtype"] = this.PageParams.GetValue<string>("vchtype");
				input["operator"] = UserInfo.UserID;
				
				input.CopyTo(action.PageParams);
				action.ExecuteMDI();
			};
			inputAction.ExecuteModal();
		}
		
		
		private void CheckLimit()
		{
			if(CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.ADD, 0) == true)
			{
				return;
			}
			// Unless check 403 with ADD passes, the amount column for the current mode is handed
			// to ReportCommon.ReplaceToMack, so amounts are hidden on every bind.
			ReportCommon.ReplaceToMack(MainForm.Grid, new string[]{IsLend ? "totalin" : "totalout"});
		}
		
		//显示树
		public override void IsShowTree() {
			ReportCommon.IsShowBoard(MainForm, !IsList);
		}
		
		protected override void InitPage() {
			
			// The title depends on both flags, which gives four possible titles. It is copied into
			// the page title label.
			Form.Title = IsLend? (IsList
    				? "借出还回单统计列表": "借出还回单统计"): (IsList? "借进还出单统计列表": "借进还出单统计");
			MainForm.PageTitle.Text = Form.Title;
			
			// Only the tree view gets the filter, condition and list controls. The detail button
			// below is added in both views.
			if(!IsList)	
			{
				#region 过滤下拉框
				DropDownEdit Filter = new DropDownEdit();
				Filter.Label = "过滤";
				Filter.Name = "Filter";
				Filter.SelectedIndex = 0;
				Filter.Width = 150;
				Filter.DropDownStyle = DropDownStyle.Search;
				// The selected index equals the item's Value (0 or 1) because items are added in
				// that order. It is stored as filter, and the page reloads with the current
				// ptypeid and focus returns to the dropdown.
				Filter.Change += delegate {
					int index = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
					MainForm.PageParams["filter"] = index;
					LoadBrGridData(PageParams.GetValue<string>("ptypeid"),"Filter");
				};
				ListItem all = new ListItem();
				all.Text = "全部显示";
				all.Value = 0;
				Filter.Items.Add(all);
				ListItem noValue = new ListItem();
				noValue.Text = "不显示数据为0的行";
				noValue.Value = 1;
				Filter.Items.Add(noValue);
				MainForm.Controls.Add(Filter);
				MainForm.ThirdRight.Items.Add(Filter);
				#endregion
				#region 查询条件
				GraspButton ConditionQueryButton = new GraspButton();
				ConditionQueryButton.Text = "查询条件";
				ConditionQueryButton.Name = "ConditionQuery";
				ConditionQueryButton.Click += new EventHandler(DoConditionQuery);
				MainForm.Controls.Add(ConditionQueryButton);
				MainForm.BottomLeft.Items.Add(ConditionQueryButton);
				#endregion
				#region 列表
				GraspButton ListButton = new GraspButton();
				ListButton.Text = "列表";
				ListButton.Name = "ShowList";
				ListButton.Click += new EventHandler(DoShowList);
				MainForm.Controls.Add(ListButton);
				MainForm.BottomLeft.Items.Add(ListButton);
				#endregion
			}
			#region 明细账本
			GraspButton DeatilButton = new GraspButton();
			DeatilButton.Text = "明细账本";
			DeatilButton.Name = "Detail";
			DeatilButton.Click += new EventHandler(DoDetail);
			MainForm.Controls.Add(DeatilButton);
			MainForm.BottomLeft.Items.Add(DeatilButton);
			#endregion
			// The tree shows franchise entries only when mode is 0.
			MainForm.BaseInfoTreeView.ShowFranchise = IsLend? true : false;
			MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
			
			// Tying both the parent-id parameter and the type-id field to ptypeid lets tree or row
			// navigation set the same key that LoadBrGridData and InitParam use.
			MainForm.Grid.ParentIdParam = "ptypeid";
			MainForm.Grid.TypeIdField = "ptypeid";
			
			
			
			ReportCommon.ForBack(MainForm);
			
			MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
			
			// BeforeDataBind runs on each bind, so the unit column, tree visibility and amount
			// masking are applied again after every refresh.
			MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
			
			MainForm.Loaded += new EventHandler(DoLoaded);
		}
	}
}
