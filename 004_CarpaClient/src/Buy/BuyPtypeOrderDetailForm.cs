/*
 * Wires a filter-and-grid screen with two date ranges, drop-down and selector filters, a
 * display-mode radio list, a totals checkbox and a DressGrid. InitializeAction resolves each
 * control by name and then hands change, click and data-bind events to BuyPtypeOrderDetailAction.
 * Two buttons with generated names are held only in locals, so after setup they are reachable only
 * through their handlers.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Buy
{
    public class BuyPtypeOrderDetailForm : Form
    {
        internal DateEdit startdate;

        internal DateEdit enddate;

        internal DateEdit jhstartdate;

        internal DateEdit jhenddate;

        internal DropDownEdit Opid2;

        internal XWSelectorEdit Branch;

        internal XWSelectorEdit sPtype;

        internal XWSelectorEdit sBtype;

        internal XWSelectorEdit sKtype;

        internal CheckBox DressGridShowTotal;

        internal XWSelectorEdit Employee;

        internal DropDownEdit Filter;

        internal XWSelectorEdit sOParenttype;

        internal XWSelectorEdit sOChildtype;

        internal RadioButtonList rblDisplayMode;

        internal CarpaClient.Controls.DressGrid grid;

        /// <summary>
        /// Controls are fetched before any event is subscribed, so each field is set when += runs
        /// on it. Subscribing on a field that was still null would throw NullReferenceException.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.jhstartdate = base.GetControl<DateEdit>("jhstartdate");
            this.jhenddate = base.GetControl<DateEdit>("jhenddate");
            this.Opid2 = base.GetControl<DropDownEdit>("Opid2");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.DressGridShowTotal = base.GetControl<CheckBox>("DressGridShowTotal");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Filter = base.GetControl<DropDownEdit>("Filter");
            this.sOParenttype = base.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = base.GetControl<XWSelectorEdit>("sOChildtype");
            this.rblDisplayMode = base.GetControl<RadioButtonList>("rblDisplayMode");
            // __button1 lives in a local rather than a field, so other code reaches it only
            // through its Click handler doStat.
            Button button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<CarpaClient.Controls.DressGrid>("grid");
            Button button2 = base.GetControl<Button>("__button2");
            BuyPtypeOrderDetailAction action = (BuyPtypeOrderDetailAction)base.Action;
            // The checkbox and the radio list react on Change, not Click, so their handlers fire
            // whenever the value changes.
            this.DressGridShowTotal.Change += new EventHandler(action.DoDressGridShowTotal);
            this.rblDisplayMode.Change += new EventHandler(action.DoChangeDisplayMode);
            button1.Click += new EventHandler(action.doStat);
            // doBeforeDataBind is tied to the grid's BeforeDataBind event, so it is raised around
            // the grid's own data binding rather than by a user action.
            this.grid.BeforeDataBind += new EventHandler(action.doBeforeDataBind);
            button2.Click += new EventHandler(action.ShowBtypeOrder);
        }
    }
}
