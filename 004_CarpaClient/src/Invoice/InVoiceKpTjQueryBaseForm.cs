/*
 * Connects a query grid with print, configuration and detail buttons to
 * InVoiceKpTjQueryBaseAction. doLoading is attached to the form's Loading event. doShowBill is
 * reached from both a row double-click and btnMx. btnConfig calls doInput, and row hover goes to
 * doRowMouseEnter.
 */
namespace CarpaClient.Invoice
{
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;

    public class InVoiceKpTjQueryBaseForm : Form
    {
        internal HiddenField bTypeLx;
        internal HiddenField type;
        internal Label repLabel;
        internal TextLabel stype;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button btnConfig;
        internal Button btnMx;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // bTypeLx, type, repLabel, stype and printPannel are only looked up here; the hookups
            // below use the grid and the two buttons.
            this.bTypeLx = base.GetControl<HiddenField>("bTypeLx");
            this.type = base.GetControl<HiddenField>("type");
            this.repLabel = base.GetControl<Label>("repLabel");
            this.stype = base.GetControl<TextLabel>("stype");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            this.btnConfig = base.GetControl<Button>("btnConfig");
            this.btnMx = base.GetControl<Button>("btnMx");
            InVoiceKpTjQueryBaseAction action = (InVoiceKpTjQueryBaseAction) base.Action;
            base.Loading += new EventHandler(action.doLoading);
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.btnConfig.Click += new EventHandler(action.doInput);
            // btnMx shares doShowBill with the grid's RowDoubleClick, so that handler gets either
            // the grid or the button as its sender.
            this.btnMx.Click += new EventHandler(action.doShowBill);
        }
    }
}
