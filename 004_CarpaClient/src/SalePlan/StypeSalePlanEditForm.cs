/*
 * Wires a plan editing form to its action. Hidden fields, drop-downs, number and text edits and a
 * grid are looked up by name. Three grid columns and three unnamed buttons are fetched into locals
 * only to attach handlers. Changes in the period drop-down, the two total number edits, the grid's
 * cell edit start and individual columns, plus the three button clicks, are each routed to a
 * handler on the action.
 */
namespace CarpaClient.SalePlan
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    public class StypeSalePlanEditForm : Form
    {
        /// <summary>
        /// Hidden fields hold values with no visible control. Like all fields here, they are null
        /// until InitializeAction assigns them.
        /// </summary>
        internal HiddenField timeid;
        internal HiddenField planid;
        internal HiddenField timedetail;
        internal HiddenField plandata;
        internal DropDownEdit timeids;
        internal TextEdit planname;
        internal DropDownEdit moneyunit;
        internal NumberEdit alltotol;
        internal NumberEdit allplan;
        internal TextEdit comment;
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.timeid = this.GetControl<HiddenField>("timeid");
            this.planid = this.GetControl<HiddenField>("planid");
            this.timedetail = this.GetControl<HiddenField>("timedetail");
            this.plandata = this.GetControl<HiddenField>("plandata");
            this.timeids = this.GetControl<DropDownEdit>("timeids");
            this.planname = this.GetControl<TextEdit>("planname");
            this.moneyunit = this.GetControl<DropDownEdit>("moneyunit");
            this.alltotol = this.GetControl<NumberEdit>("alltotol");
            this.allplan = this.GetControl<NumberEdit>("allplan");
            this.comment = this.GetControl<TextEdit>("comment");
            this.grid = this.GetControl<XWGrid>("grid");
            // Columns are fetched by generated names that include the grid. These lookups succeed
            // only while the strings match the names the layout gives the columns.
            XWSelectorColumn xWSelectorColumn1 = this.GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            XWNumberColumn xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");
            XWNumberColumn xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn2");
            XWNumberColumn xWNumberColumn3 = this.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn3");
            Button button1 = this.GetControl<Button>("__button1");
            Button button2 = this.GetControl<Button>("__button2");
            Button button3 = this.GetControl<Button>("__button3");
            StypeSalePlanEditAction formAction = this.Action.As<StypeSalePlanEditAction>();
            this.timeids.Change += formAction.doChangeGrid;
            // Both total edits share doAllChange, so that handler runs whichever of the two
            // changes.
            this.alltotol.Change += formAction.doAllChange;
            this.allplan.Change += formAction.doAllChange;
            this.grid.CellBeginEdit += formAction.doCellBeginEdit;
            // The selector column reports selection, the Enter key and a value change separately,
            // each to its own handler.
            xWSelectorColumn1.SelectorSelected += formAction.dofillstype;
            xWSelectorColumn1.EnterPress += formAction.doGetStype;
            xWSelectorColumn1.Change += formAction.doStypeChange;
            xWNumberColumn1.Change += formAction.doPerChange;
            // The second and third number columns share doChangePercent, while the first uses
            // doPerChange.
            xWNumberColumn2.Change += formAction.doChangePercent;
            xWNumberColumn3.Change += formAction.doChangePercent;
            button1.Click += formAction.doBacthConfigSalePlan;
            button2.Click += formAction.doAllConfig;
            button3.Click += formAction.doSave;
        }
        
        public StypeSalePlanEditForm()
        {
        }
    }
}
