/*
 * Runs a bill index query page. The footer is shown only when a billtype page parameter is
 * present. doInput opens an input page as a modal dialog. Row rendering is handed to
 * ShowRowRenderingTraveler, and doShowBill opens the selected grid row in audit mode.
 */
using CarpaClient.Plug;
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Test
{

    public class BillIndexCxPage1Action : PageAction<BillIndexCxPage1Form, CarpaServer.Test.Proxy.BillIndexCxPage1ServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();

            // A missing billtype reads as an empty string through its default, so the footer stays
            // hidden. Any non-empty bill type shows it.
            Form.grid.ShowFooter = PageParams.GetValue<string>("billtype", "") == "" ? false : true;
		}
		
		public void doInput(object sender, EventArgs e)
		{
			new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(BillIndexInputPage1Action)), Form);
		}
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
        public void doShowBill(object sender, EventArgs e)
        {
        	new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid);
        }
        public void DoSelectionChanged(object sender, EventArgs e)
        {
        }
        public void doFormLoading(object sender, EventArgs e)
        {
        }

        public BillIndexCxPage1Action(BillIndexCxPage1Form form) : base(form)
        {
        }

        public BillIndexCxPage1Action()
        {
        }

        protected override BillIndexCxPage1Form CreateForm()
        {
            return GamlReader.LoadForm<BillIndexCxPage1Form>("Test/BillIndexCxPage1.gaml");
        }
	}
	
}
