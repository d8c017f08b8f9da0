/*
 * Runs a sale-return query page. doStat checks that both dates exist and are in order before
 * refreshing the grid pager with the form's saved data. doShowMx opens the bill behind the
 * selected row. The form comes from its GAML file.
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
	public class UQuerySaleBackAction:PageAction<UQuerySaleBackForm,UQuerySaleBackServiceProxy>
	{
		public override void Initialize()
		{
		 	base.Initialize();
		}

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
			// Equal start and end dates pass; only a start after the end is refused.
			if(Convert.ToDateTime(Form.startdate.Value)>Convert.ToDateTime(Form.enddate.Value))
			{
				MessageBox.Show("开始日期不能大于结束日期！");
				return;
			}
			IHashObject param=Form.SaveData();
			Form.grid.Pager.Refresh(param);
		}
		
		internal void doShowMx(object sender, EventArgs e)
		{
			// No selection means no action. The row needs "vchtype" plus an int "vchcode" for the
			// unboxing cast to succeed.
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

		public UQuerySaleBackAction(UQuerySaleBackForm form) : base(form)
		{
		}

		public UQuerySaleBackAction() : base()
		{
		}

		protected override UQuerySaleBackForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<UQuerySaleBackForm>("SaleSystem/UQuerySaleBack.gaml");
		}
	}
}
