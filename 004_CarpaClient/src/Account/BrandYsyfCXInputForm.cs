using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    /// <summary>
    /// Binds the brand receivables query's condition dialog (Account/BrandYsyfCXInput.gaml) to the fields
    /// BrandYsyfCXInputAction reads, after ArApAuditAccountInputForm: its confirm button (__button1) to doConfirm.
    /// </summary>
    public class BrandYsyfCXInputForm : Form
    {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            stypePanel = GetControl<HPanel>("stypePanel");
            Button __button1 = GetControl<Button>("__button1");
            BrandYsyfCXInputAction action = (BrandYsyfCXInputAction)this.Action;
            __button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
