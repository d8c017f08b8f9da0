/*
 * Collects a date range, the Branch, sKtype and sEtype selectors, a billState drop-down and a grid
 * into fields, then routes four buttons to PosPDQueryAction. __button1 runs doStat, __button2
 * Detail, __button3 CreatePDBill and __button4 BatchCreate.
 */
namespace CarpaClient.Pos {
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using System;

    public class PosPDQueryForm : Form {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sEtype;
        internal DropDownEdit billState;
        internal XWGrid grid;

        protected override void InitializeAction() {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.sEtype = base.GetControl<XWSelectorEdit>("sEtype");
            this.billState = base.GetControl<DropDownEdit>("billState");
            // The button lookups are interleaved with the grid lookup. That order does not matter
            // for the wiring, since every subscription comes after all lookups.
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            // The cast requires base.Action to be a PosPDQueryAction; any other non-null type
            // throws InvalidCastException before a handler is attached.
            PosPDQueryAction action = (PosPDQueryAction) base.Action;
            button.Click += new EventHandler(action.doStat);
            button2.Click += new EventHandler(action.Detail);
            button3.Click += new EventHandler(action.CreatePDBill);
            button4.Click += new EventHandler(action.BatchCreate);
        }
    }
}
