/*
 * Wires a bill import form with two selectable grids to ImportPickBillAction. InitializeAction
 * looks up every named control, including hidden fields that hold values without showing them. It
 * then routes events to the action: form load, the query button, data binding and checkbox changes
 * on both grids, selection changes on the second grid, display text for a selector column, and two
 * unnamed buttons. Both grids share one after-bind handler, while each grid's checkbox column has
 * its own handler. Lookups come before handler attachment, because subscribing through a field
 * that is still null throws NullReferenceException.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;


using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Stat
{
    public class ImportPickBillForm : Form {
        /// <summary>
        /// The HiddenField controls carry values the user does not edit on screen; as internal
        /// fields they can be read and written from the action class or anywhere else in the
        /// assembly.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField SelectedItems;
        
        internal global::Galbenia.Windows.Controls.HiddenField SelectedItems1;
        
        internal global::Galbenia.Windows.Controls.HiddenField BillType;
        
        internal global::Galbenia.Windows.Controls.HiddenField BillNumberId;
        
        internal global::Galbenia.Windows.Controls.HiddenField Pc;
        
        internal global::Galbenia.Windows.Controls.HiddenField gridtype;
        
        internal global::Galbenia.Windows.Controls.HiddenField sfullname;
        
        internal global::Galbenia.Windows.Controls.HiddenField kfullname;

        internal global::Galbenia.Windows.Controls.HiddenField UserConfig;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
        
        internal global::Galbenia.Windows.Controls.DateEdit startdate;
        
        internal global::Galbenia.Windows.Controls.DateEdit enddate;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Employee;

        internal global::Galbenia.Windows.Controls.DropDownEdit citestate;
        
        internal global::Galbenia.Windows.Controls.Button btnQuery;
        
        internal global::Galbenia.Windows.Controls.XWGrid grid1;
        
        internal global::Galbenia.Windows.Controls.XWGrid grid2;
        
        internal global::Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        
        internal global::Galbenia.Windows.Controls.Run SerialPanelRun;

        /// <summary>
        /// Debuggers step over this method because of DebuggerNonUserCode. Each lookup key must
        /// equal the control's registered name exactly, including the 卍 separators in the column
        /// keys.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.SelectedItems = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("SelectedItems");
            this.SelectedItems1 = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("SelectedItems1");
            this.BillType = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("BillType");
            this.BillNumberId = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.Pc = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("Pc");
            this.gridtype = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("gridtype");
            this.sfullname = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("sfullname");
            this.kfullname = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("kfullname");
            this.UserConfig = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.stypeFullName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.ktypeFullName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
            this.Employee = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.citestate = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("citestate");
            this.btnQuery = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnQuery");
            this.grid1 = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid1");
            // Grid columns are fetched by their own keys and kept only in locals, since they are
            // needed just to attach the Change and GetDisplayText handlers below.
            global::Galbenia.Windows.Controls.MultiSelectColumn _卍grid1卍multiSelectColumn1 = this.GetControl<global::Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid1卍multiSelectColumn1");
            this.grid2 = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid2");
            global::Galbenia.Windows.Controls.MultiSelectColumn _卍grid2卍multiSelectColumn1 = this.GetControl<global::Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid2卍multiSelectColumn1");
            global::Galbenia.Windows.Controls.XWSelectorColumn _卍grid2卍xWSelectorColumn1 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid2卍xWSelectorColumn1");
            this.SerialPanel = this.GetControl<global::Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<global::Galbenia.Windows.Controls.Run>("SerialPanelRun");
            global::Galbenia.Windows.Controls.Button _button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            global::Galbenia.Windows.Controls.Button _button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            // Throws InvalidCastException if the form's Action is not an ImportPickBillAction;
            // every handler attached below is a method of that action.
            CarpaClient.QP.Stat.ImportPickBillAction action = ((CarpaClient.QP.Stat.ImportPickBillAction)(this.Action));
            this.Loaded += new System.EventHandler(action.doLoaded);
            // The query button does not go to a handler named for querying; its click is routed to
            // doTypeChange.
            this.btnQuery.Click += new System.EventHandler(action.doTypeChange);
            // grid1 and grid2 both report AfterDataBind to the same doAfterDataBind, so a change
            // to that method affects both grids.
            this.grid1.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            // A checkbox change in grid1 goes to doCheckBoxIndex, while the same kind of change in
            // grid2 goes to doCheckBox, so the two columns are handled by different methods.
            _卍grid1卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBoxIndex);
            // Moving the selection in grid2 triggers doLoadSerial; no selection handler is wired
            // on grid1.
            this.grid2.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            this.grid2.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            _卍grid2卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBox);
            // The selector column in grid2 asks doGetSNDisplayText for the text it displays, so
            // that method controls what the user sees in that column.
            _卍grid2卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            // The two unnamed buttons map to CheckOrigBill and doConfirm in that order, so
            // swapping their keys in the layout would swap their behavior.
            _button1.Click += new System.EventHandler(action.CheckOrigBill);
            _button2.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
