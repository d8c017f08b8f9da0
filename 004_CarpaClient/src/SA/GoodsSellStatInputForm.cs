/*
 * Fetches an input form's controls by name into internal fields: a scheme panel and grid, scheme
 * buttons, a year-scheme selector, start and end dates, several selector edits, check boxes and a
 * mode radio list. It then casts the form's action to GoodsSellStatInputAction and subscribes just
 * two events: the year-scheme selector's change and an unnamed confirm button's click. The other
 * controls are only exposed here, with no handlers of their own.
 */
namespace CarpaClient.SA
{
    using Galbenia.Windows.Controls;
    using System;

    public class GoodsSellStatInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit BeyondYearScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit ptypeFullname;
        internal XWSelectorEdit dealbtype;
        internal XWSelectorEdit btypeFullname;
        internal XWSelectorEdit ktypeFullname;
        internal CheckBox cxShowway;
        internal RadioButtonList cxMode;
        internal CheckBox showZero;
        internal Button defaultScheme;

        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.BeyondYearScheme = base.GetControl<XWSelectorEdit>("BeyondYearScheme");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            this.ptypeFullname = base.GetControl<XWSelectorEdit>("ptypeFullname");
            this.dealbtype = base.GetControl<XWSelectorEdit>("dealbtype");
            this.btypeFullname = base.GetControl<XWSelectorEdit>("btypeFullname");
            this.ktypeFullname = base.GetControl<XWSelectorEdit>("ktypeFullname");
            this.cxShowway = base.GetControl<CheckBox>("cxShowway");
            this.cxMode = base.GetControl<RadioButtonList>("cxMode");
            this.showZero = base.GetControl<CheckBox>("showZero");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            // The control named __button1 is kept in a local rather than a field, so this class
            // holds no reference to it once the method returns; only the Click subscription below
            // ties it to the action.
            Button confirmButton = base.GetControl<Button>("__button1");
            // Both subscriptions below depend on this cast; if Action is not a
            // GoodsSellStatInputAction, the cast throws InvalidCastException before any handler is
            // attached.
            GoodsSellStatInputAction action = (GoodsSellStatInputAction) base.Action;
            this.BeyondYearScheme.Change += new EventHandler(action.doChange);
            confirmButton.Click += new EventHandler(action.doConfirm);
        }
    }
}
