#region File metadata

// Generated from: PosAllotApplyBillQueryForm
// Namespace:      CarpaClient.Stock
// File name:      PosAllotApplyBillQueryForm.cs

#endregion

namespace CarpaClient.Stock
{
    using System;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// Class PosAllotApplyBillQueryForm.
    /// </summary>
    public class PosAllotApplyBillQueryForm : Form
    {
        /// <summary>
        /// The scheme panel, scheme grid and the save, delete and show scheme buttons get no
        /// handlers in this form.
        /// </summary>
        internal VPanel schemePanel;

        internal DataGrid SchemeGrid;

        internal Button saveAsScheme;

        internal Button delectScheme;

        internal SpeedButton showScheme;

        /// <summary>
        /// The date range and the three selectors have no handlers attached here.
        /// </summary>
        internal DateEdit startdate;

        internal DateEdit enddate;

        internal HPanel stypePanel;

        internal XWSelectorEdit etype;

        internal XWSelectorEdit Dtype;

        internal XWSelectorEdit ptypecategory;

        /// <summary>
        /// billState is the only control in this form with a Change handler.
        /// </summary>
        internal DropDownEdit billState;

        /// <summary>
        /// The checkboxes psd, thd and ysd have no handlers attached here.
        /// </summary>
        internal CheckBox psd;

        internal CheckBox thd;

        internal CheckBox ysd;

        /// <summary>
        /// defaultScheme is looked up, but no Click handler is attached to it in this method.
        /// </summary>
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each string must match a control name in the form layout. Each lookup result is
            // stored in the matching field.
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.etype = base.GetControl<XWSelectorEdit>("etype");
            this.Dtype = base.GetControl<XWSelectorEdit>("Dtype");
            this.ptypecategory = base.GetControl<XWSelectorEdit>("ptypecategory");
            this.billState = base.GetControl<DropDownEdit>("billState");
            this.psd = base.GetControl<CheckBox>("psd");
            this.thd = base.GetControl<CheckBox>("thd");
            this.ysd = base.GetControl<CheckBox>("ysd");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");

            // Control click handlers
            // Carpa.Windows.Controls.Button
            Button _button1 = base.GetControl<Button>("__button1");

            // Actions
            PosAllotApplyBillQueryAction _action1 = ((PosAllotApplyBillQueryAction)(this.Action));

            // The cast above throws InvalidCastException if Action is not a
            // PosAllotApplyBillQueryAction. The fields are filled before this line because
            // billState is reached through its field.
            this.billState.Change += new EventHandler(_action1.DoChange);
            _button1.Click += new EventHandler(_action1.doConfirm);
        }
    }
}
