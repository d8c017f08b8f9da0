/*
 * Runs the input form for a lend serial deal. Bill data selector events go to traveler helpers,
 * with a new helper built for each event. On confirmation, the entered values are handed to a new
 * LendSerialDealAction page and this form closes.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Serial.Proxy;
using CarpaClient.Plug;
using System;

namespace CarpaClient.Serial
{
    public class LendSerialDealInputAction : ReportBasePager<LendSerialDealInputForm, LendSerialDealInputServiceProxy>
    {
    	public override void Initialize()
    	{
    	  base.Initialize();
        }
        
		public void doBillDataSelectorInit(object sender, EventArgs e)
		{
			new SearchMoreBillDataSelectorInitTraveler("3","","").doBillDataSelectorInit (sender, e);
		}
	
		public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
		{
		   new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender,e);
		}     
		
		public void doConfirm(object sender, EventArgs e)
		{
			// When the user setting asks for input to be saved, the default scheme is registered
			// before the form data is read.
			if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
			var pageParams= Form.SaveData();
			
			var pageAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Serial.LendSerialDealAction));
			// The entered values are copied into the new page's PageParams before ExecuteMDI, so
			// that page has them when it opens.
			pageParams.CopyTo(pageAction.PageParams);
			
			pageAction.ExecuteMDI();
			Form.Close();
		} 

    	public LendSerialDealInputAction(LendSerialDealInputForm form) : base(form) { }
    	public LendSerialDealInputAction() { }

    	protected override LendSerialDealInputForm CreateForm()
    	{
			 return GamlReader.LoadForm<LendSerialDealInputForm>("Serial/LendSerialDealInput.gaml");
		}
 
    }
}
