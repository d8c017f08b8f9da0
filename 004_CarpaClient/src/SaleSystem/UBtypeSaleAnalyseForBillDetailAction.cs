/*
 * Drives a bill-level report page. doStat checks that both dates are set and in order, then passes
 * the form's saved data to the grid pager so it reloads. doShowBill opens the bill behind the
 * selected grid row, and doRowRendering hands each row-rendering event to a new
 * ShowRowRenderingTraveler. CreateForm loads the form from its GAML file.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.SaleSystem.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.vch;
using CarpaClient.Selector;

namespace CarpaClient.SaleSystem
{
	public class UBtypeSaleAnalyseForBillDetailAction:PageAction<UBtypeSaleAnalyseForBillDetailForm,UBtypeSaleAnalyseForBillDetailServiceProxy>
	{
		public override void Initialize()
		{
		 	base.Initialize();
		}
		#region 单据的显示
		internal void doShowBill(object sender, EventArgs e)
		{
			// With no row selected the handler returns at once. A selected row must carry
			// "vchtype" and an int "vchcode", because the unboxing cast throws for any other boxed
			// type.
			IHashObject rowdata=Form.grid.SelectedRowData;
			if(rowdata==null)
				return;
			if(rowdata!=null)
			{
				string vchtype=rowdata["vchtype"].ToString();
				int vchcode=(int)rowdata["vchcode"];
				VchUtils_OperateBill.ShowBill(vchtype,vchcode);
			}
		}
		#endregion
		
		#region 统计查询
		internal void doStat(object sender, EventArgs e)
		{
			if(Form.startdate.Value==null)
			{
				MessageBox.Show("请正确设置开始日期！");
				return;
			}
			if(Form.enddate.Value==null)
			{
				MessageBox.Show("请正确设置结束日期！");
				return;
			}
			// Both values go through Convert.ToDateTime, and only a start strictly later than the
			// end is rejected, so equal dates give a one-day range.
			if(Convert.ToDateTime(Form.startdate.Value)>Convert.ToDateTime(Form.enddate.Value))
			{
				MessageBox.Show("开始日期不能大于结束日期！");
				return;
			}
			// The form's saved data becomes the pager's query parameters as they stand.
			IHashObject param=Form.SaveData();
			Form.grid.Pager.Refresh(param);
		}
		#endregion
		
		/// <summary>
		/// 小计背景填充行处理
		/// </summary>
		internal void doRowRendering(object sender, Galbenia.Windows.Controls.DataGridRowRenderingEventArgs e){
            new ShowRowRenderingTraveler().ShowRowRendering(sender,e);
		}
		#region 构造函数
		public UBtypeSaleAnalyseForBillDetailAction(UBtypeSaleAnalyseForBillDetailForm form) : base(form)
		{
		}

		public UBtypeSaleAnalyseForBillDetailAction() : base()
		{
		}

		protected override UBtypeSaleAnalyseForBillDetailForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<UBtypeSaleAnalyseForBillDetailForm>("SaleSystem/UBtypeSaleAnalyseForBillDetail.gaml");
		}
		#endregion
	}
}
