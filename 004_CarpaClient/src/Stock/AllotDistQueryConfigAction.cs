using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    /// <summary>
    /// Display settings of the allotment distribution list (AllotDistQueryListAction.doShowConfig):
    /// whether the amount (je) and the allotted quantity difference (dbc) columns show. The list
    /// reads both boxes from the form when it closes with OK.
    /// </summary>
    public class AllotDistQueryConfigAction : PageAction<AllotDistQueryConfigForm, AllotDistQueryConfigServiceProxy>
    {
        public AllotDistQueryConfigAction(AllotDistQueryConfigForm form) : base(form) { }

        public AllotDistQueryConfigAction() { }

        protected override AllotDistQueryConfigForm CreateForm()
        {
            return GamlReader.LoadForm<AllotDistQueryConfigForm>("Stock/AllotDistQueryConfig.gaml");
        }

        public void doConfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }
    }
}
