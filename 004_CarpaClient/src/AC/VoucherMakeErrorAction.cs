/*
 * Collects a reason for marking a voucher as wrong and confirms the dialog only after checking
 * that some reason text was entered.
 */
using System;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.AC.Proxy;

namespace CarpaClient.AC
{
    public class VoucherMakeErrorAction : PageAction<VoucherMakeErrorForm, VoucherMakeErrorServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            //标错原因不能为空
            Galbenia.Windows.Common.UIUtils.CheckError(string.IsNullOrEmpty(Form.markerror.Text),"标错原因不能为空");
            // The check runs before DoOk, and only null or empty markerror text is reported, so
            // text made of spaces alone still passes.
            Form.DoOk();

        }

        public VoucherMakeErrorAction(VoucherMakeErrorForm form) : base(form) { }
        public VoucherMakeErrorAction() { }
        protected override VoucherMakeErrorForm CreateForm()
        {
            VoucherMakeErrorForm form = Galbenia.Windows.Gaml.GamlReader.LoadForm<VoucherMakeErrorForm>("AC/VoucherMakeError.gaml");
            return form;
        }

    }
}
