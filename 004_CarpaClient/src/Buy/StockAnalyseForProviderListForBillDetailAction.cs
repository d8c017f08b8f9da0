/*
 * Lists stock analysis by supplier with bill details. doStat checks the date range, then reloads
 * the grid pager from the form's saved values. doShowBill opens the bill for the selected grid
 * row, and doRowRendering hands each row's rendering to ShowRowRenderingTraveler. doShowBill can
 * only open a bill once a query has filled the grid.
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
	/// 库存分析，按供应商列表，带单据的明细。
	/// </summary>
	public class StockAnalyseForProviderListForBillDetailAction : PageAction<StockAnalyseForProviderListForBillDetailForm, StockAnalyseForProviderListForBillDetailServiceProxy>
	{
		/// <summary>
		/// 用业务页面实例初始化库存分析，按供应商列表，带单据的明细的新实例。
		/// </summary>
		public StockAnalyseForProviderListForBillDetailAction(StockAnalyseForProviderListForBillDetailForm form)
			: base(form)
		{
		}

		/// <summary>
		/// 初始化库存分析，按供应商列表，带单据的明细的新实例。
		/// </summary>
		public StockAnalyseForProviderListForBillDetailAction() {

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
			IHashObject rowData = Form.grid.SelectedRowData;
			// Nothing happens when no row is selected.
			if (rowData == null) return;
			string VchType = ((IDictionary<string, object>)(rowData))["vchtype"].ToString();
			// vchtype is taken through ToString, but vchcode is unboxed with a direct int cast, so
			// that column must hold a boxed int or InvalidCastException is thrown.
			int VchCode = ((int)(((IDictionary<string, object>)(rowData))["vchcode"]));
			VchUtils_OperateBill.ShowBill(VchType,VchCode);
		}

		internal void doStat(System.Object sender, System.EventArgs e)
		{
			// A missing start, a missing end, or a start after the end each show their own message
			// and leave the grid as it was; equal dates pass.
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
			// A new ShowRowRenderingTraveler is made for every rendered row.
			ShowRowRenderingTraveler s = new ShowRowRenderingTraveler();
			s.ShowRowRendering(sender, e);
		}

		#region 覆盖函数
		/// <summary>
		/// 加载业务GAML模型
		/// </summary>
		/// <returns></returns>
		protected override StockAnalyseForProviderListForBillDetailForm CreateForm()
		{
			// The form layout comes from the Buy/StockAnalyseForProviderListForBillDetail.gaml
			// model.
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<StockAnalyseForProviderListForBillDetailForm>("Buy/StockAnalyseForProviderListForBillDetail.gaml");
		}

		#endregion
	}
}
