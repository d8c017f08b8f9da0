/*
 * Builds a virtual stock query page that runs in two modes chosen by the "treeOrList" page
 * parameter. In tree mode (the default) the grid browses product classes and offers condition
 * query, list, product distribution and formula buttons. In list mode it shows a flat listing
 * opened by DoShowList, which copies this page's parameters into a new DummyStockQuery. A shared
 * filter dropdown and every dialog OK handler write into PageParams and then call LoadBrGridData,
 * which refreshes the current page. Before each data bind the page adds unit-quantity text
 * columns, updates tree visibility, and masks cost columns when the operator lacks browse right
 * 403. Without that right, export is also switched off once the grid loads.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Newtonsoft.Json.Linq;

using Galbenia.Windows.Controls;
using GraspControls;
using Carpa.Collections;
using Galbenia.Windows.Common;

using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClient.BillRunner;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;

using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using System.Collections;
using CarpaClient.Report.ReportPage;

namespace CarpaClient.Report {
	/// <summary>
	/// 虚拟库存查询
	/// </summary>
	public class DummyStockQuery : ReportPage<DummyStockQueryServiceProxy> {

		#region "属性"

		/// <summary>
		/// 是否查询
		/// </summary>
		public bool IsList {
			get {
				// A missing treeOrList value reads as None, so only an explicit List value selects
				// list mode.
				return PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.None) == TreeOrList.List;
			}
		}

		#endregion

		#region "实现"

		/// <summary>
		/// 得到权限
		/// </summary>
		/// <returns></returns>
		public override int Limit() {
			return 247;
		}

		public override string HelpFileName() {
			return "虚拟库存查询";
		}

		/// <summary>
		///增加表列定义
		/// </summary>
		/// <returns></returns>
		protected override IList<Column> AppendGridColumns() {
			#region "表头"
			// The tree flag is simply the opposite of list mode. Both modes share grid config ID
			// 248.
			MainAction.isTree = !IsList;
			this.MainForm.Grid.ConfigID =248;
			IList<Column> headers = new List<Column>();
			headers.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8",false));
			headers.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
			headers.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true, HorizontalAlignment.Left));
			// This column's third argument is true only when TraDevVersion is 1.
			headers.Add(HHColumn.QtyColumn("副单位数量", "xysideqty", CarpaClient.SysData.TraDevVersion==1));
			// Cost price p1 is an expression column computed as total/qty. For example, a total of
			// 100 with qty 4 gives a price of 25.
			headers.Add(HHColumn.ExpressionNumberColumn("成本单价", "p1", "total/qty", DitDefInfo.DitPrice, "price", true));
            headers.Add(HHColumn.TotalColumn("库存金额", "total", true, true));
            headers.Add(HHColumn.QtyColumn("进货订单", "jexistqty", true, true));
            headers.Add(HHColumn.QtyColumn("销售订单", "xexistqty", true, true));
            headers.Add(HHColumn.QtyColumn("订单库存", "ordqty", true, true));
			headers.Add(HHColumn.QtyColumn("草稿数量", "bakqty", true, true));
			headers.Add(HHColumn.QtyColumn("在途库存", "travelqty", true, true));
			headers.Add(HHColumn.QtyColumn("虚拟库存", "xyqty", true, true));
			headers.Add(HHColumn.TextColumn("虚拟库存辅助数量", "xyunitqty", true, true, HorizontalAlignment.Left));

			return headers;
			#endregion
		}

		#region "事件"

		/// <summary>
		/// 刷新表格
		/// </summary>
		/// <param name="controlName"></param>
		public void LoadBrGridData(string controlName = "") {
			// The selected row and page index are captured before the refresh. The grid reloads
			// the same page with the current PageParams, and the callback then reselects the old
			// row and refocuses the named dropdown when a non-empty name is passed.
			int rowindex = MainForm.Grid.SelectedRowIndex;
			int pageindex = MainForm.Grid.Pager.PageIndex;//记住上次查询的页码

			MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () => {
				ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
				if (controlName != string.Empty) {
					MainForm.FindControl<DropDownEdit>(controlName).Focus();
				}
			});
		}

		/// <summary>
		/// 条件查询
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoConditionQuery(object sender, EventArgs e) {
			// A modal input dialog is prepared with its product and stock pickers set to specific
			// mode names, and an InputMode that includes both Qty1 and Qty2 as units and labels.
			InputBasePageAction action = new InputBasePageAction();
			action.Form.Ptype.ModeName = "pclassnoserver";
			action.Form.Ktype.ModeName = "kallstop";
			InputMode mode = new InputMode();
			mode.Units.Add(InputUnit.Qty1);
			mode.Units.Add(InputUnit.Qty2);
            mode.Lable.Add(InputUnit.Qty1);
            mode.Lable.Add(InputUnit.Qty2);
			action.PageParams["mode"] = mode;
			action.Form.Ok += (sender1, e1) => {
				// On OK the dialog result overwrites PageParams. The chosen ptypeid is kept as
				// fiptypeid, and ptypeid is replaced by its parent id. The tree is then refreshed
				// against fiptypeid, the grid is reloaded, and the label is updated from the
				// result.
				action.result.CopyTo(PageParams);
				PageParams["fiptypeid"] = PageParams.GetValue<string>("ptypeid");
				PageParams["ptypeid"] = ReportCommon.GetParentId(PageParams.GetValue<string>("ptypeid"));
				ReportCommon.RefreshTree(MainForm,true,"fiptypeid");
                LoadBrGridData();
                MainAction.UpdateLable(action.result);
			
			};
			action.ExecuteModal();
		}

		/// <summary>
		/// 事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoShowList(object sender, EventArgs e) {
			if(!AppUtilsClient.CheckGridRow(MainForm.Grid)){
                 return;
            }
			GetListStyleAction  action= new GetListStyleAction();
			IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1) {
                return;
            }
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
			action.Form.Ok += (sender1, e1) => {
				// ListStyle index 0 lists every product from root "00000", filtered by the current
				// fiptypeid. Index 1 lists under the selected row's ptypeid and is rejected
				// through CheckError when the row's sonnum is 0 or less.
				int listType = action.Form.ListStyle.SelectedIndex;
				if (data.GetValue<int>("sonnum") <=0 && listType == 1) {
					action.Form.Close();
					UIUtils.CheckError(true, "只能对一类商品进行列表!");
				}
				// A separate page instance receives a copy of this page's parameters and is
				// switched to list mode with cmode "L" and filter 0 before it is opened as an MDI
				// window.
				DummyStockQuery rp = new DummyStockQuery();
				PageParams.CopyTo(rp.PageParams);
				rp.PageParams["cmode"] = "L";
				rp.PageParams["filter"] = 0;
				rp.PageParams["treeOrList"] = TreeOrList.List;
				// Example: with listType 1 and a selected row whose ptypeid is "00012", ptypeid,
				// fiptypeid and pfullname are all taken from "00012". With listType 0, ptypeid is
				// "00000" and the other two come from this page's fiptypeid.
				rp.PageParams["ptypeid"] = listType == 0 ? "00000" : data["ptypeid"];
                rp.PageParams["fiptypeid"] = listType == 0 ? PageParams.GetValue<string>("fiptypeid") : data["ptypeid"];
				rp.PageParams["pfullname"] = listType == 0 ? AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("fiptypeid"), "pfullname") : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
				rp.ExecuteMDI();
			};
			action.ExecuteModal();

		}
		/// <summary>
		/// 商品分布
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoPtypeDis(object sender, EventArgs e) {

			if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) {
				return;
			}

			var currentdata = MainForm.Grid.SelectedRowData;

			// Rows with an empty ptypeid do not open the distribution dialog.
			string prodid = currentdata.GetValue<string>("ptypeid");
			if (prodid=="") {
				return;
			}
			ProdFBListAction action = new ProdFBListAction();
			// The print right for limit 247 is passed as 1 or 0. The warehouse is fixed to
			// "00000", the period is left empty, and the current user ID is passed as operator.
			action.PageParams["arightprint"] = LimitUtils.Limit(247, OperatorLimit.Print)?1:0;
			action.PageParams["ptypeid"] = prodid;
			action.PageParams["ktypeid"] ="00000";
            action.PageParams["period"] = string.Empty;
            action.PageParams["operator"] =UserInfo.UserID;
            // norighy is set to 1 when the operator lacks browse right 727 and to 0 when they have
            // it.
            if (!LimitUtils.Limit(727, OperatorLimit.Browse)) {
                action.PageParams["norighy"] = 1;
            }else{
                action.PageParams["norighy"] = 0;
            }
			action.ExecuteModal();
		}
		/// <summary>
		/// 公式设置
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        internal void DoFormulaSet(object sender, EventArgs e) {
            // The formula dialog receives four quantity labels and type 0. Confirming it reloads
            // the grid so the recalculated quantities appear.
            IList lists = new System.Collections.ArrayList();
            lists.Add("库存数量");
            lists.Add("进货订货");
            lists.Add("销售订货");
            lists.Add("草稿数量");
            DlgFormulaAction action = new DlgFormulaAction();
            action.PageParams["lists"] = lists;
            action.PageParams["type"] = 0;
            action.Form.Ok += (sender1, e1) => {
                LoadBrGridData();
            };
            action.ExecuteModal();
        }
		/// <summary>
		/// 商品过滤
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoFilterChange(object sender, EventArgs e) {
			// The dropdown's selected index is passed directly as the filter value, and the
			// refresh hands focus back to the Filter control.
			this.PageParams["filter"] = this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
			LoadBrGridData("Filter");
		}
		/// <summary>
		/// 数据绑定前
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoBeforeBind(object sender, EventArgs e) {
			// Text unit-quantity columns are derived from qty and xyqty before binding. IsShowTree
			// and CheckLimit then run on every bind.
			ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "qty");
			ReportCommon.NewAddUnitQtyColumn(sender, "xyunitqty", "xyqty");
			IsShowTree();
			CheckLimit();
		}
		private void CheckLimit() {
			// Operators who have browse right 403 see all columns. For everyone else, the total
			// and p1 columns are masked.
			if (LimitUtils.Limit(403, OperatorLimit.Browse)) {
				return;
			}
			ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "total", "p1" });

		}
		/// <summary>
		/// 加载完成
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoLoaded(object sender, EventArgs e) {
            // Distributing is always off on load. Operators without browse right 403 also lose
            // export.
            MainForm.Grid.AllowDistributing = false;
			if (!LimitUtils.Limit(403, OperatorLimit.Browse)) {
                MainForm.Grid.AllowDistributing = false;
                MainForm.Grid.AllowExport = false;
			}
		}
		public override void IsShowTree() {
            // fiptypeid is copied into ptypeid2, and that key is passed to IsTreeHide to decide
            // whether the tree is shown.
            PageParams["ptypeid2"] = PageParams.GetValue<string>("fiptypeid");
			ReportCommon.IsTreeHide(MainForm, "ptypeid2");
		}

		#endregion

		#endregion

		#region "界面"
		protected override void InitPage() {
			Form.Title = IsList ? "虚拟库存查询列表" : "虚拟库存查询";
			MainForm.PageTitle.Text = Form.Title;
			DropDownEdit filter = new DropDownEdit();
			filter.Label = "过滤";
			filter.Name = "Filter";
			// Each item's Value equals its position in the list, so the SelectedIndex stored as
			// the filter matches the item values 0 to 3.
			filter.SelectedIndex = 0;
			filter.DropDownStyle = DropDownStyle.DropDownList;
			filter.Change += new EventHandler(this.DoFilterChange);
			ListItem itemAll = new ListItem();
			itemAll.Text = "显示全部";
			itemAll.Value = 0;
			filter.Items.Add(itemAll);
			ListItem item0 = new ListItem();
			item0.Text = "库存不为0";
			item0.Value = 1;
			filter.Items.Add(item0);
            ListItem item3 = new ListItem();
            item3.Text = "订单库存不为0";
            item3.Value = 2;
            filter.Items.Add(item3);
            ListItem item4 = new ListItem();
            item4.Text = "草稿数量不为0";
            item4.Value = 3;
            filter.Items.Add(item4);

			MainForm.Controls.Add(filter);
			MainForm.ThirdRight.Items.Add(filter);

			// The grid uses ptypeid both as the parent-id parameter and as the type-id field when
			// navigating product classes.
			MainForm.Grid.ParentIdParam = "ptypeid";
			MainForm.Grid.TypeIdField = "ptypeid";
			// Buttons and tree navigation are added only in tree mode. List pages opened from
			// DoShowList show just the filter dropdown.
			if (!IsList) {
				GraspButton btnConditionQuery = new GraspButton();
				btnConditionQuery.Text = "查询条件";
				btnConditionQuery.Name = "ConditionQuery";
				btnConditionQuery.Click += new EventHandler(this.DoConditionQuery);
				MainForm.Controls.Add(btnConditionQuery);
				MainForm.BottomLeft.Items.Add(btnConditionQuery);
				
				GraspButton btnShowList = new GraspButton();
				btnShowList.Text = "列表";
				btnShowList.Name = "ShowList";
				btnShowList.Click += new EventHandler(this.DoShowList);
				MainForm.Controls.Add(btnShowList);
				MainForm.BottomLeft.Items.Add(btnShowList);
			
				GraspButton btnPtypeDis = new GraspButton();
				btnPtypeDis.Text = "商品分布";
				btnPtypeDis.Name = "PtypeDis";
				btnPtypeDis.Click += new EventHandler(this.DoPtypeDis);
				MainForm.Controls.Add(btnPtypeDis);
				MainForm.BottomLeft.Items.Add(btnPtypeDis);
				

				GraspButton btnFormulaSet = new GraspButton();
				btnFormulaSet.Text = "公式设置";
				btnFormulaSet.Name = "FormulaSet";
				btnFormulaSet.Click += new EventHandler(this.DoFormulaSet);
				MainForm.Controls.Add(btnFormulaSet);
				MainForm.BottomLeft.Items.Add(btnFormulaSet);

				
				MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
				// Back and forward navigation in tree mode is tied to fiptypeid, which is the key
				// that DoConditionQuery also updates.
				ReportCommon.ForBack(MainForm, true, "fiptypeid");
			}
			
			// Both handlers are attached in either mode, so masking and the export restriction
			// also apply to list pages.
			MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforeBind);
			MainForm.Grid.Loaded += new RoutedEventHandler(this.DoLoaded);
		}
		#endregion
        
	}
}
