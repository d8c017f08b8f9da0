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
    using System.Windows.Markup;
    using System.Windows.Resources;

    public class QueryOrderBillTotalForm : Form
    {
        /// <summary>
        /// Two separate date pairs are bound, startdate/enddate and Tostartdate/Toenddate, each
        /// under its own name.
        /// </summary>
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal DateEdit Tostartdate;
        internal DateEdit Toenddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit mVtype;
        /// <summary>
        /// Filter is a drop-down edit, unlike the selector fields around it, and no handler is
        /// attached to it here.
        /// </summary>
        internal DropDownEdit Filter;
        internal XWSelectorEdit sOParenttype;
        internal XWSelectorEdit sOChildtype;
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.Tostartdate = base.GetControl<DateEdit>("Tostartdate");
            this.Toenddate = base.GetControl<DateEdit>("Toenddate");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.mVtype = base.GetControl<XWSelectorEdit>("mVtype");
            this.Filter = base.GetControl<DropDownEdit>("Filter");
            this.sOParenttype = base.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<XWSelectorEdit>("sOChildtype");
            Button button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            // The cast throws InvalidCastException if the form's Action is of any other type.
            QueryOrderBillTotalAction action = (QueryOrderBillTotalAction)this.Action;
            button1.Click += new EventHandler(action.ShowData);
            // This subscription dereferences grid, which is why the grid lookup comes earlier in
            // this method.
            this.grid.BeforeDataBind += new EventHandler(action.doBeforeDataBind);
            button2.Click += new EventHandler(action.ShowList);
            button3.Click += new EventHandler(action.ShowDetail);
        }

        public QueryOrderBillTotalForm()
        {
        }
    }
}
