/*
 * Binds a date edit, a drop-down, two XWGrid controls and four buttons, then routes their events
 * to ZLfenzConAction. Grouping reports both value changes and key presses, and BtypeGrid reports
 * row double-clicks. Three unnamed buttons run DoChooseBtype, DoDeleteRow and DoDeleteAll, while
 * Confirm runs DoOK.
 */
namespace CarpaClient.Report.ReportPage {
    using System;
    using System.Windows;
    using System.Diagnostics;
    using System.Windows.Input;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    public partial class ZLfenzConForm : Form {
        
        internal GraspControls.GraspDateEdit EndDate;
        
        internal DropDownEdit AnalyzeType;
        
        internal XWGrid Grouping;
        
        internal XWGrid BtypeGrid;
        
        internal GraspControls.GraspButton Confirm;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.EndDate = this.GetControl<GraspControls.GraspDateEdit>("EndDate");
            this.AnalyzeType = this.GetControl<DropDownEdit>("AnalyzeType");
            this.Grouping = this.GetControl<XWGrid>("Grouping");
            this.BtypeGrid = this.GetControl<XWGrid>("BtypeGrid");
            // The three unnamed buttons live only in locals, reachable afterwards only through
            // their Click handlers.
            GraspControls.GraspButton _graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            GraspControls.GraspButton _graspButton2 = this.GetControl<GraspControls.GraspButton>("__graspButton2");
            GraspControls.GraspButton _graspButton3 = this.GetControl<GraspControls.GraspButton>("__graspButton3");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            // The cast throws InvalidCastException unless the form's Action is a ZLfenzConAction.
            CarpaClient.Report.ReportPage.ZLfenzConAction Action = ((CarpaClient.Report.ReportPage.ZLfenzConAction)(this.Action));
            this.Grouping.Change += new System.EventHandler(Action.DoChange);
            // KeyDown takes the WPF KeyEventHandler delegate here rather than an EventHandler, so
            // DoOnKeyDown must have the (object, KeyEventArgs) signature.
            this.Grouping.KeyDown += new System.Windows.Input.KeyEventHandler(Action.DoOnKeyDown);
            this.BtypeGrid.RowDoubleClick += new System.EventHandler(Action.DoBtypeGridDoubleClick);
            _graspButton1.Click += new System.EventHandler(Action.DoChooseBtype);
            _graspButton2.Click += new System.EventHandler(Action.DoDeleteRow);
            _graspButton3.Click += new System.EventHandler(Action.DoDeleteAll);
            this.Confirm.Click += new System.EventHandler(Action.DoOK);
        }
        
        public ZLfenzConForm() {
        }
    }
}
