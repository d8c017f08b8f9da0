/*
 * A report page on delivered goods: requested, delivered and returned quantities, amounts, cost
 * and margin per product. It shows either a product-category tree or, when PageParams "treeOrList"
 * is List, a flat list. InitPage adds buttons and labels and hooks the grid events, and
 * AppendGridColumns builds the columns and derives "sztypeid", the parent id the tree grid pages
 * by. The query dialog's result is merged into PageParams before the grid reloads, while the list
 * and detail buttons copy the parameters into a new page opened as an MDI window. Cost columns are
 * masked before each bind for operators lacking permission 403.
 */
using SelneFen.Report;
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
	using CarpaClient;
	using CarpaServer.Common.Proxy;
	using CarpaClientScheme.Report;
	using CarpaClientScheme.Input;
	using CarpaClient.Common;
	using CarpaServer.Report.Proxy;
	using CarpaClient.Tc;
	using CarpaClient.Common;
using CarpaServerScheme.Input.Proxy;

	
	public class JMDRationQuery : ReportPage<JMDRationQueryServiceProxy> {
	
		public override string HelpFileName() {
			return "加盟店配送商品查询";
		}
		/// <summary>
		/// Only an explicit TreeOrList.List value gives list mode; any other value means tree mode.
		/// </summary>
		public bool IsList { get {
				return PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List;
			} }
	
		/// <summary>
		/// DoGetDetail checks the next id, Limit() + 1, before it opens the detail page.
		/// </summary>
		public override int Limit() {
			return 541;
		}
		protected override System.Collections.Generic.IList<Galbenia.Windows.Controls.Column> AppendGridColumns() {
			string ptypeid = PageParams.GetValue<string>("ptypeid");
			// Strips the last five characters of ptypeid to get the parent id, e.g. "0000100002"
			// gives "00001" and "00001" gives "". The root id "00000" leaves sztypeid as it was.
			// LoadBrGridData repeats this, and both must stay in step.
			if (ptypeid != null && ptypeid.Length >= 5 && ptypeid != "00000") {
				PageParams["sztypeid"] = ptypeid.Substring(0, ptypeid.Length - 5);
			}
			// The mode picks both the tree flag and the grid configuration id, so list and tree
			// layouts are stored apart.
			MainAction.isTree = !IsList;
			MainForm.Grid.ConfigID = IsList ? 1225 : 1222;
			IList<Galbenia.Windows.Controls.Column> list = new List<Galbenia.Windows.Controls.Column>();
			list.Add(HHColumn.PtypeColumn(@"pusercode,pfullname,unit2", "", "ptypeid", true, true, "*@#$%8", false));
			list.Add(HHColumn.TextColumn(@"辅助配送数量", "unitqty", true, true));
			list.Add(HHColumn.QtyColumn("要货数量", "qty", true, true));
			list.Add(HHColumn.QtyColumn(@"配送数量", "rationqty", true, true));
			list.Add(HHColumn.QtyColumn(@"退货数量", "rationbackqty", true, true));
			list.Add(HHColumn.TotalColumn(@"配送金额", "total", true, true));
			// The guard avoids dividing by a zero net quantity: rationqty 12, rationbackqty 2 and
			// total 500 give 50, while 10 and 10 give 0.
			list.Add(HHColumn.ExpressionNumberColumn(@"配送均价", "averagetotal", @"if((rationqty-rationbackqty)=0, 0, total/(rationqty-rationbackqty))", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
			list.Add(HHColumn.TotalColumn(@"折后金额", "discounttotal", true, true));
			list.Add(HHColumn.ExpressionNumberColumn(@"成本均价", "costprice", @"if((rationqty-rationbackqty)=0, 0, costtotal/(rationqty-rationbackqty))", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
			list.Add(HHColumn.TotalColumn(@"成本金额", "costtotal", true, true));
			// Margin per row is discounted amount minus cost, e.g. 500 - 420 = 80.
			list.Add(HHColumn.ExpressionNumberColumn(@"配送差额", "balancetotal", @"discounttotal - costtotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
			// Its third argument is true only when SysData.TraDevVersion is 1.
			list.Add(HHColumn.QtyColumn(@"副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
			return list;
		}

		 
		/// <summary>
		/// Captures the selected row and page index before refreshing, so the callback can select
		/// the same row again once the page reloads with the current PageParams.
		/// </summary>
		public void LoadBrGridData() {
			int rowindex = MainForm.Grid.SelectedRowIndex;
			var old = MainForm.Grid.Pager.PageIndex;
			string ptypeid = PageParams.GetValue<string>("ptypeid");
			if (ptypeid != null && ptypeid.Length >= 5 && ptypeid != "00000") {
				PageParams["sztypeid"] = ptypeid.Substring(0, ptypeid.Length - 5);
			}
			MainForm.Grid.Pager.RefreshPage(PageParams, old, ()=>{CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);});
		}
		
		/// <summary>
		/// Opens a modal condition dialog whose store selector is limited by the parameter
		/// "mentype" = "1,2", and whose product selector gets the BILLNUM unit.
		/// </summary>
		void DoConditionQuery(object sender, EventArgs e) {
			InputSpecialPageAction action = new InputSpecialPageAction();
			action.Form.Ktype.Label = "配送仓库";
			action.Form.Mdtype.Label = "要货门店";
			action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
			action.Form.Ptype.Mode.Units.Add(SelectorUnit.BILLNUM);
			action.Form.Mdtype.Mode = GraspSelectorManager.FindSelector(action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
			action.Form.Mdtype.Mode.Param["mentype"] = "1,2";
			InputMode mode = new InputMode();
			mode.DataMode = InputDataMode.Blank;
			mode.Units.Add(InputUnit.PtypeType);
			mode.Units.Add(InputUnit.BilldateType);
			mode.Lable.Add(InputUnit.DateType);
			mode.Lable.Add(InputUnit.PtypeType);
			mode.Lable.Add(InputUnit.BilldateType);
			action.PageParams["mode"] = mode;
			action.PageParams["type"] = ScreenType.BILLNUM;
			action.Form.Ok += (sender1, e1) => {
				IHashObject result = action.result;
				// The dialog result overwrites matching keys in PageParams, so the following reads
				// see the new selection.
				result.CopyTo(PageParams);
				// A store id of "" or "00000" means no single store, so menname and menid are
				// cleared. DoBeforeBind then shows the all-stores text.
				PageParams["menname"] = PageParams.GetValue<string>("mdtypeid") == "" || PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : PageParams.GetValue<string>("mdfullname");
				PageParams["menid"] = PageParams.GetValue<string>("mdtypeid") == "" || PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : PageParams.GetValue<string>("mdtypeid");
				// The grid reloads first, then the tree is refreshed and the header labels are
				// updated from the merged PageParams.
				LoadBrGridData();
				CarpaClient.Common.ReportCommon.RefreshTree(MainForm, true, "", "");
				MainAction.UpdateLable(PageParams);
			};
			action.ExecuteModal();
		}
		
		/// <summary>
		/// Opens a list page for the selected row. Style 0 keeps this page's ptypeid, and style 1
		/// uses the row's ptypeid.
		/// </summary>
		void DoShowList(object sender, EventArgs e) {
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) {
				return;
			}
			GetListStyleAction action = new GetListStyleAction();
			IHashObject data = MainForm.Grid.SelectedRowData;
			action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");
			action.Form.Ok += (sender1, e1) => {
				int style = action.Form.ListStyle.SelectedIndex;
				// Style 1 on a row whose sonnum is 0 or less closes the dialog and calls
				// UIUtils.CheckError with the message.
				if (data.GetValue<int>("sonnum") <= 0 && style == 1) {
					action.Form.Close();
					UIUtils.CheckError(true, "只能对一类商品进行列表!");
				}
				// The new page starts from a copy of these parameters, forced to list mode with
				// flag 1, so it gets no query or list buttons.
				JMDRationQuery command = new JMDRationQuery();
				PageParams.CopyTo(command.PageParams);
				command.PageParams["treeOrList"] = TreeOrList.List;
				command.PageParams["flag"] = 1;
				command.PageParams["ptypeid"] = style == 0 ? PageParams.GetValue<string>("ptypeid") : data["ptypeid"];
				command.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", style == 0 ? PageParams.GetValue<string>("ptypeid") : data["ptypeid"].ToString(), "pfullname");
				command.ExecuteMDI();
			};
			action.ExecuteModal();
		}
		
		/// <summary>
		/// Needs a selected row and permission Limit() + 1. It works on a clone of PageParams, sets
		/// the row's product, root parent "00000", detail mode, type "JMD" and two labels, then
		/// opens RationDetail.
		/// </summary>
		void DoGetDetail(object sender, EventArgs e) {
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) {
				return;
			}
			if (!LimitUtils.Limit(Limit() + 1, OperatorLimit.SALE, (int)OperatorLimit.READ)) {
				return;
			}
			IHashObject selectData = MainForm.Grid.SelectedRowData;//此时选择的行data
			IHashObject pageDate = PageParams.Clone();
			pageDate["ptypeid"] = MainForm.Grid.SelectedRowData.GetValue<string>("ptypeid");
			pageDate["pfullname"] = MainForm.Grid.SelectedRowData.GetValue<string>("ptypeid_pfullname");
			pageDate["szptypeid"] = "00000";
			pageDate["mode"] = "detail";
			pageDate["pstype"] = "JMD";
			pageDate["flag"] = 0;
			pageDate["lable"] = new List<InputUnit> { InputUnit.DateType, InputUnit.PtypeType};
			RationDetail command = new RationDetail();
			pageDate.CopyTo(command.PageParams);
			command.ExecuteMDI();
		}
		
		/// <summary>
		/// Runs before every bind in this order: mask cost columns, set tree visibility, add the
		/// unit-quantity column, then fill the Stores label, showing "全部门店" when menname is empty.
		/// </summary>
		void DoBeforeBind(object sender, EventArgs e) {
			CheckLimit();
			IsShowTree();
			CarpaClient.Common.ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "rationqty", -1, 0);
			((LabelBase)MainForm.FindControl<TextLabel>("Stores")).Text = PageParams.GetValue<string>("menname", "") == "" ? "全部门店" : PageParams.GetValue<string>("menname");
		}
		
		/// <summary>
		/// With permission 403 nothing changes. Otherwise ReportCommon.ReplaceToMack is applied to
		/// the cost price, cost amount and margin columns.
		/// </summary>
		void CheckLimit() {
			if (LimitUtils.Limit(403, OperatorLimit.SALE, 0)) {
				return;
			}
			ReportCommon.ReplaceToMack((Galbenia.Windows.Controls.XWGrid)MainForm.Grid, new System.String[] {
	"costprice", 
	"costtotal", 
	"balancetotal", 
});
		}
		
		 
		void DoLoaded(object sender, EventArgs e) {
			if (IsList) {
				MainForm.Grid.AllowDistributing = false;//不能分配
			}
		}

		 
		/// <summary>
		/// Only rows whose sonnum is 0 open the detail page; other rows do nothing on double click.
		/// </summary>
		void DoRowDoubleClick(object sender, EventArgs e) {
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) {
				return;
			}
			IHashObject Current = MainForm.Grid.SelectedRowData;
			if (Current.GetValue<int>("sonnum") == 0) {
				DoGetDetail(sender, e);
			}
		}
		
		public override void IsShowTree() {
			ReportCommon.IsTreeHide(MainForm, MainForm.Grid.TypeIdField);
		}
		
		/// <summary>
		/// The query and list buttons are added only in tree mode, while the detail button is added
		/// in both modes. Each button goes into both MainForm.Controls and the BottomLeft bar.
		/// </summary>
		protected override void InitPage() {
			Form.Title = IsList ? "加盟店配送商品查询列表" : "加盟店配送商品查询";
			MainForm.PageTitle.Text = Form.Title;
			if (!IsList) {
				GraspButton confitionQuery = new GraspButton();
				confitionQuery.Text = "查询条件";
				confitionQuery.Name = "ConditionQuery";
				confitionQuery.Click += DoConditionQuery;
				MainForm.Controls.Add(confitionQuery);
				MainForm.BottomLeft.Items.Add(confitionQuery);
				GraspButton showList = new GraspButton();
				showList.Text = "列表";
				showList.Name = "ShowList";
				showList.Click += DoShowList;
				MainForm.Controls.Add(showList);
				MainForm.BottomLeft.Items.Add(showList);
			}
			GraspButton getDetail = new GraspButton();
			getDetail.Text = "明细账本";
			getDetail.Name = "GetDetail";
			getDetail.Click += DoGetDetail;
			MainForm.Controls.Add(getDetail);
			MainForm.BottomLeft.Items.Add(getDetail);
			///针对列表和树型的不同设置
			if (!IsList) {
				///--针对配送账本的设置
				MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
				// ParentIdParam names the key that AppendGridColumns and LoadBrGridData fill.
				// IsShowTree reads TypeIdField.
				MainForm.Grid.ParentIdParam = "sztypeid";
				MainForm.Grid.TypeIdField = "ptypeid";
				CarpaClient.Common.ReportCommon.ForBack(MainForm, true, "", "");
			}
			
			// Moves the product label to the front of ThirdLeft, followed by a 10-wide spacer from
			// Panel(). It is removed from both collections first, then added back.
			TextLabel PtypeLable = MainForm.FindControl<TextLabel>("PtypeLable");
			MainForm.RemoveControl(PtypeLable);
			MainForm.ThirdLeft.Items.Remove(PtypeLable);
			MainForm.Controls.Add(PtypeLable);
			MainForm.ThirdLeft.Items.Insert(0, PtypeLable);
			MainForm.ThirdLeft.Items.Insert(1, Panel());
			MainForm.FindControl<TextLabel>("KtypeLable").Label = "配送仓库:";
			// DoBeforeBind finds this label by the name "Stores" and sets its text.
			TextLabel Stores = new TextLabel();
			Stores.Label = "要货门店:";
			Stores.Width = 150;
			Stores.Name = "Stores";
			MainForm.Controls.Add(Stores);
			MainForm.ThirdLeft.Items.Add(Stores);
			
			MainForm.Grid.BeforeDataBind += DoBeforeBind;
			MainForm.Grid.Loaded += DoLoaded;
			MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
		}
		
		private HPanel Panel() {
			HPanel hpanel = new HPanel();
			hpanel.Width = 10;
			return hpanel;
		}
	}
}
