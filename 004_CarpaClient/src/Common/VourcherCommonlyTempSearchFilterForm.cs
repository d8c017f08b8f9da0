/*
 * Binds the voucher template search filter's code, group and comment inputs with its OK and Cancel
 * buttons. Only OK is wired, to VourcherCommonlyTempSearchFilterAction.doOK.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class VourcherCommonlyTempSearchFilterForm : Form
    {
        internal TextEdit BillCode;
        internal DropDownEdit VGId;
        internal TextEdit FComment;
        internal Button btnOK;
        internal CancelButton btnCancel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.BillCode = base.GetControl<TextEdit>("BillCode");
            this.VGId = base.GetControl<DropDownEdit>("VGId");
            this.FComment = base.GetControl<TextEdit>("FComment");
            this.btnOK = base.GetControl<Button>("btnOK");
            // btnCancel is a CancelButton and gets no handler from this method.
            this.btnCancel = base.GetControl<CancelButton>("btnCancel");
            VourcherCommonlyTempSearchFilterAction action = (VourcherCommonlyTempSearchFilterAction)base.Action;
            // doOK is the only handler the form subscribes.
            this.btnOK.Click += new System.EventHandler(action.doOK);
        }
    }
}
