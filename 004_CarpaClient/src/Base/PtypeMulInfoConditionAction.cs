/*
 * Collects the conditions for a product report. Initialize sets default choices for the two
 * currency lists. doConfirm saves the form's values, optionally registers them as the default
 * scheme, and then does one of two things. Without a "flag" page parameter it opens the report
 * page with those values and closes. With that parameter it only closes with OK.
 */
using System.Windows.Controls;
using CarpaClient.Plug;
using System;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using System.Windows.Browser;		 

namespace CarpaClient.Base
{	
	public class PtypeMulInfoConditionAction : ReportBasePager<PtypeMulInfoConditionForm, PtypeMulInfoConditionServiceProxy>
	{
		
		public override void Initialize()
		{
			base.Initialize();
			// Defaults are the second entry of Currency and the first entry of Currency1.
			Form.Currency.SelectedIndex = 1;
			Form.Currency1.SelectedIndex = 0;
		}		 
		
		public void   doConfirm(object sender , EventArgs e)
		{			
			IHashObject data = Form.SaveData();
			PageAction page = null;
			// Registers the default scheme only when the user setting saveinput is on.
			if (UserConfig.saveinput)
			{
				schemeEvent.DefaultSchemeRegClick(true);
			}

			// The presence of the key decides the branch, not its value.
			if (!this.PageParams.ContainsKey("flag"))
			{
				
				page = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(PtypeMulInfoAction));			
				// Every saved form value becomes a page parameter of the report page before it
				// opens.
				data.CopyTo(page.PageParams);
				page.ExecuteMDI();				   
				Form.DoOk();
			}
			else
			{				
				Form.DoOk();
			}					 																					   
		}
		
		public PtypeMulInfoConditionAction(PtypeMulInfoConditionForm form) : base(form) { }

		public PtypeMulInfoConditionAction()	{   }

		protected override PtypeMulInfoConditionForm CreateForm()
		{
			return GamlReader.LoadForm<PtypeMulInfoConditionForm>("Base/PtypeMulInfoCondition.gaml");  
			 
		   
		}
	}	
}
