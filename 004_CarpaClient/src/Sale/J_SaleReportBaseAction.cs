using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Sale.Proxy;

namespace CarpaClient.Sale
{
    /// <summary>
    /// 套打定制: the choice dialog of J_SaleReportBaseForm (radios rad3-rad7), after its twin
    /// SaleOrderQueryTypeAction: the opener reads the checked radio when it closes with OK.
    /// </summary>
    public class J_SaleReportBaseAction : PageAction<J_SaleReportBaseForm, J_SaleReportBaseServiceProxy>
    {
        public J_SaleReportBaseAction(J_SaleReportBaseForm form) : base(form) { }

        public J_SaleReportBaseAction() { }

        protected override J_SaleReportBaseForm CreateForm()
        {
            return GamlReader.LoadForm<J_SaleReportBaseForm>("Sale/J_SaleReportBase.gaml");
        }

        public void doConfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }
    }
}
