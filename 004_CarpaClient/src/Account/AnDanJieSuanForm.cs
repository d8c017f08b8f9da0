/*
 * Connects a form's named controls to its AnDanJieSuanAction. InitializeAction looks up each
 * control by name and keeps the date, selector, panel, check box and grid controls in internal
 * properties. It then routes button clicks and grid events to the action's methods. The properties
 * stay null until InitializeAction has run.
 */
namespace CarpaClient.Account
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public class AnDanJieSuanForm : Form
    {
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.sVtype = base.GetControl<XWSelectorEdit>("sVtype");
            this.BranchGroup = base.GetControl<HPanel>("BranchGroup");
            this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.DisplayUnfinished = base.GetControl<CheckBox>("DisplayUnfinished");
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button button2 = base.GetControl<Button>("__button2");
            // The cast throws if the form's Action is of another type, and it runs before any
            // handler is attached.
            AnDanJieSuanAction owner = (AnDanJieSuanAction) base.Action;
            button.Click += new EventHandler(owner.ShowData);
            // ShowBill also handles the click of the second button below, so a row double-click
            // and that click run the same method.
            this.grid.RowDoubleClick += new EventHandler(owner.ShowBill);
            // doBeforeDataBind is the only handler tied to the grid's data binding here.
            this.grid.BeforeDataBind += new EventHandler(owner.doBeforeDataBind);
            button2.Click += new EventHandler(owner.ShowBill);
        }

        internal DateEdit startdate { get; set; }
        internal DateEdit enddate { get; set; }
        internal XWSelectorEdit sVtype { get; set; }
        internal HPanel BranchGroup { get; set; }
        internal XWSelectorEdit sBtype { get; set; }
        internal XWSelectorEdit Employee { get; set; }
        internal CheckBox DisplayUnfinished { get; set; }
        internal XWGrid grid { get; set; }
    }
}
