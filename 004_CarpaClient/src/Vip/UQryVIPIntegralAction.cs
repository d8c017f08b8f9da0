/*
 * Drives the member points query page: doStat reloads the grid from the form values, and
 * doShowBill opens the points detail page for the chosen card in a new MDI window.
 */
using System;
using System.Windows;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vip.Proxy;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Selector;
namespace CarpaClient.Vip
{
	//会员积分查询及返点 Action
	public class UQryVIPIntegralAction : PageAction<UQryVIPIntegralForm, UQryVIPIntegralServiceProxy>
	{
		//初始化
		public override void Initialize()
		{
			base.Initialize();
            SelectorUtils.SetSelectorReturnField(Form.vipcardno, "cardno", "cardno");
		}
		//统计
		internal void doStat (object sender, EventArgs e)
		{
			var data=Form.SaveData();
			Form.grid.Pager.Refresh(data);
		}
		//查看账单
		internal void doShowBill (object sender, EventArgs e)
		{
			var row=Form.grid.SelectedRowData;
            if (row == null) return;
			PageAction action=new UQryVIPIntegralDetailAction();
			var data=Form.SaveData();
			// The detail page gets the current form values plus the row's card id, card number and
			// holder name. With no selected row, nothing opens.
			data["cardid"]=row["cardid"];
			data["cardno"]=row["cardno"];
			data["holdername"]=row["holdername"];
			action.PageParams=data;
			action.ExecuteMDI();
		}
		public UQryVIPIntegralAction (UQryVIPIntegralForm form) : base(form)
		{ 
		}

		public UQryVIPIntegralAction ()
		{
		}

		//加载Form用的gaml文件
		protected override UQryVIPIntegralForm CreateForm ()
		{
			return GamlReader.LoadForm<UQryVIPIntegralForm> ("Vip/UQryVIPIntegral.gaml");
		}
	}
}
