/*
 * Connects a query form to its PtypeQrySendDetailAction. InitializeAction looks up the date
 * editors, selectors, drop-downs, check box and grid by name, keeps them in internal properties,
 * and wires the single button's click to doStat. The grid is a DressGrid, the one type here that
 * comes from CarpaClient.Controls, which is why that namespace is imported.
 */
namespace CarpaClient.PH
{
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public class PtypeQrySendDetailForm : Form
    {
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.Branch2 = base.GetControl<XWSelectorEdit>("Branch2");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.sCtype = base.GetControl<XWSelectorEdit>("sCtype");
            this.sWtype = base.GetControl<XWSelectorEdit>("sWtype");
            this.sVtype = base.GetControl<XWSelectorEdit>("sVtype");
            this.drftState = base.GetControl<DropDownEdit>("drftState");
            this.Opid1 = base.GetControl<DropDownEdit>("Opid1");
            this.Opid3 = base.GetControl<DropDownEdit>("Opid3");
            this.IncludeDP = base.GetControl<CheckBox>("IncludeDP");
            // This button is not stored, and its Click is the only event hooked in this form, so
            // doStat is the one handler the form attaches.
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<DressGrid>("grid");
            // Another action type makes this cast throw before doStat is attached.
            PtypeQrySendDetailAction owner = (PtypeQrySendDetailAction) base.Action;
            button.Click += new EventHandler(owner.doStat);
        }

        internal DateEdit startdate { get; set; }
        internal DateEdit enddate { get; set; }
        internal XWSelectorEdit Branch { get; set; }
        internal XWSelectorEdit Branch2 { get; set; }
        internal XWSelectorEdit sPtype { get; set; }
        internal XWSelectorEdit sCtype { get; set; }
        internal XWSelectorEdit sWtype { get; set; }
        internal XWSelectorEdit sVtype { get; set; }
        internal DropDownEdit drftState { get; set; }
        internal DropDownEdit Opid1 { get; set; }
        internal DropDownEdit Opid3 { get; set; }
        internal CheckBox IncludeDP { get; set; }
        internal DressGrid grid { get; set; }
    }
}
