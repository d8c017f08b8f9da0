/*
 * Binds the date labels, a text label and the grid of a value query screen. Two buttons and a grid
 * double-click are wired to VipAddValuesQueryAction.
 */
namespace CarpaClient.QP.Nvip {
    using System;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// VipAddValuesQueryForm
    /// </summary>	
    public class VipAddValuesQueryForm : Form {
        internal Label startdate;
        internal Label enddate;
        internal TextLabel stype;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<Label>("startdate");
            this.enddate = this.GetControl<Label>("enddate");
            this.stype = this.GetControl<TextLabel>("stype");
            this.grid = this.GetControl<XWGrid>("grid");
            Button button1 = this.GetControl<Button>("__button1");
            Button button2 = this.GetControl<Button>("__button2");
            VipAddValuesQueryAction action = (VipAddValuesQueryAction)this.Action;
            // A row double-click and the second button both call doShowBill, so that one handler
            // serves two different senders.
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            button1.Click += new EventHandler(action.doInput);
            button2.Click += new EventHandler(action.doShowBill);
        }
    }
    
}
