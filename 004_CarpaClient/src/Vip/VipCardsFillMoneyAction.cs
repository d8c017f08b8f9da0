/*
 * Sets up the VIP card money-fill page. It loads the VipCardsFillMoney form from its gaml file,
 * calls the base Initialize, and adds no handlers or checks of its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using Carpa.Collections;
using CarpaClient.Selector;

namespace CarpaClient.Vip
{
	public class VipCardsFillMoneyAction : PageAction<VipCardsFillMoneyForm, CarpaServer.Vip.Proxy.VipCardsFillMoneyServiceProxy>
	{
		#region Action
		public override void Initialize()
		{

			base.Initialize();
			
		}
		#endregion
		#region Event

		#endregion
		#region Gaml
		public VipCardsFillMoneyAction(VipCardsFillMoneyForm form)
			: base(form)
		{
		}
		public VipCardsFillMoneyAction()
		{
		}
		protected override VipCardsFillMoneyForm CreateForm()
		{
			return GamlReader.LoadForm<VipCardsFillMoneyForm>("Vip/VipCardsFillMoney.gaml");
		}
		#endregion
	}
}
