#region File metadata

// Generated from: PullSignalInputForm
// Namespace:      CarpaClient.Stock
// File name:      PullSignalInputForm.cs

#endregion

namespace CarpaClient.Stock
{
    using System;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// Class PullSignalInputForm.
    /// </summary>
    public class PullSignalInputForm : Form
    {
        /// <summary>
        /// The scheme panel, grid and scheme buttons have no handlers attached in this form.
        /// </summary>
        internal VPanel schemePanel;

        internal DataGrid SchemeGrid;

        internal Button saveAsScheme;

        internal Button delectScheme;

        internal SpeedButton showScheme;

        /// <summary>
        /// The date range, etype and billstate are looked up here with no events wired.
        /// </summary>
        internal DateEdit startdate;

        internal DateEdit enddate;

        internal HPanel stypePanel;

        internal XWSelectorEdit etype;

        /// <summary>
        /// billstate is a CheckBoxList with no Change handler, unlike the billState drop-down in
        /// PosAllotApplyBillQueryForm.
        /// </summary>
        internal CheckBoxList billstate;

        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each string must match a control name in the form layout.
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.etype = base.GetControl<XWSelectorEdit>("etype");
            this.billstate = base.GetControl<CheckBoxList>("billstate");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");

            // Control click handlers
            // Carpa.Windows.Controls.Button
            Button _button1 = base.GetControl<Button>("__button1");

            // Actions
            PullSignalInputAction _action1 = ((PullSignalInputAction)(this.Action));

            // The cast above throws InvalidCastException if Action is not a PullSignalInputAction.
            // The unnamed button's click, routed to doConfirm, is the only event wired in this
            // form.
            _button1.Click += new EventHandler(_action1.doConfirm);
        }
    }
}
