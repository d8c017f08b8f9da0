/*
 * Backs a detail report page. doStat checks that both dates are set and the start is not after the
 * end, then refreshes the grid pager with the form's saved data. doShowBill opens the bill for the
 * selected row through VchUtils_OperateBill. The form is read from its GAML file.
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
	public class UQueryConBtypeForDetailAction:PageAction<UQueryConBtypeForDetailForm,UQueryConBtypeForDetailServiceProxy>
	{
		public override void Initialize()
		{
		 	base.Initialize();
		}
		#region 单据的显示
		internal void doShowBill(object sender, EventArgs e)
		{
			// With no selection nothing happens. Otherwise the row must hold "vchtype" and an int
			// "vchcode", since the cast fails on any other boxed type.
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
			// Only a start later than the end is refused, so equal dates are accepted.
			if(Convert.ToDateTime(Form.startdate.Value)>Convert.ToDateTime(Form.enddate.Value))
			{
				MessageBox.Show("开始日期不能大于结束日期！");
				return;
			}
			IHashObject param=Form.SaveData();
			Form.grid.Pager.Refresh(param);
		}
		#endregion
		
		public UQueryConBtypeForDetailAction(UQueryConBtypeForDetailForm form) : base(form)
		{
		}

		public UQueryConBtypeForDetailAction() : base()
		{
		}

		protected override UQueryConBtypeForDetailForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<UQueryConBtypeForDetailForm>("SaleSystem/UQueryConBtypeForDetail.gaml");
		}
	}
}
