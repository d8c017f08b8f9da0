/*
 * Fetches a report screen's controls by their string names into typed fields and routes its three
 * buttons to the paired AllBillTotalAction. The fields are internal, so code in the same assembly
 * can reach the filters and the grid after initialization. Button clicks are the only events
 * subscribed here, so none of the date, selector or drop-down controls notifies the action when it
 * changes.
 */
namespace CarpaClient.BillCenter {
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using System;

    public class AllBillTotalForm : Form {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Branch1;
        internal XWSelectorEdit sKtype1;
        internal DropDownEdit phid;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit Branch2;
        internal XWSelectorEdit sKtype2;
        internal DropDownEdit price;
        internal XWGrid grid;

        /// <summary>
        /// Every lookup runs before any subscription. The handlers come from base.Action cast to
        /// AllBillTotalAction, so a form given any other non-null action type throws
        /// InvalidCastException before a handler is attached.
        /// </summary>
        protected override void InitializeAction() {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.Branch1 = base.GetControl<XWSelectorEdit>("Branch1");
            this.sKtype1 = base.GetControl<XWSelectorEdit>("sKtype1");
            this.phid = base.GetControl<DropDownEdit>("phid");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.Branch2 = base.GetControl<XWSelectorEdit>("Branch2");
            this.sKtype2 = base.GetControl<XWSelectorEdit>("sKtype2");
            this.price = base.GetControl<DropDownEdit>("price");
            // The buttons are locals, not fields: nothing refers to them once their Click handlers
            // are attached.
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            AllBillTotalAction action = (AllBillTotalAction) base.Action;
            // By the handlers they are bound to, __button1 shows the data, __button2 the list and
            // __button3 the detail.
            button.Click += new EventHandler(action.ShowData);
            button2.Click += new EventHandler(action.ShowList);
            button3.Click += new EventHandler(action.ShowDetail);
        }
    }
}
