using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 中止原因: the order bills and the allot-apply query open it before stopping details; confirm
    /// closes it with Ok, and the opener reads "stopreason" from its data.
    /// </summary>
    public class StopReasonAction : PageAction<StopReasonForm, StopReasonServiceProxy>
    {
        public void doConfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        public StopReasonAction(StopReasonForm form)
            : base(form)
        {
        }

        public StopReasonAction()
        {
        }

        protected override StopReasonForm CreateForm()
        {
            return GamlReader.LoadForm<StopReasonForm>("Vch/StopReason.gaml");
        }
    }
}
