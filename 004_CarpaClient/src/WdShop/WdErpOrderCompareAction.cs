using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.WdShop.Proxy;

namespace CarpaClient.WdShop
{
    /// <summary>
    /// Shop order against ERP bill check (WdShop/WdErpOrderCompare.gaml), opened by the shop order
    /// download page's bill check: the query button reloads the grid with the form's filter
    /// (filter type, dates, show unmatched only).
    /// </summary>
    public class WdErpOrderCompareAction : PageAction<WdErpOrderCompareForm, WdErpOrderCompareServiceProxy>
    {
        internal void doQueryCond(object sender, EventArgs e)
        {
            Form.grid.Pager.Refresh(Form.SaveData());
        }

        public WdErpOrderCompareAction(WdErpOrderCompareForm form) : base(form) { }

        public WdErpOrderCompareAction() { }

        protected override WdErpOrderCompareForm CreateForm()
        {
            return GamlReader.LoadForm<WdErpOrderCompareForm>("WdShop/WdErpOrderCompare.gaml");
        }
    }
}
