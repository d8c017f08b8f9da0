/*
 * Shows a region ranking report in one of two modes and one of two layouts. The mode depends on
 * whether the page parameter typeMode equals TypeMode.ReturnBuy, and the layout (tree or list) on
 * the treeOrList parameter. InitPage builds the title and the bottom buttons, and
 * AppendGridColumns defines the grid columns for the mode. Before each data bind, DoBeforeDataBind
 * hides or masks columns the operator may not see and toggles the tree board. The buttons either
 * rerun the report with new conditions, open a list-layout copy of this page, or open a detail
 * ledger built from the page parameters and the selected row.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using GraspControls;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using HHColumn = CarpaClient.Common.HHColumn;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Report
{
	public class AreaBuyAndSaleOrder : CarpaClientScheme.Report.ReportPage<BuyAndSaleOrderServiceProxy>
	{

		/// <summary>
		/// True only when typeMode is TypeMode.ReturnBuy. Every other value takes the non-buy
		/// branch across the page: labels, columns, permission masks and detail parameters.
		/// </summary>
		private bool isBuyMode
		{
			get
			{
				if(this.PageParams.GetValue<TypeMode>("typeMode") == TypeMode.ReturnBuy)
					return true;
				return false;
			}
		}
		public override string HelpFileName()
		{
			// Takes the first seven characters of the title set in InitPage, which drops the list
			// suffix. For example, 地区销售排行榜列表 gives 地区销售排行榜, so both layouts ask for the same help
			// name. A title shorter than seven characters makes Substring throw.
			return this.Form.Title.Substring(0, 7);
		}
		public override int Limit()
		{
			int i = (isBuyMode ? 345 : 224);
			return i;
		}
		public override void Initialize()
		{
			base.Initialize();
			// isTreeBack is true for the list layout. A missing treeOrList defaults to Tree, so a
			// fresh page opens as a tree.
			bool isTreeBack = (PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List);
			if (isTreeBack && !isBuyMode)
			{
				// Only the non-buy list layout gets its own print report name.
				this.MainForm.PrintReport.ReportName = "地区销售排行列表";
			}
			MainAction.isTree = !isTreeBack;

			 // Picks the grid configuration id by mode.
			 this.MainForm.Grid.ConfigID = isBuyMode ? 661 : 229;
		}
		
		protected override System.Collections.Generic.IList<Column> AppendGridColumns()
		{
			// Runs Initialize again so the tree flag and the grid ConfigID match the current
			// PageParams before the columns are built.
			this.Initialize();
			ReportCommon.SetGridOptions(this.MainForm.Grid, false);
			string strMode = isBuyMode ? "进货" : "销售";
			IList<Column> columns = new List<Column>();
			// Region column showing rusercode and rfullname, with rtypeid as its id field.
			columns.Add(HHColumn.AreatypeColumn("rusercode,rfullname", "", "rtypeid", true, true, "*@#$%8"));
			columns.Add(HHColumn.QtyColumn(strMode+"数量", "qty", true, true));
			// Unlike its neighbours, this column gets SysData.TraDevVersion == 2 instead of true
			// as its third argument. The sideqty columns below do the same with version 1.
			columns.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
			columns.Add(HHColumn.QtyColumn("其中赠送量", "presentqty", true, true));
			
			columns.Add(HHColumn.TotalColumn("赠品零售额", "retailtotal", true, true));
			columns.Add(HHColumn.TotalColumn("折前金额", "total", true, true));
			// Expression columns compute from other fields of the row. With total 100 and
			// discounttotal 90, discount is 10, and discountPrice below is 90 divided by qty.
			columns.Add(HHColumn.ExpressionNumberColumn("折扣金额", "discount", "total-discounttotal", CarpaClient.DitDefInfo.DitTotal, "total", true, true));
				 
			columns.Add(HHColumn.ExpressionNumberColumn("折后单价", "discountPrice", "discounttotal/qty", CarpaClient.DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
			columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
				 
			columns.Add(HHColumn.ExpressionNumberColumn("税后单价", "taxprice", "tax_total/qty", CarpaClient.DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
			// The tax and yhtotal columns get a fixed width of 65.
			Column taxtotal = HHColumn.TotalColumn("税额", "TaxTotal", true, true);
			taxtotal.Width = new DataGridLength(65);
			columns.Add(taxtotal);
			columns.Add(HHColumn.TotalColumn("价税合计", "tax_total", true, true));
				
			Column yhtotal = HHColumn.TotalColumn("优惠", "yhtotal", true, true);
			yhtotal.Width = new DataGridLength(65);
			columns.Add(yhtotal);
			// afteryhtotal subtracts yhtotal from tax_total, so 113 minus 3 gives 110.
			// HidePrivilege replaces both yh fields before every bind.
			columns.Add(HHColumn.ExpressionNumberColumn("优惠后金额", "afteryhtotal", "tax_total-yhtotal", CarpaClient.DitDefInfo.DitTotal, "total", true, true));

			if (isBuyMode)
			{
				columns.Add(HHColumn.ExpressionNumberColumn("入库单价", "inprice", "intotal/qty", CarpaClient.DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
				columns.Add(HHColumn.TotalColumn("入库金额", "intotal", true, true));
				 // Both branches bind the field proportion, each under a mode-specific caption.
				 columns.Add(HHColumn.CentRateColumn("进货比重(%)", "proportion", true, true));
				Column feeTotalColumn = HHColumn.TotalColumn("运费", "feetotal", true, true);
				columns.Add(feeTotalColumn);
				columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
			}
			else
			{
				columns.Add(HHColumn.ExpressionNumberColumn("成本单价", "costprice", "costtotal/qty", CarpaClient.DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
				columns.Add(HHColumn.TotalColumn("成本金额", "costtotal", true, true));
				columns.Add(HHColumn.TotalColumn("销售运费", "feetotal", true, true));

				
				// Gross profit subtracts cost and freight from the discounted amount, and the rate
				// column divides it by that amount. For example, 90 - 60 - 5 gives 25, and 25 / 90
				// * 100 is about 27.78. The rate expression refers to grossprofit by name.
				columns.Add(HHColumn.ExpressionNumberColumn("毛利", "grossprofit", "discounttotal-costtotal-feetotal", CarpaClient.DitDefInfo.DitTotal, "total", true, true));
				columns.Add(HHColumn.ExpressionNumberColumn("毛利率(%)", "grossprofitrate", "grossprofit/discounttotal*100", CarpaClient.DitDefInfo.DitcentRate, "centrate", true, false, true));
				columns.Add(HHColumn.CentRateColumn("销售比重(%)", "proportion", true, true));
				columns.Add(HHColumn.CentRateColumn("利润比重(%)", "profitsproportion", true, true));
				columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
			}
			
			

			
			return columns;
		}
		
		
		#region 事件处理
		/// <summary>
		/// Opens the condition dialog with a forward-period date mode. The oil type filter is added
		/// only outside buy mode, both as an input unit and as a label.
		/// </summary>
		internal void DoConditionQuery(object sender, EventArgs e)
		{ 
			InputBasePageAction action = new InputBasePageAction();
				
			InputMode inputMode = new InputMode();
			inputMode.DataMode = InputDataMode.ForwardPeriod;
				inputMode.Units.Add(InputUnit.Builder);
				inputMode.Units.Add(InputUnit.QTypeFilter);
				inputMode.Units.Add(InputUnit.QFilterFilter);
				inputMode.Units.Add(InputUnit.QNumFilter);
				inputMode.Units.Add(InputUnit.QInindexFilter);
				if(!isBuyMode)
				{
					inputMode.Units.Add(InputUnit.OilTypeFilter);
				}
				inputMode.Lable.Add(InputUnit.DataArea);
				inputMode.Lable.Add(InputUnit.QTypeFilter);
				inputMode.Lable.Add(InputUnit.QFilterFilter);
				inputMode.Lable.Add(InputUnit.QNumFilter);
				inputMode.Lable.Add(InputUnit.QInindexFilter);
				inputMode.Lable.Add(InputUnit.Builder);
				if(!isBuyMode)
				{
					inputMode.Lable.Add(InputUnit.OilTypeFilter);
				}
				inputMode.BillMode = (isBuyMode ? InputBillMode.BuyBill : InputBillMode.SaleBill);

				action.PageParams["mode"] = inputMode;
				
				action.Form.Ok +=
							 delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
							 {
							 	 // On OK the chosen conditions overwrite the matching keys in
							 	 // PageParams, and the grid then reloads the page it was on.
							 	 IHashObject result = action.result;
								 result.CopyTo(this.PageParams);
								 // Row and page are read before RefreshPage rebinds the grid, and
								 // the callback reselects the old row index afterwards.
								 int rowindex = this.MainForm.Grid.SelectedRowIndex;
								 int page=this.MainForm.Grid.Pager.PageIndex;
									this.MainForm.Grid.Pager.RefreshPage(this.PageParams, page, delegate
									{
										CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
									});
								  this.MainAction.UpdateLable(result);
							 };
							 
				action.ExecuteModal();	
		}
		internal void DoDetail(object sender, EventArgs e)
		{
			IHashObject item = this.MainForm.Grid.SelectedRowData;
			// The row is read first, but the method returns when nothing is selected, so
			// GetBuyMemo is not reached with row index -1.
			if (this.MainForm.Grid.SelectedRowIndex == -1)
			{
				return;
			}
			GetBuyMemo(item);
		}

		internal void DoShowList(object sender, EventArgs e)
		{	
			if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid))
			{
				return;
			}
			GetListStyleAction action = new GetListStyleAction();
			
			IHashObject selectedRowData = this.MainForm.Grid.SelectedRowData;
            if (this.MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            // The dialog shows the selected region's full name from the rtype cache, keyed by the
            // row's rtypeid.
            action.PageParams["fullname"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("rtype", selectedRowData["rtypeid"].ToString(), "rfullname");
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
               int listStyle = action.Form.ListStyle.SelectedIndex;
				// List style 1 lists under the selected row and needs sonnum above zero. For a row
				// without children, the dialog is closed and an error is raised through
				// CheckError.
				if (selectedRowData.GetValue<int>("sonnum") <= 0 && listStyle == 1)
				{
					action.Form.Close();
					UIUtils.CheckError(true, "只能对一类地区进行列表!");
				}
                // The new page starts from a copy of these PageParams, so dates and filters carry
                // over. It then switches to the list layout with filter 0. Style 0 uses rtypeid
                // 00000 with the all-regions name, and style 1 uses the selected region.
                AreaBuyAndSaleOrder areaBuyAndSaleOrderPage = new AreaBuyAndSaleOrder();
                this.PageParams.CopyTo(areaBuyAndSaleOrderPage.PageParams);
                areaBuyAndSaleOrderPage.PageParams["treeOrList"] = CarpaServer.Common.Proxy.TreeOrList.List;
                areaBuyAndSaleOrderPage.PageParams["filter"] = 0;
                areaBuyAndSaleOrderPage.PageParams["rtypeid"] = listStyle == 0 ? "00000" : selectedRowData["rtypeid"];
                areaBuyAndSaleOrderPage.PageParams["rfullname"] = listStyle == 0 ? "全部地区" : CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("rtype", selectedRowData["rtypeid"].ToString(), "rfullname");
                // Opens as a separate MDI page. In list layout its InitPage adds neither the
                // condition-query button nor the list button.
                areaBuyAndSaleOrderPage.ExecuteMDI();
            };
		   action.ExecuteModal();	
		}

		internal void DoGridDoubleClick(object sender, EventArgs e)
		{
			IHashObject item = this.MainForm.Grid.SelectedRowData;
			if (this.MainForm.Grid.SelectedRowIndex == -1)
			{
				return;
			}
			// Double-click opens the ledger only for rows without children. A row with sonnum
			// above zero returns here, and a missing sonnum counts as 0.
			if (this.MainForm.Grid.SelectedRowData.GetValue<int>("sonnum", 0) > 0)
			{
				return;
			}
			GetBuyMemo(item);
		}

		internal void DoBeforeDataBind(object sender, EventArgs e)
		{
			// Runs before each bind in this order: replace the yh pair, mask fields by permission,
			// then show or hide the tree board.
			HidePrivilege();
			CheckLimit();
			IsShowTree();
		}
			
		#endregion
		private void HidePrivilege()
		{
			ReportCommon.ReplaceToGap(this.MainForm, new string[] { "yhtotal","afteryhtotal" });
		}
		
		private void GetBuyMemo(IHashObject data)
		{
			AppUtilsClient.CheckGridRow(this.MainForm.Grid);
			// Without visible right 314 for this check, the method returns without opening the
			// ledger.
			if (!LimitUtils.Limit(314, OperatorLimit.Visible, 1)) 
			{
				return;
			}
			GetDlyMemo action = new GetDlyMemo();
			IHashObject parms = new HashObject();
			// The eight VchType keys default to -1 and the type ids to 00000 when PageParams lacks
			// them. ztypeid comes from the clicked row's rtypeid, not from the page.
			parms["firstVchType"] = this.PageParams.GetValue<int>("firstVchType", -1);
			parms["secondVchType"] = this.PageParams.GetValue<int>("secondVchType", -1);
			parms["thirdVchType"] = this.PageParams.GetValue<int>("thirdVchType", -1);
			parms["fourthVchType"] = this.PageParams.GetValue<int>("fourthVchType", -1);
			parms["fifthVchType"] = this.PageParams.GetValue<int>("fifthVchType", -1);
			parms["sixVchType"] = this.PageParams.GetValue<int>("sixVchType", -1);
			parms["sevenVchType"] = this.PageParams.GetValue<int>("sevenVchType", -1);
			parms["eightVchType"] = this.PageParams.GetValue<int>("eightVchType", -1);
			parms["vchtype"] = "0";//单据类型
			parms["atypeid"] = "0000400001";
			parms["ptypeid"] =this.PageParams.GetValue<string>("ptypeid", "00000");
			parms["btypeid"] = this.PageParams.GetValue<string>("btypeid", "00000");
			parms["etypeid"] = this.PageParams.GetValue<string>("etypeid", "00000");
			parms["ktypeid"] =this.PageParams.GetValue<string>("ktypeid", "00000");
			parms["kwtypeid"] = this.PageParams.GetValue<string>("kwtypeid", "00000");
			parms["dtypeid"] = this.PageParams.GetValue<string>("dtypeid", "00000");
			parms["pptypeid"] = this.PageParams.GetValue<string>("pptypeid", "00000");
			parms["begindate"] = this.PageParams.GetValue<string>("begindate");
			parms["enddate"] = this.PageParams.GetValue<string>("enddate");
			parms["ztypeid"] =data.GetValue<string>("rtypeid", "00000");
						
			parms["ktypeid2"] = "00000";
			parms["mode"] = this.PageParams.GetValue<string>("mode");
			parms["sltypeid"] = data.GetValue<string>("sltypeid","");
		
			// Outside buy mode, mode, atypeid and Period are set after the copy from PageParams,
			// so the page's own mode value does not reach the ledger.
			if(!isBuyMode)
			{
				parms["mode"] = "AR";
				parms["atypeid"] = "0000300001";
				parms["Period"]="2";
			}
			parms["operator"] = UserInfo.UserID;// 操作员
			parms["typeMode"]= PageParams.GetValue<TypeMode>("typeMode");
			parms.CopyTo(action.PageParams);
			action.PageParams["datemode"] = InputDataMode.ForwardPeriod;
			// The ledger gets only the date-area label.
			List<InputUnit> lable = new List<InputUnit>();
			lable.Add(InputUnit.DataArea);
			action.PageParams["lable"] = lable;
			action.ExecuteMDI();
		}
		private void CheckLimit()
		{			
			// Without right 403, buy mode masks its price, amount, tax, freight and yh fields,
			// while the other mode masks only the cost and profit fields.
			if (!LimitUtils.Limit(403, OperatorLimit.Visible, 0))
			{
				if (isBuyMode)
				{
					ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "inprice", "total","intotal", "buyprice", "price","discount","discountPrice","discounttotal","taxprice","tax_total","taxtotal","feetotal","yhtotal","afteryhtotal" });
				}
				else
				{
					ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "costprice", "costtotal", "grossprofit", "grossprofitrate" });
				}
			}
			// The non-buy mode also checks right 846. Without it, the amount, price, profit and
			// both proportion fields are masked as well. Buy mode skips this check.
			if (!isBuyMode && !LimitUtils.Limit(846, OperatorLimit.Visible, 0))
		    {
				ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "retailtotal","total","price","discount","discountPrice","discounttotal","taxprice","tax_total","taxtotal","afteryhtotal","grossprofit", "grossprofitrate", "proportion", "profitsproportion" });
			}

		}
		public override void IsShowTree()
        {
			// The board is hidden only when treeOrList is present and equals List. A missing key
			// counts as tree.
			bool isTreeBoard = (this.PageParams.ContainsKey("treeOrList") && this.PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List);
			CarpaClient.Common.ReportCommon.IsShowBoard(MainForm, !isTreeBoard);
		}
		
		protected override void InitPage()
		{
			bool isTreeBoard = (this.PageParams.ContainsKey("treeOrList") && this.PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List);
			// Builds a seven-character base title plus an optional list suffix, the shape
			// HelpFileName relies on.
			this.Form.Title = (isBuyMode ? "地区进货排行榜":"地区销售排行榜")+(isTreeBoard ? "列表" : "");
			// Starts with the board hidden. IsShowTree sets it again before each bind.
			CarpaClient.Common.ReportCommon.IsShowBoard(MainForm, false);
			MainForm.PageTitle.Text = (isBuyMode ? "地区进货排行榜" : "地区销售排行榜" )+ (isTreeBoard ? "列表" : "");
            // The tree layout adds the type and filter controls and the condition-query button.
            // List pages opened by DoShowList skip them.
            if (!isTreeBoard)
			{
				ReportCommon.GetBuyType(this.MainForm, isBuyMode);
				ReportCommon.GetFilter(this.MainForm);
				GraspControls.GraspButton graspControls = new GraspControls.GraspButton();
                graspControls.Text = "查询条件";
                graspControls.Name = "ConditionQuery";
                graspControls.Click += this.DoConditionQuery;
                this.MainForm.Controls.Add(graspControls);
                this.MainForm.BottomLeft.Items.Add(graspControls);

			}
			// The detail button is added in both layouts.
			GraspControls.GraspButton graspControl = new GraspControls.GraspButton();
			graspControl.Text = "明细账本";
            graspControl.Name = "Detail";
            graspControl.Click += this.DoDetail;
			this.MainForm.Controls.Add(graspControl);
            this.MainForm.BottomLeft.Items.Add(graspControl);

            // Grid rows are linked through rtypeid, the same field used by the region column and
            // by DoShowList.
            this.MainForm.Grid.ParentIdParam = "rtypeid";
            this.MainForm.Grid.TypeIdField = "rtypeid";

			if (!isTreeBoard)
            {
				GraspControls.GraspButton graspControl1 = new GraspControls.GraspButton();
				graspControl1.Text = "列表";
				graspControl1.Name = "ShowList";
				graspControl1.Click += this.DoShowList;
				this.MainForm.Controls.Add(graspControl1);
				this.MainForm.BottomLeft.Items.Add(graspControl1);
				// The tree view browses rtype base info, the same type name used for the cache
				// lookups in DoShowList.
				this.MainForm.BaseInfoTreeView.TypeName = "rtype";
				ReportCommon.ForBack(this.MainForm, false, "", "");
			}
			// Double-click and pre-bind handlers are attached in both layouts.
			this.MainForm.Grid.RowDoubleClick += this.DoGridDoubleClick;
			this.MainForm.Grid.BeforeDataBind += this.DoBeforeDataBind;
		}
	}
}
