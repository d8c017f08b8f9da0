/*
 * Binds the GetAndReturnProfitsSetForm's controls to typed fields and routes their events to a
 * GetAndReturnProfitsSetAction. Once every field is resolved by a name string equal to its field
 * name, the form's Loading and Closing events go to DoFormLoading and FormClosing. Each header
 * editor gets its own Change handler, and the three grids share DoGridChange. PickUpMode,
 * CalculateMode, the page control and the print and close controls are fetched but receive no
 * handler in this method.
 */
namespace CarpaClient.Other {
    
    
    /// <summary>
    /// GetAndReturnProfitsSetForm 的 Controls Layer 。
    /// </summary>
    public class GetAndReturnProfitsSetForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField limit;
        
        internal Galbenia.Windows.Controls.HiddenField limittype;
        
        internal Galbenia.Windows.Controls.Label PageTitle;
        
        internal GraspControls.GraspTextEdit PlanName;
        
        internal GraspControls.GraspTextEdit Number;
        
        internal GraspControls.GraspDateEdit PlanDate;
        
        internal GraspControls.GraspXWSelectorEdit Etype;
        
        internal Galbenia.Windows.Controls.DropDownEdit PickUpMode;
        
        internal Galbenia.Windows.Controls.DropDownEdit CalculateMode;
        
        internal GraspControls.GraspDateEdit BeginDate;
        
        internal GraspControls.GraspDateEdit EndData;
        
        internal GraspControls.GraspTextEdit Comment;
        
        internal Galbenia.Windows.Controls.PageControl PageControl;
        
        internal GraspControls.GraspGrid Grid;
        
        internal GraspControls.GraspGrid BtypeGrid;
        
        internal GraspControls.GraspGrid PtypeGrid;
        
        internal GraspControls.GraspButton DeleteRoe;
        
        internal GraspControls.GraspXWPrintButton Print;
        
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        
        internal GraspControls.GraspCancelButton Close;

        /// <summary>
        /// 初始化 GetAndReturnProfitsSetForm的 Action 。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.limit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            this.limittype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            this.PageTitle = this.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            this.PlanName = this.GetControl<GraspControls.GraspTextEdit>("PlanName");
            this.Number = this.GetControl<GraspControls.GraspTextEdit>("Number");
            this.PlanDate = this.GetControl<GraspControls.GraspDateEdit>("PlanDate");
            this.Etype = this.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
            this.PickUpMode = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PickUpMode");
            this.CalculateMode = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("CalculateMode");
            this.BeginDate = this.GetControl<GraspControls.GraspDateEdit>("BeginDate");
            this.EndData = this.GetControl<GraspControls.GraspDateEdit>("EndData");
            this.Comment = this.GetControl<GraspControls.GraspTextEdit>("Comment");
            this.PageControl = this.GetControl<Galbenia.Windows.Controls.PageControl>("PageControl");
            this.Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
            this.BtypeGrid = this.GetControl<GraspControls.GraspGrid>("BtypeGrid");
            this.PtypeGrid = this.GetControl<GraspControls.GraspGrid>("PtypeGrid");
            this.DeleteRoe = this.GetControl<GraspControls.GraspButton>("DeleteRoe");
            // The help button is kept only in a local and is fetched by name solely to attach
            // DoHelp at the end.
            GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            this.Print = this.GetControl<GraspControls.GraspXWPrintButton>("Print");
            this.PrintReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            this.Close = this.GetControl<GraspControls.GraspCancelButton>("Close");
            // The explicit cast throws InvalidCastException if Action is any other type, before
            // any subscription is made.
            GetAndReturnProfitsSetAction action = ((GetAndReturnProfitsSetAction)(this.Action));
            this.Loading += new System.EventHandler(action.DoFormLoading);
            // Closing is the one subscription typed with CancelEventArgs, whose Cancel flag is the
            // standard way for FormClosing to keep the form open.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.FormClosing);
            // PlanName, Number, PlanDate, Etype, BeginDate, EndData and Comment each have a
            // dedicated Change handler, so changing one field's reaction touches only its own
            // handler.
            this.PlanName.Change += new System.EventHandler(action.DoPlannNameChange);
            this.Number.Change += new System.EventHandler(action.DoNumberChange);
            this.PlanDate.Change += new System.EventHandler(action.DoPlanDateChange);
            this.Etype.Change += new System.EventHandler(action.DoEtypeChange);
            this.BeginDate.Change += new System.EventHandler(action.DoBeginDateChange);
            this.EndData.Change += new System.EventHandler(action.DoEndDateChange);
            this.Comment.Change += new System.EventHandler(action.DoCommentChange);
            // Grid is the one grid that also reports CellBeginEdit, so DoCellBeginEdit sees edits
            // starting in Grid and not in BtypeGrid or PtypeGrid.
            this.Grid.Change += new System.EventHandler(action.DoGridChange);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.DoCellBeginEdit);
            // BtypeGrid and PtypeGrid reuse Grid's DoGridChange; the handler can tell the three
            // grids apart only through its sender argument.
            this.BtypeGrid.Change += new System.EventHandler(action.DoGridChange);
            this.PtypeGrid.Change += new System.EventHandler(action.DoGridChange);
            // DeleteRoe and the help button are the only clicks subscribed here; Print and Close
            // get none.
            this.DeleteRoe.Click += new System.EventHandler(action.DoDeleteRoe);
            __graspButton1.Click += new System.EventHandler(action.DoHelp);
        }
    }
}
