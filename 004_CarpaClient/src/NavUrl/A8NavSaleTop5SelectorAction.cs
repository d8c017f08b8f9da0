/*
 * Runs a selector page whose form is loaded from its GAML file. On initialization it shows the
 * stype panel only when the global product name is exactly "A8". The OK handler passes straight
 * through to the form's DoOk, so any confirmation logic lives in the form.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NavUrl.Proxy;

namespace CarpaClient.NavUrl
{
	public class A8NavSaleTop5SelectorAction : PageAction<A8NavSaleTop5SelectorForm, A8NavSaleTop5SelectorServiceProxy>
	{
        public IHashObject selecteddata;
		public override void Initialize()
		{
			base.Initialize();
            Form.stypePanel.IsVisible = AppUtilsClient.produceName == "A8" ? true : false;
		}
        internal void doOk(object sender, EventArgs e)
        {
            Form.DoOk();
        }

		#region Action 扩展方法
		public A8NavSaleTop5SelectorAction(A8NavSaleTop5SelectorForm form) : base(form) { }
		public A8NavSaleTop5SelectorAction() { }
		protected override A8NavSaleTop5SelectorForm CreateForm()
		{
			return GamlReader.LoadForm<A8NavSaleTop5SelectorForm>("NavUrl/A8NavSaleTop5Selector.gaml");
		}
		#endregion
	}
}
