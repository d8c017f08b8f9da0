using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using Newtonsoft.Json.Linq;
using Galbenia.Windows;
using Newtonsoft.Json;
using GraspControls;
using CarpaClient.BillRunner;
using CarpaServer.Report.Proxy;
namespace SelneFen.Report
{
	public partial class ProfitCalcDetails : CarpaClientScheme.Report.ReportPage<ProfitCalcDetailsServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			MainAction.isTree = false;
			MainForm.Grid.ConfigID = 1162;
		}
		public override int Limit()
		{
			return (int)FunID.GetProfitDetail;
		}
		#region override
		private int vchtype { get { return PageParams.GetValue<int>("vchtype"); } }
		//初始化页面
		protected override void InitPage()
		{
			string caption = String.Empty;
			var vchtype = this.vchtype;
			// Any other vchtype leaves the title empty and, in AppendGridColumns, no columns are
			// added.
			switch (vchtype)
			{
				case (int)VchType.GetProfitDetail:
					caption = "获利计算明细";
					break;
				case (int)VchType.ReturnDetail:
					caption = "返利计算明细";
					break;
			}
			MainForm.PageTitle.Text = caption;
			MainForm.BaseInfoTreeView.IsVisible = false;
			MainForm.BaseInfoTreeSpacer.IsVisible = false;

			GraspLabel number,planname;
			string pickupmodename;
			{
				GraspLabel label = new GraspLabel { Label = "方案编号:" };
				number = label;
				number.Name = "number";
				number.Text = PageParams.GetValue<string>("number",string.Empty);
				MainForm.ThirdLeft.Items.Add(number);
				MainForm.Controls.Add(number);
			}
			{
				GraspLabel label = new GraspLabel { Label = "方案名称:" };
				planname = label;
				planname.Name = "planname";
				planname.Text = PageParams.GetValue<string>("planname", string.Empty);
				MainForm.ThirdLeft.Items.Add(planname);
				MainForm.Controls.Add(planname);
			}
			{
				pickupmodename = "";
				// Every vchtype other than GetProfitDetail gets the rebate label.
				if (vchtype == (int)VchType.GetProfitDetail)
				{
					pickupmodename = "获利方式:";
				}
				else {
					pickupmodename = "返利方式:";
				}
				GraspLabel label = new GraspLabel { Label = pickupmodename };
				GraspLabel pickupmodebox = label;
				pickupmodebox.Name = "pickupmodename";
				pickupmodebox.Text = PageParams.GetValue<string>("pickupmodename", string.Empty);
				MainForm.ThirdLeft.Items.Add(pickupmodebox);
				MainForm.Controls.Add(pickupmodebox);
			}
			// Hides the grid's refresh control; RefreshGridPage below is also overridden to do
			// nothing.
			SelneFen.Common.ReportCommon.HideRefresh(MainForm.Grid);
			MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
			MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeDataBind);
		}
		protected override IList<Column> AppendGridColumns()
		{
			// Initialize runs before the columns are built so ConfigID 1162 and the non-tree mode
			// are in effect.
			Initialize();
			var columns = new List<Column>();
			// Detects a by-product plan from the method name text; the result decides the product
			// column's fourth argument.
			bool isByPtypeBack = PageParams.GetValue<string>("pickupmodename", string.Empty).Contains("商品"); //是否是按商品获利|返利
			var vchtype = this.vchtype;
			switch (vchtype)
			{
				case (int)VchType.GetProfitDetail: //获利计算进货明细

					columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8"));
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", isByPtypeBack, true, "*@#$%8"));
					columns.Add(HHColumn.QtyColumn("进货数量", "qty", true, true));
					columns.Add(HHColumn.TotalColumn("进货金额", "total", true, true));
					columns.Add(HHColumn.TotalColumn("获利基数", "calctotal", true, true));
					columns.Add(HHColumn.TotalColumn("应获利金额", "shouldtotal", true, true));
					break;
				case (int)VchType.ReturnDetail://返利计算销售明细
					columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8"));
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", isByPtypeBack, true, "*@#$%8"));
					columns.Add(HHColumn.QtyColumn("销售数量", "qty", true, true));
					columns.Add(HHColumn.TotalColumn("销售金额", "total", true, true));
					columns.Add(HHColumn.TotalColumn("返利基数", "calctotal", true, true)); 
					columns.Add(HHColumn.TotalColumn("应返利金额", "shouldtotal", true, true));
					break;

			}
			return columns;
		}
		#endregion
		#region event
		//单据查看
		void DoBillView(object sender, EventArgs e)
		{
			// Stops when no row is selected, SelectedRowIndex -1.
			if (MainForm.Grid.SelectedRowIndex == -1) return;
			var data = MainForm.Grid.SelectedRowData;
			// The bill viewer reads "vchcode", so the row's "dvchcode" is copied into it; this
			// changes the selected row's data.
			data["vchcode"] = data.GetValue<int>("dvchcode");
			ShowBillHelper.ShowBill(data, BillOpenState.Lookup);
		}

		void DoGridDoubleClick(object sender, EventArgs e)
		{
		}

		void DoBeforeDataBind(object sender, EventArgs e)
		{
			CheckLimit();
		}
		#endregion
		#region private 方法
		void CheckLimit()
		{
			if (LimitUtils.Limit((int)FunID.Report_SearchTotal, OperatorLimit.CHECK))
				return;
			int vchtype = this.vchtype;
			// Only the purchase-profit view is masked; in the rebate view amount and base come
			// from sales and stay visible even without the permission.
			if (vchtype != (int)VchType.GetProfitDetail)
			{
				return;
			}
			SelneFen.Common.ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "total", "calctotal" });
		}
		#endregion
		#region 重写基类方法
		void DoLoaded(object sender, System.EventArgs e)
		{
			// Assumes a "Filter" drop-down with at least one item exists on the form; otherwise
			// the lookup or the index fails.
			var filter = this.MainForm.FindControl<DropDownEdit>("Filter");
			filter.Items[0].Text = "全部显示";
			MainForm.Grid.AllowDistributing = true;
		}
		public override void RefreshGridPage()
		{
		}
		#endregion
	}
}
