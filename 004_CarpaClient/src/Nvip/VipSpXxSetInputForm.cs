namespace CarpaClient.Nvip
{
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;

    /// <summary>
    /// Input form whose only wired handler is the unnamed confirm button.
    /// </summary>
    public class VipSpXxSetInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit ptypeFullName;
        internal Button defaultScheme;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.ptypeFullName = this.GetControl<XWSelectorEdit>("ptypeFullName");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            Button _RButton1 = this.GetControl<Button>("__button1");
            VipSpXxSetInputAction a = (VipSpXxSetInputAction)(this.Action);
            _RButton1.Click += new System.EventHandler(a.doConfirm);
        }
    }
}
