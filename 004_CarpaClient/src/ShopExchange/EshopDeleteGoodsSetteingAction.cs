/*
 * Asks the server to delete online-shop goods mappings for a user code and reports how many were
 * removed.
 */
using System;
using CarpaServer.ShopExchange.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.ShopExchange;

namespace CarpaClient.ShopExchange
{
	public class EshopDeleteGoodsSetteingAction : PageAction<EshopDeleteGoodsSetteingForm, EshopDeleteGoodsSetteingServiceProxy>
	{
		/// <summary>
		/// Becomes true only after a delete that removed at least one mapping, so the opener can
		/// read it after the form closes.
		/// </summary>
		public bool Tag = false;
		public override void Initialize()
		{ 
			base.Initialize();
		}

		public void DoOK(object sender, EventArgs e)
		{
			string value = Form.usercode.Text.Trim();
			// Blank or whitespace-only input does nothing and leaves the form open.
			if (value == string.Empty) return;

			Service.DeleteGoodsSetting(value, ret=>
			{
				if (ret > 0)
				{
					Tag = true;
					MessageBox.Show("删除成功！");
				}
				else
					MessageBox.Show("操作完成，未删除任何对应关系！");
				// The form is confirmed in both outcomes, after the message is shown.
				Form.DoOk();
			});
		}

		public EshopDeleteGoodsSetteingAction(EshopDeleteGoodsSetteingForm form) : base(form) { }
		public EshopDeleteGoodsSetteingAction() { }

		protected override EshopDeleteGoodsSetteingForm CreateForm()
		{
			return GamlReader.LoadForm<EshopDeleteGoodsSetteingForm>("ShopExchange/EshopDeleteGoodsSetteing.gaml");
		}
	}
}
