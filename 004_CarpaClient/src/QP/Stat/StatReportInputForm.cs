/*
 * Prepares a report input form: sixteen controls are stored in fields, among them a scheme panel
 * and grid, four scheme buttons, a selector, three date edits, a drop-down and three HPanels named
 * showYear, showDay and showMonth. A StatReportInputAction then receives the two events wired
 * here.
 */
namespace CarpaClient.QP.Stat
{
    using Galbenia.Windows.Controls;
    using System.IO.IsolatedStorage;
    using System.Windows.Browser;
    using CarpaClient.QP.Stat;
    using CarpaClient.Utils;
    using System;

    public class StatReportInputForm : Form
    {
        internal Label repLabel;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeselect;
        internal HPanel showYear;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel showDay;
        internal DateEdit singledate;
        internal HPanel showMonth;
        internal DropDownEdit DataList;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.repLabel = base.GetControl<Label>("repLabel");
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            // SchemeGrid is a plain DataGrid rather than an XWGrid, and no row events are attached
            // to it in this method.
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            // saveAsScheme, delectScheme, showScheme and defaultScheme are fetched into fields,
            // but nothing in this method subscribes to their events.
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stypeselect = base.GetControl<XWSelectorEdit>("stypeselect");
            this.showYear = base.GetControl<HPanel>("showYear");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.showDay = base.GetControl<HPanel>("showDay");
            this.singledate = base.GetControl<DateEdit>("singledate");
            this.showMonth = base.GetControl<HPanel>("showMonth");
            this.DataList = base.GetControl<DropDownEdit>("DataList");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            Button __button1 = base.GetControl<Button>("__button1");
            StatReportInputAction action = (StatReportInputAction)this.Action;
            // Changing stypeselect calls doMonthProcChange; it is the one Change subscription in
            // the form, made after all sixteen fields are assigned.
            this.stypeselect.Change += new System.EventHandler(action.doMonthProcChange);
            // __button1's Click goes to doConfirm; the button is held only in this local.
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
