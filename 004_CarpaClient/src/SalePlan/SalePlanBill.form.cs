/*
 * Builds the sale plan bill editor from header edits, a plan name drop-down, an nmakeetypeid
 * selector and a grid with one selector column and two number columns, all linked to
 * SalePlanBillAction. Changes to __textEdit1, nbilldate and nmakeetypeid share DoBillChanged,
 * while nplanname goes to doChange. The grid reports the start of a cell edit, changes to the
 * whole grid and changes to each column through separate handlers. The two buttons finish the flow
 * with doSave or doSaveAndAduit.
 */
namespace CarpaClient.SalePlan
{
    using Galbenia.Windows.Controls;
    
    
    public class SalePlanBillForm : Galbenia.Windows.Controls.Form
    {
#region This part of the code is maintained by the designer and should not be modified manually.
        internal Galbenia.Windows.Controls.HPanel SalePlanBill;
        
        internal Galbenia.Windows.Controls.Label BillTitle;
        
        internal Galbenia.Windows.Controls.TextEdit nstartdate;
        
        internal Galbenia.Windows.Controls.TextEdit nenddate;
        
        internal Galbenia.Windows.Controls.DateEdit nbilldate;
        
        internal Galbenia.Windows.Controls.DropDownEdit nplanname;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit nmakeetypeid;
        
        internal Galbenia.Windows.Controls.XWGrid Grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.SalePlanBill = this.GetControl<Galbenia.Windows.Controls.HPanel>("SalePlanBill");
            this.BillTitle = this.GetControl<Galbenia.Windows.Controls.Label>("BillTitle");
            // nstartdate and nenddate are plain TextEdits with no handler attached here, unlike
            // nbilldate, a DateEdit whose Change is subscribed.
            this.nstartdate = this.GetControl<Galbenia.Windows.Controls.TextEdit>("nstartdate");
            this.nenddate = this.GetControl<Galbenia.Windows.Controls.TextEdit>("nenddate");
            Galbenia.Windows.Controls.TextEdit __textEdit1 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("__textEdit1");
            this.nbilldate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("nbilldate");
            this.nplanname = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("nplanname");
            this.nmakeetypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("nmakeetypeid");
            this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            // Grid columns are looked up by their own names, which include the grid name. They
            // stay locals that exist only to receive column-level Change handlers.
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            SalePlanBillAction action = ((SalePlanBillAction)(this.Action));
            // Three header controls share DoBillChanged, so that handler gets a different sender
            // depending on which control fired.
            __textEdit1.Change += new System.EventHandler(action.DoBillChanged);
            this.nbilldate.Change += new System.EventHandler(action.DoBillChanged);
            this.nplanname.Change += new System.EventHandler(action.doChange);
            this.nmakeetypeid.Change += new System.EventHandler(action.DoBillChanged);
            // CellBeginEdit passes DataGridCellBeginEditEventArgs to doBeginEdit, which is raised
            // before a cell enters editing.
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doBeginEdit);
            // Grid.Change fires for the grid as a whole, in addition to the column-level Change
            // events below.
            this.Grid.Change += new System.EventHandler(action.doGridDataChanged);
            __卍Grid卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoBranchcolChanged);
            // Both number columns share doMoney, which has to tell them apart from its sender and
            // ColumnChangeEventArgs.
            __卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMoney);
            __卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMoney);
            __button1.Click += new System.EventHandler(action.doSave);
            __button2.Click += new System.EventHandler(action.doSaveAndAduit);
        }
#endregion
    }
}
