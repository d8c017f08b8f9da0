/*
 * Binds a panel, a selector, a date edit, a drop-down and a number edit. Backlog changes go to
 * DoBacklogChange and the unnamed OK button goes to DoOK. The action class belongs to
 * SelneFen.Report.ReportPage while the form sits in CarpaClient.Report.ReportPage, and the cast
 * names the action class in full.
 */
using SelneFen.Report.ReportPage;
namespace CarpaClient.Report.ReportPage {
    using System;
    using System.Windows;
    using System.Diagnostics;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    public partial class frmQryOverStockChooseForm : Form {
        
        internal VPanel BaseTypePanel;
        
        internal GraspControls.GraspXWSelectorEdit Ktype;
        
        internal GraspControls.GraspDateEdit EndDate;
        
        internal DropDownEdit Backlog;
        
        internal NumberEdit BaseValue;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.BaseTypePanel = this.GetControl<VPanel>("BaseTypePanel");
            this.Ktype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype");
            this.EndDate = this.GetControl<GraspControls.GraspDateEdit>("EndDate");
            this.Backlog = this.GetControl<DropDownEdit>("Backlog");
            this.BaseValue = this.GetControl<NumberEdit>("BaseValue");
            // The OK button is a GraspOkButton held only in a local; its Click is the only path
            // into DoOK in this method.
            GraspControls.GraspOkButton _graspOkButton1 = this.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            // The cast throws InvalidCastException unless the form's Action is that SelneFen
            // action type.
            SelneFen.Report.ReportPage.frmQryOverStockChooseAction Action = ((SelneFen.Report.ReportPage.frmQryOverStockChooseAction)(this.Action));
            this.Backlog.Change += new System.EventHandler(Action.DoBacklogChange);
            _graspOkButton1.Click += new System.EventHandler(Action.DoOK);
        }
        
        public frmQryOverStockChooseForm() {
        }
    }
}
