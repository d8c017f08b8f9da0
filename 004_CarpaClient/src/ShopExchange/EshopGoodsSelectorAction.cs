/*
 * Drives a goods selector page whose form is loaded from a GAML layout. QueryClick reloads the
 * grid's pager using the form's current data. Enter on the main list and SubOk both pass a missing
 * selection to UIUtils.CheckError with a prompt to choose a row, then close the page through
 * Form.DoOk.
 */
using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.ShopExchange.Proxy;

namespace CarpaClient.ShopExchange
{
	public class EshopGoodsSelectorAction : PageAction<EshopGoodsSelectorForm, EshopGoodsSelectorServiceProxy>
	{
		public EshopGoodsSelectorAction(EshopGoodsSelectorForm form)
			: base(form)
		{
		}

		public EshopGoodsSelectorAction()
		{
		}

		protected override EshopGoodsSelectorForm CreateForm()
		{
			return GamlReader.LoadForm<EshopGoodsSelectorForm>("ShopExchange/EshopGoodsSelector.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();

			
		}

		/// <summary>
		/// 主列表回车
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void EnterPress(Object sender, CancelEventArgs e)
		{
			IHashObject row = Form.grid.SelectedRowData;
			if (row == null)
				UIUtils.CheckError(true, "请选择数据行！");
			Form.DoOk();//返回主列表数据
		}

		public void QueryClick(Object sender, EventArgs e)
		{
			// The form's SaveData result is passed to Pager.Refresh as the query input.
			Form.grid.Pager.Refresh(Form.SaveData());
		}


		public void SubOk(Object sender, EventArgs e)
		{
			// Same steps as EnterPress, reached from a different event.
			IHashObject row = Form.grid.SelectedRowData;
			if (row == null)
				UIUtils.CheckError(true, "请选择数据行！");
			Form.DoOk();//返回主列表数据
		}
	}
}
