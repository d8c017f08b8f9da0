/*
 * Runs a report-type chooser. The confirm handler requires a choice in the radio list. It then
 * opens the sale query input page modally, passing the chosen value as saleflag and a fixed
 * buyType of 1, and closes this form afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CommonAttribute;
using CarpaClient.Plug;
using CarpaClient.Sale;
using CarpaServer.Buy.Proxy;
using Carpa.Collections; 
namespace CarpaClient.Buy
{
    public class J_BuyReportAction : ReportBasePager<J_BuyReportForm,J_BuyReportServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
		public void doConfirm(object sender,EventArgs e)
        {
            // A SelectedIndex of -1 means no report type is picked, so CheckError is called with
            // true and the warning text.
            if (base.Form.rad.SelectedIndex==-1) UIUtils.CheckError(true,"至少选择一种报表类型！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(saleQueryInputAction));
			action.PageParams["saleflag"] = base.Form.rad.Value;
			action.PageParams["buyType"] = 1;
			action.ExecuteModal();
			base.Form.Close(); 
        }
        public J_BuyReportAction(J_BuyReportForm form) : base(form)
        {
        }
        public J_BuyReportAction()
        {
        }
        protected override J_BuyReportForm CreateForm()
        {
            return GamlReader.LoadForm<J_BuyReportForm>("Buy/J_BuyReport.gaml");
        }
    }
}
