/*
 * Binds the condition inputs of an outgoing bill dialog: a scheme panel with its grid and buttons,
 * a date range, a panel, and two selectors. Only the unnamed button is wired, to
 * OtherOutBillConditionAction.doConfirm. The scheme buttons, showScheme and defaultScheme get no
 * handler in this method.
 */
namespace CarpaClient.OtherInOutBill {
    using System;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// OtherOutBillConditionForm
    /// </summary>	
    public class OtherOutBillConditionForm : Form {
        /// <summary>
        /// These fields match those of the picking KPI input form, except that btypeFullName takes
        /// the place of billTypeName.
        /// </summary>
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit btypeFullName;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.stypePanel = this.GetControl<HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
            this.btypeFullName = this.GetControl<XWSelectorEdit>("btypeFullName");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            Button button1 = this.GetControl<Button>("__button1");
            OtherOutBillConditionAction action = (OtherOutBillConditionAction)this.Action;
            // Unlike the similar KPI form, no Loaded handler is attached here; the confirm click
            // is the only subscription.
            button1.Click += new EventHandler(action.doConfirm);
        }
    }
    
}
