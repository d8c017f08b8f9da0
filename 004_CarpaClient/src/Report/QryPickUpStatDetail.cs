/*
 * Shows commission query reports in three layouts, chosen by the cmode page parameter. "p" (the
 * default) lists sales, cost, margin and commission per employee and product. "pe" lists the
 * commission plans behind one product and employee, and any other value lists plans with a
 * total-based commission base. The mode picks the grid config ID, permission number, title,
 * columns and header labels. In "p" mode a commission-detail button opens a new instance of this
 * page in "pe" mode for the selected row; before each data bind, header labels are filled from ids
 * in PageParams.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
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
using CarpaClient.Utils;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report {
	public class QryPickUpStatDetail : ReportPage<QryPickUpStatDetailServiceProxy> {

		/// <summary>
		/// Read on every access, so a change to "cmode" in PageParams affects all later mode
		/// checks; a missing key counts as "p".
		/// </summary>
		private string Cmode { get { return PageParams.GetValue<string>("cmode", "p"); } }

		public override void Initialize() {
			base.Initialize();
			MainAction.isTree = false;
			(MainForm.Grid as DataGrid).ConfigID = (Cmode == "p" ? 462 : (Cmode == "pe" ? 463 : 464));
		}
		public override int Limit() {
			// Modes "p" and "pe" share one permission number, and every other mode uses 432.
			return Cmode == "p" ? 431 : (Cmode == "pe" ? 431 : 432);
		}
		public override OperatorLimit LimitType() {
			return OperatorLimit.readwrite;
		}
		protected override IList<Column> AppendGridColumns() {
			// Initialize runs again here, re-running base.Initialize and setting isTree and
			// ConfigID from the current cmode before columns are chosen.
			Initialize();
			var list = new List<Column>();
			if (Cmode == "p") {
				list.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8"));
				list.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
				list.Add(HHColumn.QtyColumn("销售数量", "qty", true, true));
				list.Add(HHColumn.TotalColumn("销售金额", "saletotal", true, true));
				list.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
				list.Add(HHColumn.TotalColumn("价税合计", "tax_total", true, true));
				list.Add(HHColumn.TotalColumn("成本金额", "costtoal", true, true));
				list.Add(HHColumn.TotalColumn("销售毛利", "salelv", true, true));
				list.Add(HHColumn.TotalColumn("提成金额", "tctotal", true, true));
			} else if (Cmode == "pe") {
				list.Add(HHColumn.TextColumn("提成方案编号", "number", true, true, HorizontalAlignment.Left));
				list.Add(HHColumn.TextColumn("提成方案名称", "planname", true, true, HorizontalAlignment.Left));
				list.Add(HHColumn.DateColumn("开始日期", "begindate", true, true));
				list.Add(HHColumn.DateColumn("结束日期", "enddate", true, true));
				list.Add(HHColumn.PriceColumn("提成下限", "lowerlimit", true, true));
				list.Add(HHColumn.PriceColumn("提成上限", "highlimit", true, true));
				// Only the "pe" layout has per-plan sales quantity and commission total. Its
				// commission base is bound to qty, while the other plan layout binds it to total.
				list.Add(HHColumn.PriceColumn("方案销售数量", "saleqty", true, true));
				list.Add(HHColumn.PriceColumn("方案提成金额", "pickuptotal", true, true));
				list.Add(HHColumn.CentRateColumn("提成比率(%)", "pickuprate", true, true));
				var qty = HHColumn.NumberColumn("提成基数", "qty", true, true) as XWNumberColumn;
				// The commission base is shown with 8 decimal places.
				qty.DecimalScale = 8;
				list.Add(qty);
				list.Add(HHColumn.TotalColumn("提成金额", "tctotal", true, true));
			} else {
				list.Add(HHColumn.TextColumn("提成方案编号", "number", true, true, HorizontalAlignment.Left));
				list.Add(HHColumn.TextColumn("提成方案名称", "planname", true, true, HorizontalAlignment.Left));
				list.Add(HHColumn.DateColumn("开始日期", "begindate", true, true));
				list.Add(HHColumn.DateColumn("结束日期", "enddate", true, true));
				list.Add(HHColumn.PriceColumn("提成下限", "lowerlimit", true, true));
				list.Add(HHColumn.PriceColumn("提成上限", "highlimit", true, true));
				list.Add(HHColumn.CentRateColumn("提成比率(%)", "pickuprate", true, true));
				var qty = HHColumn.NumberColumn("提成基数", "total", true, true) as XWNumberColumn;
				qty.DecimalScale = 8;
				list.Add(qty);
				list.Add(HHColumn.TotalColumn("提成金额", "tctotal", true, true));
			}

			return list;
		}

		internal void DoCommission(object sender, EventArgs e) {
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid as DataGrid)) {
				return;
			}
			var selectData = (MainForm.Grid as DataGrid).SelectedRowData;
			var pageParams = new HashObject();
			// The current parameters are copied into a fresh HashObject, so the new page inherits
			// the filters while this page's own PageParams stay unchanged.
			PageParams.CopyTo(pageParams);
			pageParams["cmode"] = "pe";
			pageParams["ptypeid"] = selectData.GetValue<string>("ptypeid");
			pageParams["etypeid"] = selectData.GetValue<string>("etypeid");
			// A new instance of this class opens as an MDI page, and its Cmode reads "pe" from the
			// copied parameters.
			var page = new QryPickUpStatDetail();
			pageParams.CopyTo(page.PageParams);
			page.ExecuteMDI();
		}

		internal void DoBeforeBind(object sender, EventArgs e) {
			// CheckLimit runs before every bind, so column masking is applied again on each
			// reload.
			CheckLimit();
			(Form.FindControl<TextLabel>("Ptype")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid"), "pfullname").ToString();
			(Form.FindControl<TextLabel>("Etype")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", PageParams.GetValue<string>("etypeid"), "efullname").ToString();
			// InitPage creates the Dtype label only in "p" mode, so it is looked up only then.
			if (Cmode == "p") {
				(Form.FindControl<TextLabel>("Dtype")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", PageParams.GetValue<string>("dtypeid"), "dfullname").ToString();
			}
		}
		internal void DoLoaded(object sender, EventArgs e) {
			(MainForm.Grid as XWGrid).AllowDistributing = true;
		}
		private void CheckLimit() {
			// When read permission 403 is granted, nothing is masked.
			if (Common.LimitUtils.Limit(403, OperatorLimit.read)) {
				return;
			}
			// costtoal and salelv are columns that only the "p" layout has.
			if (Cmode == "p") {
				ReportCommon.ReplaceToMack(MainForm.Grid as XWGrid, new[] { "costtoal", "salelv" });
			}
		}
		protected override void InitPage() {
			Form.Title = Cmode == "p" ? "商品销售提成查询" : (Cmode == "pe" ? "商品提成明细" : "职员提成明细");
			MainForm.PageTitle.Text = Form.Title;
			MainForm.BaseInfoTreeSpacer.IsVisible = false;
			MainForm.BaseInfoTreeView.IsVisible = false;

			var txtPtype = new TextLabel { Width = 150, Label = "商    品:", Name = "Ptype" };
			Form.Controls.Add(txtPtype);
			// Each label is followed by a 10-wide HPanel from Panel() that acts as a spacer.
			MainForm.ThirdLeft.Items.Add(txtPtype); MainForm.ThirdLeft.Items.Add(Panel());

			var txtEtype = new TextLabel { Width = 150, Label = "内部职员:", Name = "Etype" };
			Form.Controls.Add(txtEtype);
			MainForm.ThirdLeft.Items.Add(txtEtype); MainForm.ThirdLeft.Items.Add(Panel());
			if (Cmode == "p") {
				var txtDtype = new TextLabel { Width = 150, Label = "部    门:", Name = "Dtype" };
				Form.Controls.Add(txtDtype);
				MainForm.ThirdLeft.Items.Add(txtDtype); MainForm.ThirdLeft.Items.Add(Panel());
				//添加提成查询按钮 
				var btnCommission = new GraspButton { Text = "提成明细", Name = "Commission" };
				// The commission-detail drill-down exists only in the "p" summary layout, and this
				// button runs DoCommission.
				btnCommission.Click += DoCommission;
				MainForm.Controls.Add(btnCommission);
				MainForm.BottomLeft.Items.Add(btnCommission);
			}

			(MainForm.Grid as DataGrid).BeforeDataBind += DoBeforeBind;
			// BeforeDataBind, hooked just above, fills the labels and masks columns; Loaded turns
			// on AllowDistributing once the grid has loaded.
			MainForm.Grid.Loaded += DoLoaded;

		}

		private static HPanel Panel() {
			return new HPanel { Width = 10 };
		}
	}
}
