/*
 * Shows a warehouse report that compares book quantity (GoodsQty) with physical warehouse quantity
 * (PhysicalQty) for each product and warehouse. The grid has a computed difference column, QTY3,
 * and also side-unit columns when SysData.TraDevVersion is 1. InitPage adds a query-condition
 * button: its dialog result is merged into PageParams and the grid then reloads the current page.
 * InitPage also adds a detail-reconcile button, which row double-click triggers as well.
 * DoPhysicalDetail opens DetailedCompareAction for the selected row's product and warehouse.
 * DoBillView turns the grid's nonzero differences into new adjustment bills.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using Carpa.Collections;
using CarpaClient.Tc;
using GraspControls.Tc;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;
using GraspControls;
using CarpaClientScheme.Input;
using CarpaClient.BillRunner;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.Report {
	public class PhysicalCompare : ReportPage<PhysicalCompareServiceProxy> {
		public override void Initialize() {
			base.Initialize();
		}

		public override OperatorLimit LimitType() {
			return OperatorLimit.readwrite;
		}
		public override int Limit() {
			return 755;
		}
		protected override IList<Column> AppendGridColumns() {
			(MainForm.Grid as DataGrid).PagerShowAll = true;

			var list = new List<Column>();

			list.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
			list.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8"));
			list.Add(HHColumn.QtyColumn("账面数量", "GoodsQty", true, true));
			list.Add(HHColumn.QtyColumn("实物仓库数量", "PhysicalQty", true, true));
			// QTY3 is evaluated from this expression, so a row with GoodsQty 10 and PhysicalQty 12
			// shows -2. DoBillView reads QTY3 to decide which bill a row goes to.
			list.Add(HHColumn.ExpressionNumberColumn("差异数量", "QTY3", "GoodsQty - PhysicalQty", DitDefInfo.DitQty, "qty", true, true));

			// Side-unit columns exist only under TraDevVersion 1. DoBillView reads QTY4 under the
			// same test, so the two checks must stay in step.
			if (SysData.TraDevVersion == 1) {
				list.Add(HHColumn.QtyColumn("账面副单位数量", "Goodssideqty", true, true));
				list.Add(HHColumn.QtyColumn("实物仓库副单位数量", "Physicalsideqty", true, true));
				list.Add(HHColumn.ExpressionNumberColumn("差异副单位数量", "QTY4", "Goodssideqty - Physicalsideqty", DitDefInfo.DitQty, "qty", true, true));
			}


			return list;
		}
		protected override void InitPage() {
			Form.Title = "仓库账实差异表";
			MainForm.PageTitle.Text = Form.Title;
			MainForm.PrintReport.ReportName = Form.Title;
			var condBtn = new GraspButton { Text = "查询条件", Name = "condButton" };
			condBtn.Click += CondButtonClick;
			MainForm.Controls.Add(condBtn);
			// Each button is added both to MainForm.Controls and to the BottomLeft bar, and the
			// second button follows the same pattern.
			MainForm.BottomLeft.Items.Add(condBtn);

			var getPhysitalCompare = new GraspButton { Text = "明细对账", Name = "GetPhysicalDetail" };
			getPhysitalCompare.Click += DoPhysicalDetail;
			MainForm.Controls.Add(getPhysitalCompare);
			MainForm.BottomLeft.Items.Add(getPhysitalCompare);

			//双下点击
			(MainForm.Grid as DataGrid).RowDoubleClick += DoPhysicalDetail;
		}

		internal void DoBillView(object sender, EventArgs e) {
			// Returns quietly when CheckGridRow rejects the grid, before any system-data or bill
			// work is done.
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid as DataGrid)) {
				return;
			}
			// Blocks the feature while the iniover system value is "0", with a message that the
			// accounts are not yet opened.
			UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "0", "尚未开账，不能使用此功能！");
			var goodsqtyvch = new HashObject();
			var physicalvch = new HashObject();
			var goodsqtyDetails = new HashObjectList();
			var physicalDetails = new HashObjectList();
			// Every row returned by SaveData is examined, not only the selected one; rows with a
			// QTY3 of zero add nothing.
			foreach (IHashObject map in (MainForm.Grid as DataGrid).SaveData()) {
				var dif = map.GetValue<decimal>("QTY3");
				// GoodsQty 5 and PhysicalQty 8 give a QTY3 of -3, which is stored as qty 3 on a
				// commodity-adjusting bill line.
				if (dif < 0) {
					//差异数量为负，调账[账面数量调整为实际数量]
					var newMap = new HashObject();
					var ptypeid = map.GetValue<string>("ptypeid", string.Empty);
					var ktypeid = map.GetValue<string>("ktypeid", string.Empty);

					newMap["ptypeid"] = ptypeid;
					// Full names are looked up by id in the client base-info cache, so each bill
					// line carries display names as well as ids.
					newMap["pfullname"] = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid).GetValue<string>("pfullname", string.Empty);
					newMap["ktypeid"] = ktypeid;
					newMap["kfullname"] = AppUtilsClient.GetbaseInfoCach("ktype", ktypeid).GetValue<string>("kfullname", string.Empty);
					if (SysData.TraDevVersion == 1) {
						// QTY4 is normalised by Math.Abs here the same way qty is.
						newMap["sideqty"] = Math.Abs(map.GetValue<decimal>("QTY4"));
					}
					newMap["qty"] = Math.Abs(dif);
					goodsqtyDetails.Add(newMap);
				} else if (dif > 0) {
					//差异数量为正，调账[实际数量调整为账面数量]
					var newMap = new HashObject();
					var ptypeid = map.GetValue<string>("ptypeid", string.Empty);
					var ktypeid = map.GetValue<string>("ktypeid", string.Empty);

					newMap["ptypeid"] = ptypeid;
					newMap["pfullname"] = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid).GetValue<string>("pfullname", string.Empty);
					newMap["ktypeid"] = ktypeid;
					newMap["kfullname"] = AppUtilsClient.GetbaseInfoCach("ktype", ktypeid).GetValue<string>("kfullname", string.Empty);
					// Positive differences keep their sign: GoodsQty 8 and PhysicalQty 5 give qty
					// 3 on a general adjusting bill line.
					newMap["qty"] = map.GetValue<decimal>("QTY3");
					if (SysData.TraDevVersion == 1) {
						newMap["sideqty"] = map.GetValue<decimal>("QTY4");
					}
					physicalDetails.Add(newMap);
				}
			}

			// Stops with this message when neither list has lines, so no empty bill is opened.
			UIUtils.CheckError((goodsqtyDetails.Count == 0 && physicalDetails.Count == 0), "没有差异数量不生成单据！");
			if (goodsqtyDetails.Count > 0) {
				// The two bills are opened separately, so a grid with differences of both signs
				// opens two new bills, commodity-adjusting first.
				goodsqtyvch["vchtype"] = VchType.CommodityAdjusting;//商品调整
				goodsqtyvch["vchcode"] = 0;
				goodsqtyvch["billopenstate"] = BillOpenState.AddNew;
				goodsqtyvch["ordervchcode"] = 0;
				goodsqtyvch["details"] = goodsqtyDetails;
				goodsqtyvch["stockflag"] = true;
				ShowBillHelper.ShowBill(goodsqtyvch, BillOpenState.AddNew, null);
			}
			if (physicalDetails.Count > 0) {
				physicalvch["vchtype"] = VchType.CommonnessAdjusting;//通用调整单
				physicalvch["vchcode"] = 0;
				physicalvch["billopenstate"] = BillOpenState.AddNew;
				physicalvch["ordervchcode"] = 0;
				physicalvch["details"] = physicalDetails;
				physicalvch["stockflag"] = true;
				ShowBillHelper.ShowBill(physicalvch, BillOpenState.AddNew, null);
			}
		}

		#region 1.按钮事件---查询条件
		/// <summary>
		/// 按钮事件--查询条件
		/// </summary>
		internal void CondButtonClick(object sender, EventArgs e) {
			var action = new InputBasePageAction();

			var inputMode = new InputMode();
			inputMode.Units.Add(InputUnit.Mini);
			inputMode.Lable.Add(InputUnit.Mini);
			inputMode.Units.Add(InputUnit.ChooseCondition);
			inputMode.Lable.Add(InputUnit.ChooseCondition);
			// The Ptype selector is looked up by its type and mode names before NoChangeMaxrow is
			// added to its units.
			action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
			action.Form.Ptype.Mode.Units.Add(GraspControls.Tc.SelectorUnit.NoChangeMaxrow);
			action.PageParams["mode"] = inputMode;
			action.Form.Ok += (sender1, e1) => {
				// The dialog result overwrites matching keys in this page's PageParams, which are
				// then passed to RefreshPage.
				var map = action.result;
				map.CopyTo(PageParams);
				// The selected row and page index are captured first, so the refresh callback can
				// reselect the same row position on the same page after the reload.
				var rowindex = (MainForm.Grid as DataGrid).SelectedRowIndex;
				var pageIndex = (MainForm.Grid as DataGrid).Pager.PageIndex;
				(MainForm.Grid as DataGrid).Pager.RefreshPage(PageParams, pageIndex, () => ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
				MainAction.UpdateLable(PageParams);
			};

			action.ExecuteModal();
		}
		#endregion

		internal void DoPhysicalDetail(object sender, EventArgs e) {
			// Both the button and row double-click land here, and nothing opens without a selected
			// row.
			if ((MainForm.Grid as DataGrid).SelectedRowData == null) {
				return;
			}
			// Two separate read permissions are both required; failing either one returns before
			// any dialog is shown.
			if (!Common.LimitUtils.Limit(314, OperatorLimit.read, 1)) {
				return;
			}
			if (!Common.LimitUtils.Limit(808, OperatorLimit.read, 1)) {
				return;
			}

			var action = new InputBasePageAction();

			var inputMode = new InputMode();
			inputMode.DataMode = InputDataMode.DetailCompare;
			inputMode.Lable.Add(InputUnit.ViewBill);
			action.PageParams["mode"] = inputMode;
			action.Form.Ok += (sender1, e1) => {
				var m1 = new DetailedCompareAction();
				// The detail page starts from the dialog result. The selected row's product and
				// warehouse ids, an empty atypeid and the current period are then added on top.
				m1.PageParams = action.result;
				// The selected row is read when Ok fires, not when the button was clicked.
				m1.PageParams["ptypeid"] = (MainForm.Grid as DataGrid).SelectedRowData.GetValue<string>("ptypeid", string.Empty);
				m1.PageParams["ktypeid"] = (MainForm.Grid as DataGrid).SelectedRowData.GetValue<string>("ktypeid", string.Empty);
				m1.PageParams["vchtype"] = "0";//prom为了兼容这个页面，采用类型进行区分
				m1.PageParams["atypeid"] = string.Empty;
				m1.PageParams["period"] = SysData.Period;
				m1.ExecuteModal();
			};

			action.ExecuteModal();

		}
	}
}
