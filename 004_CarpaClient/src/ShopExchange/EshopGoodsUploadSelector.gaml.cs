/*
 * Selects goods for upload to an online store and hands the choices to the upload page. The
 * isnavigation parameter decides whether that page opens as an 800 by 600 modal dialog or as an
 * MDI page.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.ShopExchange.Proxy;

namespace CarpaClient.ShopExchange
{
	public class EshopGoodsUploadSelectorAction : ReportBasePager<EshopGoodsUploadSelectorForm, EshopGoodsUploadSelectorServiceProxy>
	{

		#region IAction 成员
		public override void Initialize()
		{
			base.Initialize();
		}

		public void doConfirm(Object sender, EventArgs e)
		{
			IHashObject data = this.Form.SaveData(false, true);

			// When a notre key is present, nothing happens after saving. Otherwise FormParams is
			// cleared and the saved data becomes the upload page's PageParams.
			if(!this.PageParams.ContainsKey("notre"))
			{
				this.FormParams.Clear();
				PageAction universal = ObjectFactory.Create<PageAction>(typeof(EshopGoodsUploadAction));
				universal.PageParams = data;

				if (this.PageParams.ContainsKey("isnavigation"))
				{
					universal.Form.Width = 800;
					universal.Form.Height = 600;
					universal.ExecuteModal();
				}
				else
					universal.ExecuteMDI();

			}
		}

		public void doChange(Object sender, EventArgs e)
		{
			CheckBox check = (CheckBox)sender;

			// A checked box sets ptypeFullName.Tag to an empty string; an unchecked box sets it to
			// "del".
			if (check.IsChecked)
				this.Form.ptypeFullName.Tag = string.Empty;
			else
				this.Form.ptypeFullName.Tag = "del";
		}

		#endregion

		public EshopGoodsUploadSelectorAction(EshopGoodsUploadSelectorForm form): base(form) { }

		public EshopGoodsUploadSelectorAction() { }

		protected override EshopGoodsUploadSelectorForm CreateForm()
		{
			return GamlReader.LoadForm<EshopGoodsUploadSelectorForm>("ShopExchange/EshopGoodsUploadSelector.gaml");
		}
	}
}
