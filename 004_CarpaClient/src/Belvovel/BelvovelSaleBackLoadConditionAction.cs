using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Belvovel.Proxy;

namespace CarpaClient.Belvovel
{
    /// <summary>
    /// Download condition dialog (date range and platform unit) opened by the purchase and
    /// sale-back application pages; the caller reads the form data once the Ok event fires.
    /// </summary>
    public class BelvovelSaleBackLoadConditionAction : PageAction<BelvovelSaleBackLoadConditionForm, BelvovelSaleBackLoadConditionServiceProxy>
    {
        internal void doConfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        public BelvovelSaleBackLoadConditionAction(BelvovelSaleBackLoadConditionForm form)
            : base(form)
        {
        }

        public BelvovelSaleBackLoadConditionAction()
        {
        }

        protected override BelvovelSaleBackLoadConditionForm CreateForm()
        {
            return GamlReader.LoadForm<BelvovelSaleBackLoadConditionForm>("Belvovel/BelvovelSaleBackLoadCondition.gaml");
        }
    }
}
