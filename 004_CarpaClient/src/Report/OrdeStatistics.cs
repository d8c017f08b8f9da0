/*
 * A sales-order statistics page for combination kits, showing ordered, supplementary, completed,
 * forced-complete and uncompleted quantities and amounts per kit and product. InitPage adds one
 * query button and hooks the grid's load, reset and bind events. AppendGridColumns fixes the grid
 * configuration and appends ReportCommon's right-click columns, which DoLoaded and DoAfterReset
 * hide again. The query dialog's result is merged into PageParams and the current page is
 * refreshed with the selected row kept, and before each bind the price and amount columns are
 * masked for operators without permission 846.
 */
namespace CarpaClient.Report {
	using System.Collections.Generic;
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Browser;
	
	using GraspControls;
	using GraspControls.Tc;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	using Carpa.Collections;
	using Galbenia.Windows.Common;
	using Newtonsoft.Json;
	
	using CarpaClientScheme;
	using CarpaServer.Report.Proxy;
	using CarpaClient.Common;
	using CarpaClientScheme.Report;
	using CarpaClientScheme.Input;
	using CarpaServer.Common.Proxy;
	using CarpaClient;
	using CarpaClient.Common;
using CarpaServerScheme.Input.Proxy;

	
	public class OrdeStatistics : ReportPage<OrdeStatisticsServiceProxy> {
	
		public override int Limit() {
			return 516;
		}
		protected override System.Collections.Generic.IList<Galbenia.Windows.Controls.Column> AppendGridColumns() {
			MainForm.Grid.ConfigID = 1043;
			IList<Galbenia.Windows.Controls.Column> list = new List<Galbenia.Windows.Controls.Column>();
			list.Add(HHColumn.TextColumn(@"组合套件编号", "isusercode", true, true));
			list.Add(HHColumn.TextColumn(@"组合套件全名", "isfullname", true, true));
			list.Add(HHColumn.PtypeColumn(@"pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
			list.Add(HHColumn.QtyColumn(@"订货数量", "qty", true, true));
			list.Add(HHColumn.PriceColumn(@"订货售价", "saleprice", true, true));
			list.Add(HHColumn.QtyColumn(@"补订数量", "qty4", true, true));
			list.Add(HHColumn.QtyColumn(@"完成数量", "cqty", true, true));
			list.Add(HHColumn.QtyColumn(@"强制完成数量", "mqty", true, true));
			list.Add(HHColumn.QtyColumn(@"未完成数量", "uqty", true, true));
			list.Add(HHColumn.TotalColumn(@"订货金额", "total", true, true));
			list.Add(HHColumn.TotalColumn(@"补订货金额", "total4", true, true));
			list.Add(HHColumn.TotalColumn(@"完成金额", "ctotal", true, true));
			list.Add(HHColumn.TotalColumn(@"强制完成金额", "mtotal", true, true));
			list.Add(HHColumn.TotalColumn(@"未完成金额", "utotal", true, true));
			list.Add(HHColumn.QtyColumn(@"赠品数量", "gqty", true, true));
			// These extra columns are hidden again by HideRightClickZHColumn in both DoLoaded and
			// DoAfterReset.
			ReportCommon.AddRightClickZHColumn(list, true);
			return list;
		}
		
		protected override void InitPage() {
			Form.Title = "组合套件销售订单统计";
			MainForm.PageTitle.Text = Form.Title;
			GraspButton confitionQuery = new GraspButton();
			confitionQuery.Text = "查询条件";
			confitionQuery.Name = "ConditionQuery";
			confitionQuery.Click += DoConditionQuery;
			MainForm.Controls.Add(confitionQuery);
			MainForm.BottomLeft.Items.Add(confitionQuery);
			
			MainForm.Grid.Loaded += DoLoaded;
			MainForm.Grid.AfterReset += DoAfterReset;
			MainForm.Grid.BeforeDataBind += DoBeforeBind;
		}
		
		/// <summary>
		/// A grid reset can bring the right-click columns back, so they are hidden again here as on
		/// load.
		/// </summary>
		void DoAfterReset(object sender, EventArgs e) {
			ReportCommon.HideRightClickZHColumn(MainForm.Grid, false);
		}
		
		void DoLoaded(object sender, EventArgs e) {
			ReportCommon.HideRightClickZHColumn(MainForm.Grid, false);
		}
		
		/// <summary>
		/// The dialog offers warehouse, another type filter, bill date and order number; DataMode
		/// Blank is set on the mode.
		/// </summary>
		void DoConditionQuery(object sender, EventArgs e) {
			InputBasePageAction action = new InputBasePageAction();
			InputMode mode = new InputMode();
			mode.DataMode = InputDataMode.Blank;
			mode.Units.Add(InputUnit.KtypeType);
			mode.Units.Add(InputUnit.MtypeType);
			mode.Units.Add(InputUnit.BilldateType);
			mode.Units.Add(InputUnit.OrderNumType);
			mode.Lable.Add(InputUnit.DateType);
			mode.Lable.Add(InputUnit.KtypeType);
			mode.Lable.Add(InputUnit.MtypeType);
			mode.Lable.Add(InputUnit.BilldateType);
			mode.Lable.Add(InputUnit.OrderNumType);
			action.PageParams["mode"] = mode;
			action.Form.Ok += (sender1, e1) => {
				IHashObject result = action.result;
				// Merges the dialog result into PageParams. The row and page index are read before
				// refreshing so the callback can select the same row again.
				result.CopyTo(PageParams);
				int rowindex = MainForm.Grid.SelectedRowIndex;
				var old = MainForm.Grid.Pager.PageIndex;
				MainForm.Grid.Pager.RefreshPage(PageParams, old, ()=>{CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);});
				// Unlike the refresh, the header labels are updated from the dialog result alone,
				// not the merged PageParams.
				MainAction.UpdateLable(result);
			};
			action.ExecuteModal();
		}
		
		void DoBeforeBind(object sender, EventArgs e) {
			CheckLimit();
		}
		
		/// <summary>
		/// Runs before every bind. Without permission 846, six columns are passed to
		/// ReportCommon.ReplaceToMack: sale price and all five amount columns.
		/// </summary>
		void CheckLimit() {
			if (!LimitUtils.Limit(846, OperatorLimit.SALE, 0)) {
				ReportCommon.ReplaceToMack((Galbenia.Windows.Controls.XWGrid)MainForm.Grid, new System.String[] {
	"saleprice", 
	"total", 
	"total4", 
	"ctotal", 
	"mtotal", 
	"utotal", 
});
			}
		}
		public OrdeStatistics() {
		}
	}
}
