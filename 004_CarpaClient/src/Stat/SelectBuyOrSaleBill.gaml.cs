/*
 * Lets the user pick bills within a date range. Initialize sets both dates to the current date,
 * applies the stype and cost-price visibility, and shows the qty and billtotal columns unless the
 * opener turns them off. doQuery reloads the grid, doCheckBox caps how many rows can be selected,
 * and doShowBill opens the selected bill after a view-right check.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CommonAttribute;
using CarpaServer.Stat.Proxy;

namespace CarpaClient.Stat {
	[ExtendMap]
	public class SelectBuyOrSaleBillAction : PageAction<SelectBuyOrSaleBillForm, SelectBuyOrSaleBillServiceProxy> {
		#region IAction 成员

		public override void Initialize() {
			base.Initialize();
			this.Form.startdate.Text = SysData.CruDate;
			this.Form.enddate.Text = SysData.CruDate;

			this.Form.stypePanel.IsVisible = SysData.IfSType;

			this.Form.stype.Text = PageParams.GetValue<string>("sfullname");
			this.Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
			this.Form.grid.Columns["billtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
			SetVisibleAndReadonly();
		}

		private void SetVisibleAndReadonly() {
			// If qtyvisable or totalvisable is missing, the value falls back to true, so both
			// columns show unless the opener passes false.
			this.Form.grid.Columns["qty"].IsVisible = PageParams.GetValue<bool>("qtyvisable", true);
			this.Form.grid.Columns["billtotal"].IsVisible = PageParams.GetValue<bool>("totalvisable", true);
		}

		public void doCheckBox(object sender, ColumnChangeEventArgs e) {
			var curr = Form.grid.SelectedItems;

			IHashObject rowdata = (IHashObject)e.RowData;
			// Only a row being checked is tested. With expenseloadbillcount at 20, 21 selected
			// items cancel the change and show the limit message, while 20 pass.
			if(rowdata.GetValue<bool>("selected")) {
				if(curr.Count > SysData.expenseloadbillcount) {
					e.Cancel = true;
					MessageBox.Show(string.Format("选中后单据超过了{0}行，请确认！", SysData.expenseloadbillcount));
				}
			}
		}

		public void doShowBill(Object sender, EventArgs e) {
			// A flag of "1" selects bill type 34 and any other value selects 11; GetLoadBillLimit
			// checks the load right for that type.
			var billtype = PageParams.GetValue<string>("flag") == "1" ? 34 : 11;
			if(!AppUtils.GetLoadBillLimit(billtype))
				UIUtils.CheckError(true, "你没有此单据的调阅权限！");
			new ShowBillTraveler(EShowBillModel.AuditBill).ShowBillBanlance(Form.grid);
		}

		public void doConfirm(Object sender, EventArgs e) {
			Form.DoOk();
		}

		public void doQuery(Object sender, EventArgs e) {
			IHashObject o = this.Form.SaveData(false, true);
			o["curbilltype"] = this.Form.BillTypeSelect.Value;
			// A start date earlier than SysData.MonthProcDate triggers the CheckError message
			// about the period's start, before the pager refreshes.
			if(o.GetValue<DateTime>("startdate") < Convert.ToDateTime(SysData.MonthProcDate)) {
				UIUtils.CheckError(true, "开始时间不能小于本期开始时间！");
			}
			this.Form.grid.Pager.Refresh(o);
		}

		#endregion

		public SelectBuyOrSaleBillAction(SelectBuyOrSaleBillForm form) : base(form) {}

		public SelectBuyOrSaleBillAction() {}

		protected override SelectBuyOrSaleBillForm CreateForm() {
			return GamlReader.LoadForm<SelectBuyOrSaleBillForm>("Stat/SelectBuyOrSaleBill.gaml");
		}
	}
}
