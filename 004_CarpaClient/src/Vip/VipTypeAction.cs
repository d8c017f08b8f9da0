/*
 * Sets up the VIP card type page. It loads the VipType form from its gaml file and calls the base
 * Initialize without adding any handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using Carpa.Collections;



namespace CarpaClient.Vip
{
	public class VipTypeAction : PageAction<VipTypeForm, CarpaServer.Vip.Proxy.VipTypeServiceProxy>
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
		public VipTypeAction(VipTypeForm form)
			: base(form)
		{
		}
		public VipTypeAction()
		{
		}
		protected override VipTypeForm CreateForm()
		{
			return GamlReader.LoadForm<VipTypeForm>("Vip/VipType.gaml");
		}
		#endregion
	}
}
