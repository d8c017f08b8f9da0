/*
 * Looks up the scheme panel, grid and buttons, the Stype selector and btnOk by name, and wires
 * only btnOk's Click, to doConfirm on AssetBusinessTypeConditionAction.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Base;

namespace CarpaClient.Base
{
    public class AssetBusinessTypeConditionForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit Stype;
        internal Button defaultScheme;
        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // saveAsScheme, delectScheme, showScheme and defaultScheme are stored in fields but
            // get no handler here, so nothing in this method reacts to them.
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.Stype = base.GetControl<XWSelectorEdit>("Stype");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            this.btnOk = base.GetControl<Button>("btnOk");
            // The cast fails with InvalidCastException unless base.Action is an
            // AssetBusinessTypeConditionAction.
            AssetBusinessTypeConditionAction action = (AssetBusinessTypeConditionAction) base.Action;
            this.btnOk.Click += action.doConfirm;
        }
    }
}
