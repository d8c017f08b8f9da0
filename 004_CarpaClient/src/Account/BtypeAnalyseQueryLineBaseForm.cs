/*
 * Looks up a form's grid, print button and message label by control name and stores them in
 * fields. It also casts Action to BtypeAnalyseQueryLineBaseAction, but wires no events.
 */
namespace CarpaClient.Account
{
    using Galbenia.Windows.Controls;
    using System;

    public class BtypeAnalyseQueryLineBaseForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Label lblshowmessage;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.lblshowmessage = base.GetControl<Label>("lblshowmessage");
            BtypeAnalyseQueryLineBaseAction action = (BtypeAnalyseQueryLineBaseAction) this.Action;
        }
    }
}
