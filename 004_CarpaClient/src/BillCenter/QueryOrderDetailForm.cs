/*
 * Binds the order-detail query form's named controls to typed fields and routes three events to a
 * QueryOrderDetailAction. InitializeAction looks up each control by name, casts the form's Action
 * to QueryOrderDetailAction, and then attaches three handlers. The unnamed query button's click
 * goes to ShowData, a grid row double-click goes to EditOrder, and the grid's BeforeDataBind goes
 * to OnBeforeDataBind. Every field stays null until InitializeAction has run. The strings passed
 * to GetControl are the lookup keys, so renaming a control on the form means changing its string
 * here too.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.BillCenter {
    public class QueryOrderDetailForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.DateEdit Jstartdate;
        internal Galbenia.Windows.Controls.DateEdit Jenddate;
        internal Galbenia.Windows.Controls.CheckBox inflag;
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.CheckBox ShowCompleted;
        internal Galbenia.Windows.Controls.XWSelectorEdit sVtype;
        internal Galbenia.Windows.Controls.DropDownEdit Filter;
        internal Galbenia.Windows.Controls.DropDownEdit DataType;
        internal Galbenia.Windows.Controls.TextEdit edtSummary;
        internal Galbenia.Windows.Controls.TextEdit edtMemo;
        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method, so stepping from a click
        /// lands in the action's handler rather than in this wiring.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            Jstartdate = GetControl<Galbenia.Windows.Controls.DateEdit>("Jstartdate");
            Jenddate = GetControl<Galbenia.Windows.Controls.DateEdit>("Jenddate");
            inflag = GetControl<Galbenia.Windows.Controls.CheckBox>("inflag");
            Branch = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            sKtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            sBtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            Employee = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            ShowCompleted = GetControl<Galbenia.Windows.Controls.CheckBox>("ShowCompleted");
            sVtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sVtype");
            Filter = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
            DataType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("DataType");
            edtSummary = GetControl<Galbenia.Windows.Controls.TextEdit>("edtSummary");
            edtMemo = GetControl<Galbenia.Windows.Controls.TextEdit>("edtMemo");
            // The query button is kept only in this local, so other members of the class have no
            // field for it and must look it up by name again if they need it.
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // This is an explicit cast: if Action is not a QueryOrderDetailAction it throws
            // InvalidCastException before any handler is attached.
            QueryOrderDetailAction action = (QueryOrderDetailAction)Action;
            // Each += adds one more subscription, so running this method twice would make a single
            // click run ShowData twice.
            button1.Click += action.ShowData;
            // Both grid events and the button go to the same action instance, so any state that
            // action keeps is shared by querying, editing and binding.
            grid.RowDoubleClick += action.EditOrder;
            grid.BeforeDataBind += action.OnBeforeDataBind;
        }

        public QueryOrderDetailForm() {
        }
    }
}
