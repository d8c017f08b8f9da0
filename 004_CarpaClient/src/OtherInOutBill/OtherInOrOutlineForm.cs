/*
 * Binds date labels, two text labels and a grid of a list screen. Form loading and the grid's
 * double-click and mouse-enter events are wired to OtherInOrOutlineAction.
 */
namespace CarpaClient.OtherInOutBill {
    using System;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// OtherInOrOutlineForm
    /// </summary>	
    public class OtherInOrOutlineForm : Form {
        internal Label startdate;
        internal Label enddate;
        internal TextLabel stype;
        internal TextLabel billtype;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<Label>("startdate");
            this.enddate = this.GetControl<Label>("enddate");
            this.stype = this.GetControl<TextLabel>("stype");
            this.billtype = this.GetControl<TextLabel>("billtype");
            this.grid = this.GetControl<XWGrid>("grid");
            Button button1 = this.GetControl<Button>("__button1");
            OtherInOrOutlineAction action = (OtherInOrOutlineAction)this.Action;
            // Loading is used here, where several other forms in this set subscribe to Loaded
            // instead.
            this.Loading += new EventHandler(action.doFormLoading);
            this.grid.RowDoubleClick += new EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // The button and a row double-click share doShowDetail, so the handler cannot assume
            // its sender is the grid.
            button1.Click += new EventHandler(action.doShowDetail);
        }
    }
    
}
