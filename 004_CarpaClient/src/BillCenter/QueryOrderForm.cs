namespace CarpaClient.BillCenter
{
    using CarpaClient.Controls;
    using Carpa.Collections;
    using System;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Interop;

    public class QueryOrderForm : Form
    {
        /// <summary>
        /// startdate/enddate and Jstartdate/Jenddate are two independent date pairs, each bound by
        /// its own name.
        /// </summary>
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal DateEdit Jstartdate;
        internal DateEdit Jenddate;
        internal CheckBox inflag;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Employee;
        /// <summary>
        /// The two check boxes, inflag and ShowCompleted, get no click handlers here. They only
        /// hold state.
        /// </summary>
        internal CheckBox ShowCompleted;
        internal XWSelectorEdit sVtype;
        internal DropDownEdit Filter;
        internal DropDownEdit DataType;
        internal TextEdit edtSummary;
        internal TextEdit edtMemo;
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.Jstartdate = base.GetControl<DateEdit>("Jstartdate");
            this.Jenddate = base.GetControl<DateEdit>("Jenddate");
            this.inflag = base.GetControl<CheckBox>("inflag");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.ShowCompleted = base.GetControl<CheckBox>("ShowCompleted");
            this.sVtype = base.GetControl<XWSelectorEdit>("sVtype");
            this.Filter = base.GetControl<DropDownEdit>("Filter");
            this.DataType = base.GetControl<DropDownEdit>("DataType");
            this.edtSummary = base.GetControl<TextEdit>("edtSummary");
            this.edtMemo = base.GetControl<TextEdit>("edtMemo");
            // The buttons are found by generated name, so which handler a button runs depends on
            // its name and not on its place in the layout.
            Button button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            Button button5 = base.GetControl<Button>("__button5");
            Button button6 = base.GetControl<Button>("__button6");
            Button button7 = base.GetControl<Button>("__button7");
            Button button8 = base.GetControl<Button>("__button8");
            Button button9 = base.GetControl<Button>("__button9");
            Button button10 = base.GetControl<Button>("__button10");
            // The cast throws InvalidCastException if Action is not a QueryOrderAction, and every
            // subscription below depends on it.
            QueryOrderAction action = (QueryOrderAction)this.Action;
            button1.Click += new EventHandler(action.ShowData);
            // Shared with button4 below. The grid must already be assigned, because this line
            // dereferences it.
            this.grid.RowDoubleClick += new EventHandler(action.EditOrder);
            this.grid.BeforeDataBind += new EventHandler(action.OnBeforeDataBind);
            button2.Click += new EventHandler(action.NewOrder);
            button3.Click += new EventHandler(action.ShowBill);
            button4.Click += new EventHandler(action.EditOrder);
            button5.Click += new EventHandler(action.DeleteOrder);
            button6.Click += new EventHandler(action.CopyBill);
            button7.Click += new EventHandler(action.BillChange);
            button8.Click += new EventHandler(action.MergeBill);
            button9.Click += new EventHandler(action.CompleteBill);
            // The last of the ten buttons opens ShowDetail, which matches the detail button on the
            // bill-total form.
            button10.Click += new EventHandler(action.ShowDetail);
        }

        public QueryOrderForm()
        {
        }
    }
}
