/*
 * Backs a prompt about deleted or invalid voucher bills: initialization shows or hides one link
 * according to a permission flag, and the two handlers pass the user's answer straight to the
 * form's DoOk or DoCancel.
 */
using System;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.AC.Proxy;

namespace CarpaClient.AC
{
    public class DeletedInvalidVoucherBillMsgTipAction : PageAction<DeletedInvalidVoucherBillMsgTipForm, DeletedInvalidVoucherBillMsgTipServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // The hpAgainOrderBillFlowNo link is shown only when LIMIT_AC_RECOMPOSITIONVOUCHERNUM
            // is true.
            Form.hpAgainOrderBillFlowNo.IsVisible=Limit.LIMIT_AC_RECOMPOSITIONVOUCHERNUM;

        }

        public void doCancel(object sender, EventArgs e)
        {
            Form.DoCancel();
        }


        public void doOk(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        public DeletedInvalidVoucherBillMsgTipAction(DeletedInvalidVoucherBillMsgTipForm form) : base(form) { }
        public DeletedInvalidVoucherBillMsgTipAction() { }
        protected override DeletedInvalidVoucherBillMsgTipForm CreateForm()
        {
            DeletedInvalidVoucherBillMsgTipForm form = Galbenia.Windows.Gaml.GamlReader.LoadForm<DeletedInvalidVoucherBillMsgTipForm>("AC/DeletedInvalidVoucherBillMsgTip.gaml");
            return form;
        }

    }
}
