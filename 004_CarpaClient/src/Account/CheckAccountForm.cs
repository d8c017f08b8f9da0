/*
 * Resolves the scheme panel, grid, scheme buttons and the type and account selectors into internal
 * fields, then connects only the OK button's Click to CheckAccountAction.doConfirm. The other
 * buttons, the grid and the selectors get no handlers here; they are only exposed as fields for
 * other code.
 */
using System.Windows.Markup;
using Galbenia.Windows.Controls;
using System;
using System.Windows;

namespace CarpaClient.Account
{
    public class CheckAccountForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit AtypeId;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<VPanel>("schemePanel");

            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.stypePanel = this.GetControl<HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
            this.AtypeId = this.GetControl<XWSelectorEdit>("AtypeId");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            // The OK button stays a local because nothing beyond its Click subscription uses it.
            OkButton __okButton1 = this.GetControl<OkButton>("__okButton1");
            // All fields are already assigned when this cast runs, so an Action of another type
            // fails here, before any handler is attached.
            CheckAccountAction formAction = (CheckAccountAction)this.Action;
            __okButton1.Click += formAction.doConfirm;
        }
    }
}
