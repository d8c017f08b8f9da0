/*
 * Plain dialog whose only action confirms it. doConfirm first marks the form OK and then closes
 * it.
 */
using System.Windows.Controls;
using CarpaClient.Plug;
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using System.Windows.Browser;					   

namespace CarpaClient.Base
{	
	public class PtypeQueryAction : PageAction<PtypeQueryForm, PtypeQueryServiceProxy>
	{
		
		public override void Initialize()
		{
			base.Initialize();
		}
		
		
		public void doConfirm(object sender , EventArgs e)
		{
			 Form.DoOk();  
			 // Close is called after DoOk, so the OK result is set before the form closes.
			 Form.Close();
		}
		
		public PtypeQueryAction(PtypeQueryForm form) : base(form) { }

		public PtypeQueryAction()	{   }

		protected override PtypeQueryForm CreateForm()
		{
			return GamlReader.LoadForm<PtypeQueryForm>("Base/PtypeQuery.gaml");  
			 
		   
		}
	}	
}
