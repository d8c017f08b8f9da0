/*
 * Report page controller for employee bill details, with export and print gated by their own
 * permissions. doBillType opens a bill type picker modally; its Ok handler stores the chosen types
 * on the form and refreshes the grid pager with the picker's parameters. doShowBill opens the bill
 * for the grid's row in the AuditBill mode. doFormLoading turns off filtering, collapsing,
 * distributing and grouping when the page's "ptypeid" is "0".
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Service;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using Carpa.Collections;
using System.Windows.Browser;
using CarpaClient.Plug;
using CarpaServer.Plug.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Stat
{
	/// <summary>
	/// GAML页面<see cref="EmployeeLiftBillDetailBaseForm"/>的控制器。
	/// </summary>
	public class EmployeeLiftBillDetailBaseAction : ReportBasePager<EmployeeLiftBillDetailBaseForm, EmployeeLiftBillDetailBaseServiceProxy>
	{

		#region Action 事件处理

		/// <summary>
		/// 初始化 GamlAction。
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}

		public override bool ExportLimit()
		{
			return Limit.LIMIT_EMPLOYEE_LIFT_QUERY_EXPORT;
		}

		public override bool PrintLimit()
		{
			return Limit.LIMIT_EMPLOYEE_LIFT_QUERY_PRINT;
		}
		#endregion

		#region Form 界面事件处理
		/// <summary>
		/// 处理 “单据类型” 的单击事件。
		/// </summary>
		public void doBillType(object sender, EventArgs e)
		{
			// The Ok handler is attached before ExecuteModal so the picker's confirmation reaches
			// this form.
			PageAction action = ObjectFactory.Create<PageAction>(typeof(BillConfigAction));
			var txt = Form.billType.Value;
			// Without a saved choice, the preselection is the default list, which lacks 215, so
			// 零售退货单 starts unchecked.
			if (txt == null)
			{

				txt = "11,45,305,141,160,4";
			}
			var popup = action.Form;
			popup.Ok += (senderOk, eOk) =>
			{
				// The picker's PageParams supply both the stored billType text and the parameters
				// for the grid refresh.
				IHashObject row = popup.PageParams;
				Form.billType.Value = row["billType"].ToString();
				Form.grid.Pager.Refresh(row);
			};
			//销售出库,销售退货,零售,结算单,换货单,收款，零售退货


			var billType = "11,45,305,141,160,4,215";
			var name = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,收款单,零售退货单";
			if (SysData.CombinAtionProduct)
			{
				// Combination-product types are appended to the offered list, and to the default
				// preselection when none was saved, so a new user sees them checked by default.
				if (Form.billType.Value == null) txt += ",12,46";
				billType += ",12,46";
				name += ",组合品销售出库单,组合品销售退货单";

			}

			action.PageParams.Add("selectBillType", txt);
			action.PageParams.Add("billType", billType);
			action.PageParams.Add("billName", name);
			action.ExecuteModal();
		}

		/// <summary>
		/// 处理 “单据" 的单击事件。
		/// </summary>
		public void doShowBill(object sender, EventArgs e)
		{
			ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
			traveler.ShowBill(Form.grid, 0);
		}



		/// <summary>
		/// 处理商品编码的鼠标移动在其上事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			new SetTipDetailTraveler().Set(sender, e);
		}

		public void doFormLoading(object sender, EventArgs e)
		{
			// A missing ptypeid reads as "", so the grid features stay enabled.
			if (PageParams.GetValue<string>("ptypeid", "") == "0")
			{
				Form.grid.AllowBaseInfoFilter = false;
				Form.grid.AllowCollapse = false;
				Form.grid.AllowDistributing = false;
				Form.grid.AllowGrouping = false;
			}
		}
		#endregion
		#region Construction 构造函数
		public EmployeeLiftBillDetailBaseAction(EmployeeLiftBillDetailBaseForm form)
			: base(form)
		{

		}

		public EmployeeLiftBillDetailBaseAction()
		{

		}
		#endregion

		protected override EmployeeLiftBillDetailBaseForm CreateForm()
		{
			return GamlReader.LoadForm<EmployeeLiftBillDetailBaseForm>("Stat/EmployeeLiftBillDetailBase.gaml");
		}

	}
}
