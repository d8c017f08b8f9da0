/*
 * Binds the staff-commission detail form's hidden etypeid, date labels, grid and print controls,
 * and routes grid and button events to StaffCommissionPtypeDetailAction. doShowDetail is the
 * shared detail path, reached both by a row double-click and by __button2.
 */
#pragma warning disable 1591

namespace CarpaClient.Stat {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// StaffCommissionPtypeDetailForm
    /// </summary>
    public class StaffCommissionPtypeDetailForm : Form {
        
        internal HiddenField etypeid;
        
        internal Label startdate;
        
        internal Label enddate;
        
        internal XWGrid grid;
        
        internal XWPrintButton btnPrint;
        
        internal HSpacer printPannel;
        
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // etypeid is a hidden field, so it holds a value on the form that is never shown to
            // the user.
            this.etypeid = this.GetControl<HiddenField>("etypeid");
            this.startdate = this.GetControl<Label>("startdate");
            this.enddate = this.GetControl<Label>("enddate");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            // The two buttons stay locals because they are needed only to subscribe handlers:
            // __button1 to doLiftSub and __button2 to doShowDetail.
            Button _button1 = this.GetControl<Button>("__button1");
            Button _button2 = this.GetControl<Button>("__button2");
            StaffCommissionPtypeDetailAction action = ((StaffCommissionPtypeDetailAction)(this.Action));
            this.grid.RowDoubleClick += new EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doMouseEnter);
            _button1.Click += new EventHandler(action.doLiftSub);
            _button2.Click += new EventHandler(action.doShowDetail);
        }
    }
}

#pragma warning restore 1591
