/*
 * Binds an input form's named controls to fields and sends its one confirm button to the paired
 * action. InitializeAction fetches each control by its string name through the base Form and keeps
 * twelve of them in internal fields. It then casts this.Action to EmployeeWldzCxInputAction so the
 * button's Click can be handed to doConfirm. None of the scheme buttons, date edits or the
 * currency drop-down gets a handler here; only __button1 is wired.
 */
namespace CarpaClient.Account
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using Galbenia.Windows.Controls;
    using CarpaClient.Utils;
using Button = Galbenia.Windows.Controls.Button;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using Label = Galbenia.Windows.Controls.Label;

    public class EmployeeWldzCxInputForm : Form
    {
        /// <summary>
        /// These fields stay null until InitializeAction assigns them, so any code that reads them
        /// must run after it.
        /// </summary>
        internal Label repLabel;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel showYear;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal VPanel stypePanel;
        internal DropDownEdit accurrency;
        internal Button defaultScheme;
        
        /// <summary>
        /// The debugger treats this routine as non-user code, so Just My Code stepping passes over
        /// the lookups and wiring.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.repLabel = base.GetControl<Label>("repLabel");
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.showYear = base.GetControl<HPanel>("showYear");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.stypePanel = base.GetControl<VPanel>("stypePanel");
            this.accurrency = base.GetControl<DropDownEdit>("accurrency");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            // __button1 is held only in a local because it is needed just long enough to attach
            // its Click handler.
            Button __button1 = base.GetControl<Button>("__button1");
            // The cast throws InvalidCastException if the form's Action is of any other type.
            EmployeeWldzCxInputAction action = ((EmployeeWldzCxInputAction)(this.Action));
            __button1.Click += action.doConfirm;
        }
    }
}
