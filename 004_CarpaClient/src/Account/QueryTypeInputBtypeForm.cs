/*
 * Fetches a filter form's scheme panel, scheme grid and scheme buttons, start and end date
 * editors, stype panel and OK button by control name. It wires only btnOk's Click, to the action's
 * doConfirm. The other controls are stored in internal fields that code elsewhere in the assembly
 * can reach, but none of their events is subscribed here.
 */
namespace CarpaClient.Account
{
    using System;
    using Galbenia.Windows.Controls;

    public class QueryTypeInputBtypeForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit StartDate;
        internal DateEdit EndDate;
        internal HPanel stype;
        internal Button defaultScheme;
        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.StartDate = base.GetControl<DateEdit>("StartDate");
            this.EndDate = base.GetControl<DateEdit>("EndDate");
            this.stype = base.GetControl<HPanel>("stype");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            this.btnOk = base.GetControl<Button>("btnOk");
            // If Action is not a QueryTypeInputBtypeAction, this cast throws InvalidCastException.
            QueryTypeInputBtypeAction action = (QueryTypeInputBtypeAction) this.Action;
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }
    }
}
