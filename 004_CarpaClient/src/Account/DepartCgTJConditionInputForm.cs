/*
 * Connects a condition-input form's named controls to typed fields and sends its bill-type
 * selector and confirm events to the form's action object. InitializeAction first looks up each
 * control by its string id through GetControl. It then casts base.Action to
 * DepartCgTJConditionInputAction and attaches the handlers. The hookups read these fields, so the
 * lookups must run before them.
 */
namespace CarpaClient.Account
{
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;

    public class DepartCgTJConditionInputForm : Form
    {
        internal HiddenField pcid;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal HPanel stype;
        internal XWSelectorEdit selectptypecategory;
        internal XWSelectorEdit ptype;
        internal SelectorEdit billType;
        internal Label SM;
        internal Button defaultScheme;
        internal Button btnOk;

        /// <summary>
        /// Each id passed to GetControl must match the control's name in the form layout, or the
        /// field it fills cannot be used by the hookups below.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.pcid = base.GetControl<HiddenField>("pcid");
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.startDate = base.GetControl<DateEdit>("startDate");
            this.endDate = base.GetControl<DateEdit>("endDate");
            this.stype = base.GetControl<HPanel>("stype");
            this.selectptypecategory = base.GetControl<XWSelectorEdit>("selectptypecategory");
            this.ptype = base.GetControl<XWSelectorEdit>("ptype");
            this.billType = base.GetControl<SelectorEdit>("billType");
            this.SM = base.GetControl<Label>("SM");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            this.btnOk = base.GetControl<Button>("btnOk");
            // The cast throws InvalidCastException if this form is paired with another action
            // type, and then none of the handlers below are attached.
            DepartCgTJConditionInputAction action = (DepartCgTJConditionInputAction) base.Action;
            // billType gets two handlers: a plain click on its button, and the selection event,
            // which carries SelectorSelectedEventArgs to doBillSelectSelected.
            this.billType.ButtonClick += new EventHandler(action.doBillSelect);
            this.billType.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.doBillSelectSelected);
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }
    }
}
