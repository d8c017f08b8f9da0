/*
 * Sets up a query form whose date range, order-state drop-down, three selectors and hidden btypeid
 * are stored in fields, and wires the form's load, two unnamed buttons and grid row events to a
 * StatVkInfoAction.
 */
namespace CarpaClient.QP.Stat
{
    using Galbenia.Windows.Controls;
    using System.IO.IsolatedStorage;
    using System.Windows.Browser;
    using CarpaClient.QP.Stat;
    using CarpaClient.Utils;
    using System;

    public class StatVkInfoForm : Form
    {
        internal HiddenField btypeid;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal DropDownEdit orderState;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit ptypeFullName;
        internal XWSelectorEdit btypeFullName;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // btypeid is a HiddenField, so it holds a value without showing it; it is fetched
            // first, but no event is attached to it here.
            this.btypeid = base.GetControl<HiddenField>("btypeid");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.orderState = base.GetControl<DropDownEdit>("orderState");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            this.ptypeFullName = base.GetControl<XWSelectorEdit>("ptypeFullName");
            this.btypeFullName = base.GetControl<XWSelectorEdit>("btypeFullName");
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button __button2 = base.GetControl<Button>("__button2");
            StatVkInfoAction action = (StatVkInfoAction)this.Action;
            // doFormLoaded is bound to the form's own Loaded event, reached through base, rather
            // than to one of its controls.
            base.Loaded += new System.EventHandler(action.doFormLoaded);
            __button1.Click += new System.EventHandler(action.doQuery);
            // __button2 and a row double-click both call doShowBill, so the handler gets either
            // the grid or a button as sender.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button2.Click += new System.EventHandler(action.doShowBill);
        }
    }
}
