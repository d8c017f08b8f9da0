using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report {
    
    
    public partial class RoyaltySchemeManagerEditForm : Form {
        
        internal Galbenia.Windows.Controls.HiddenField limit;
        
        internal Galbenia.Windows.Controls.HiddenField limittype;
        
        internal GraspTextEdit Number;
        
        internal GraspTextEdit PlannName;
        
        internal GraspDateEdit BeginDate;
        
        internal GraspDateEdit EndData;
        
        internal GraspXWSelectorEdit Etype;
        
        internal GraspTextEdit ChangeData;
        
        internal GraspTextEdit Fullname;
        
        internal Galbenia.Windows.Controls.RadioButtonList PickUpMode;
        
        internal GraspTextEdit Comment;
        
        internal GraspTextEdit Summary;
        
        internal Galbenia.Windows.Controls.PageControl Pages;
        
        internal Galbenia.Windows.Controls.TabPage GridPlan;
        
        internal GraspGrid Grid;
        
        internal Galbenia.Windows.Controls.TabPage GridEtypePlan;
        
        internal GraspGrid GridEtype;
        
        internal Galbenia.Windows.Controls.TabPage GridPtypePlan;
        
        internal GraspGrid GridPtype;
        
        internal GraspButton RowDelete;
        
        internal GraspXWPrintButton Print;
        
        internal ReportAction PrintReport;
        
        internal GraspButton Save;
        
        internal GraspCancelButton Close;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.limit = this.GetControl<HiddenField>("limit");
            this.limittype = this.GetControl<HiddenField>("limittype");
            this.Number = this.GetControl<GraspTextEdit>("Number");
            this.PlannName = this.GetControl<GraspTextEdit>("PlannName");
            this.BeginDate = this.GetControl<GraspDateEdit>("BeginDate");
            this.EndData = this.GetControl<GraspDateEdit>("EndData");
            this.Etype = this.GetControl<GraspXWSelectorEdit>("Etype");
            this.ChangeData = this.GetControl<GraspTextEdit>("ChangeData");
            this.Fullname = this.GetControl<GraspTextEdit>("Fullname");
            this.PickUpMode = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("PickUpMode");
            this.Comment = this.GetControl<GraspTextEdit>("Comment");
            this.Summary = this.GetControl<GraspTextEdit>("Summary");
            this.Pages = this.GetControl<Galbenia.Windows.Controls.PageControl>("Pages");
            this.GridPlan = this.GetControl<Galbenia.Windows.Controls.TabPage>("GridPlan");
            this.Grid = this.GetControl<GraspGrid>("Grid");
            this.GridEtypePlan = this.GetControl<Galbenia.Windows.Controls.TabPage>("GridEtypePlan");
            this.GridEtype = this.GetControl<GraspGrid>("GridEtype");
            this.GridPtypePlan = this.GetControl<Galbenia.Windows.Controls.TabPage>("GridPtypePlan");
            this.GridPtype = this.GetControl<GraspGrid>("GridPtype");
            this.RowDelete = this.GetControl<GraspButton>("RowDelete");
            GraspButton graspButton1 = this.GetControl<GraspButton>("__graspButton1");
            this.Print = this.GetControl<GraspXWPrintButton>("Print");
            this.PrintReport = this.GetControl<ReportAction>("PrintReport");
            this.Save = this.GetControl<GraspButton>("Save");
            this.Close = this.GetControl<GraspCancelButton>("Close");
            RoyaltySchemeManagerEditAction action = ((RoyaltySchemeManagerEditAction)(this.Action));
            this.Loading += new System.EventHandler(action.DoFormLoading);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.FormClosing);
            this.Number.Change += new System.EventHandler(action.DoNumberChange);
            this.PlannName.Change += new System.EventHandler(action.DoPlannNameChange);
            this.BeginDate.Change += new System.EventHandler(action.DoBeginDateChange);
            this.EndData.Change += new System.EventHandler(action.DoEndDateChange);
            this.PickUpMode.Change += new System.EventHandler(action.DoPickUpModeChange);
            this.Comment.Change += new System.EventHandler(action.DoCommentChange);
            this.Summary.Change += new System.EventHandler(action.DoSummaryChange);
            this.Grid.Change += new System.EventHandler(action.DoGridChange);
            this.Grid.CellBeginEdit += new System.EventHandler<DataGridCellBeginEditEventArgs>(action.DoCellBeginEdit);
            this.GridEtype.SelectionBeforeChanged += new System.EventHandler(action.DoSelectionBeforeChanged);
            this.GridEtype.SelectionChanged += new System.EventHandler(action.DoSelectionChanged);
            this.GridPtype.SelectionBeforeChanged += new System.EventHandler(action.DoSelectionBeforeChanged);
            this.GridPtype.SelectionChanged += new System.EventHandler(action.DoSelectionChanged);
            this.RowDelete.Click += new System.EventHandler(action.DoClickRow);
            graspButton1.Click += new System.EventHandler(action.DoHelp);
            this.Save.Click += new System.EventHandler(action.DoSave);
        }
    }
}
