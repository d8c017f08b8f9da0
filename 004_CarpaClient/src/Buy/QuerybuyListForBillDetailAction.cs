/*
 * Lists purchase inquiry records with bill details. doStat checks the date range and reloads the
 * grid from the form's saved values. doShowBill opens the bill behind the selected row, and
 * doRowRendering styles each row as it is drawn. All three work on Form.grid, so doShowBill has
 * nothing to open until a query has filled it.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Selector;
using CarpaClient.vch;
using CarpaServer.Buy.Proxy;
using Carpa.Collections;

namespace CarpaClient.Buy
{
	/// <summary>
	/// 采购询价列表（带单据明细）。
	/// </summary>
	public class QuerybuyListForBillDetailAction : PageAction<QuerybuyListForBillDetailForm, QuerybuyListForBillDetailServiceProxy>
	{
		/// <summary>
		/// 用业务页面实例初始化采购询价列表（带单据明细）的新实例。
		/// </summary>
		public QuerybuyListForBillDetailAction(QuerybuyListForBillDetailForm form)
			: base(form)
		{
		}

		/// <summary>
		/// 初始化采购询价列表（带单据明细）的新实例。
		/// </summary>
		public QuerybuyListForBillDetailAction() {

		}

		/// <summary>
		/// 动作初始化。
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}

		internal void doShowBill(System.Object sender, System.EventArgs e)
		{
			// Nothing happens when no row is selected.
			IHashObject rowData = Form.grid.SelectedRowData;
			if (rowData == null) return;
			string VchType = ((IDictionary<string, object>)(rowData))["vchtype"].ToString();
			// vchcode is unboxed with a direct int cast, so the row must hold a boxed int; any
			// other type throws InvalidCastException.
			int VchCode = ((int)(((IDictionary<string, object>)(rowData))["vchcode"]));
			VchUtils_OperateBill.ShowBill(VchType,VchCode);
		}

		internal void doStat(System.Object sender, System.EventArgs e)
		{
			// A missing start, a missing end, or a start after the end each show their own message
			// and skip the query; equal dates pass.
			if (Form.startdate.Value == null)
			{
				MessageBox.Show("请正确设置开始日期！");
			}else if (Form.enddate.Value == null) {
				MessageBox.Show("请正确设置结束日期！");
			}else if(Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value)){
				MessageBox.Show("开始日期不能大于结束日期！");
				return;
			}else {
				IHashObject condition = Form.SaveData();//查询条件保存
				Form.grid.Pager.Refresh(condition);
			}
		}
		internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
		{
			// A new ShowRowRenderingTraveler is created for every rendered row and receives the
			// sender and event arguments unchanged.
			ShowRowRenderingTraveler s = new ShowRowRenderingTraveler();
			s.ShowRowRendering(sender, e);
		}

		#region 覆盖函数
		/// <summary>
		/// 加载业务GAML模型
		/// </summary>
		/// <returns></returns>
		protected override QuerybuyListForBillDetailForm CreateForm() {
			// The form layout comes from the Buy/QuerybuyListForBillDetail.gaml model.
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<QuerybuyListForBillDetailForm>("Buy/QuerybuyListForBillDetail.gaml");
		}

		#endregion
	}
}
