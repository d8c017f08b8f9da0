/*
 * Backs a page whose form is loaded from the Vip/UQryVIPIntegralDetail.gaml layout and bound to
 * UQryVIPIntegralDetailServiceProxy. Initialize adds nothing beyond the base setup.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Vip.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;


namespace CarpaClient.Vip
{
    public class UQryVIPIntegralDetailAction : PageAction<UQryVIPIntegralDetailForm, UQryVIPIntegralDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doShowBill(Object sender, EventArgs e)
        {

            MessageBox.Show("还没完成");
        }


        public UQryVIPIntegralDetailAction(UQryVIPIntegralDetailForm form) : base(form) { }
        public UQryVIPIntegralDetailAction() { }
        protected override UQryVIPIntegralDetailForm CreateForm()
        {
            return GamlReader.LoadForm<UQryVIPIntegralDetailForm>("Vip/UQryVIPIntegralDetail.gaml");
        }

    }
}
