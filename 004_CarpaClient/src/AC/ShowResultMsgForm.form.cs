/*
 * Resolves ShowMsg, grid, voucher and btnOk by name into fields and routes btnOk's Click to doOk
 * on the ShowResultMsgAction, which the cast requires base.Action to be; grid and voucher get no
 * handlers here.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.AC;

namespace CarpaClient.AC
{
    public class ShowResultMsgForm : Form
    {
        internal MemoEdit ShowMsg;
        internal XWGrid grid;
        internal ReportAction voucher;
        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.ShowMsg = base.GetControl<MemoEdit>("ShowMsg");
            this.grid = base.GetControl<XWGrid>("grid");
            this.voucher = base.GetControl<ReportAction>("voucher");
            this.btnOk = base.GetControl<Button>("btnOk");
            ShowResultMsgAction action = (ShowResultMsgAction) base.Action;
            this.btnOk.Click += action.doOk;
        }
    }
}
