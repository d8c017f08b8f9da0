/*
 * Lets the user pick a mode with the rad control and then opens the discount-tracking page in that
 * mode.
 */
namespace CarpaClient.PriceSet
{
	using System;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Common;
	using Galbenia.Windows.Gaml;
	using CarpaServer;
	using CarpaServer.PriceSet.Proxy;
	using CarpaServer.SysUtils;
	public class PriceTraceSelAction : PageAction<PriceTraceSelForm, PriceTraceSelServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		internal void doConfirm(object sender, EventArgs e)
		{
int rad = 0;
// The rad value, 1, 2 or 3, is copied straight into PageParams["mode"]; for example, choosing 2
// opens the page with mode 2 and closes this form.
rad = System.Convert.ToInt32(Form.rad.Value.ToString());
switch(rad)
{
case 1:
      {
        UTrackDiscountAction action = new UTrackDiscountAction();
        action.PageParams["mode"] = 1;
        action.ExecuteMDI();
        // The selector closes only after the new page has been launched.
        Form.Close();
        break ;
       }
case 2:
      {
        UTrackDiscountAction action = new UTrackDiscountAction();
        action.PageParams["mode"] = 2;
        action.ExecuteMDI();
        Form.Close();
        break;
        
      }

case 3:
       {
        UTrackDiscountAction action = new UTrackDiscountAction();
        action.PageParams["mode"] = 3;
        action.ExecuteMDI();
        Form.Close();
        break;
       }
}
		}

		public PriceTraceSelAction(PriceTraceSelForm form) : base(form)
		{
		}

		public PriceTraceSelAction()
		{
		}

		protected override PriceTraceSelForm CreateForm()
		{
			return GamlReader.LoadForm<PriceTraceSelForm>("PriceSet/PriceTraceSel.gaml");
		}
	}
}
