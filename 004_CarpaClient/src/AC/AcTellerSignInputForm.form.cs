/*
 * Looks up every control of the form by its string name and stores most of them in internal
 * fields, then subscribes AcTellerSignInputAction handlers to the change and click events of five
 * controls. The lookups come before the subscriptions because each subscription reads a field that
 * must already hold a control. The remaining fields, such as the scheme controls, dropFrom,
 * dropTo, startDate, endDate, txtFrom, txtSummary and injournal, get no handler here.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.AC;

namespace CarpaClient.AC
{
    public class AcTellerSignInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeid;
        internal DropDownEdit Fyear;
        internal RadioButton SelectPeriod;
        internal DropDownEdit dropFrom;
        internal DropDownEdit dropTo;
        internal RadioButton SelectDate;
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal NumberEdit txtFrom;
        internal TextEdit txtSummary;
        internal DropDownEdit injournal;
        internal Button defaultScheme;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method rather than into it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stypeid = base.GetControl<XWSelectorEdit>("stypeid");
            this.Fyear = base.GetControl<DropDownEdit>("Fyear");
            this.SelectPeriod = base.GetControl<RadioButton>("SelectPeriod");
            this.dropFrom = base.GetControl<DropDownEdit>("dropFrom");
            this.dropTo = base.GetControl<DropDownEdit>("dropTo");
            this.SelectDate = base.GetControl<RadioButton>("SelectDate");
            this.startDate = base.GetControl<DateEdit>("startDate");
            this.endDate = base.GetControl<DateEdit>("endDate");
            this.txtFrom = base.GetControl<NumberEdit>("txtFrom");
            this.txtSummary = base.GetControl<TextEdit>("txtSummary");
            this.injournal = base.GetControl<DropDownEdit>("injournal");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            // __button1 is kept only in a local, so the form holds no field for it and its Click
            // subscription is its only link to the action.
            Button __button1 = base.GetControl<Button>("__button1");
            // The explicit cast throws InvalidCastException if base.Action is of another type, so
            // this form only works paired with an AcTellerSignInputAction.
            AcTellerSignInputAction action = (AcTellerSignInputAction) base.Action;
            this.stypeid.Change += action.doStypeChange;
            this.Fyear.Change += action.doFyearChange;
            this.SelectPeriod.Click += action.PeriodCheck;
            this.SelectDate.Click += action.DateCheck;
            __button1.Click += action.doConfirm;
        }
    }
}
