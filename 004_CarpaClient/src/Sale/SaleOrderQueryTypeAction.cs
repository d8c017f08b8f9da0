using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Sale.Proxy;

namespace CarpaClient.Sale
{
    /// <summary>
    /// Query type choice of the sale and buy order summary and detail menus (LIMIT_SALE_ORDER_*,
    /// LIMIT_BUYORDER_*): the menus read the checked radio (rad1-rad4) when it closes with OK and
    /// open their query with it; the query schemes (jjfaflag) are ReportBasePager's.
    /// </summary>
    public class SaleOrderQueryTypeAction : ReportBasePager<SaleOrderQueryTypeForm, SaleOrderQueryTypeServiceProxy>
    {
        public SaleOrderQueryTypeAction(SaleOrderQueryTypeForm form) : base(form) { }

        public SaleOrderQueryTypeAction() { }

        protected override SaleOrderQueryTypeForm CreateForm()
        {
            return GamlReader.LoadForm<SaleOrderQueryTypeForm>("Sale/SaleOrderQueryType.gaml");
        }

        public void doConfirm(object sender, EventArgs e)
        {
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            Form.DoOk();
        }
    }
}
