/*
 * Dialog for stock alarm limits; its OK handler checks the new upper and lower limits before
 * closing the form through DoOk.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Stock.Proxy;
using CarpaClient.Selector;
using System.Windows.Browser;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.Stock
{
    public class WarnSetupAction : PageAction<WarnSetupForm, WarnSetupServiceProxy>
    {
        public WarnSetupAction(WarnSetupForm form)
            : base(form)
        {
        }

        public WarnSetupAction()
        {
        }

        protected override WarnSetupForm CreateForm()
        {
            return GamlReader.LoadForm<WarnSetupForm>("Stock/WarnSetup.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoOk(object sender, EventArgs e)
        {
            // A lower limit of 0 skips the check; otherwise the upper limit must be strictly
            // greater than the lower. For example, lower 10 with upper 10 is rejected, lower 10
            // with upper 15 passes, and lower 0 accepts any upper.
            if ((Convert.ToDecimal(Form.NewDownLimite.Value)!=0)&&(Convert.ToDecimal(Form.NewUpLimite.Value) <= Convert.ToDecimal(Form.NewDownLimite.Value)))
            {
                Galbenia.Windows.Common.MessageBox.Show("库存报警上限必须大于下限!");
            }else
            Form.DoOk();
        }
    }
}
