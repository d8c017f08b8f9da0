/*
 * Page action that pairs the BillUpFileLog form with its service proxy. Initialize only runs the
 * base setup, and the form is built from the named layout file when the framework calls
 * CreateForm.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaServer.QP.Repair;
using CarpaServer.QP.Repair.Proxy;

namespace CarpaClient.QP.Repair
{
	public class BillUpFileLogAction : PageAction<BillUpFileLogForm, BillUpFileLogServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
		
		
		public BillUpFileLogAction(BillUpFileLogForm form) : base(form) { }
		
		public BillUpFileLogAction() { }


		protected override BillUpFileLogForm CreateForm()
		{
			return GamlReader.LoadForm<BillUpFileLogForm>("QP/Repair/BillUpFileLog.gaml");
		}	

	}
}
