/*
 * Resolves the scheme controls, stypeFullName and the drop-downs Currency and Currency1 by name,
 * and wires a single unnamed button's Click to doConfirm on PtypeMulInfoConditionAction.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Base;

namespace CarpaClient.Base
{
    public class PtypeMulInfoConditionForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        /// <summary>
        /// Currency and Currency1 are separate DropDownEdit fields with no handlers here, so a
        /// change to either raises nothing into the action from this method.
        /// </summary>
        internal DropDownEdit Currency;
        internal DropDownEdit Currency1;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            this.Currency = base.GetControl<DropDownEdit>("Currency");
            this.Currency1 = base.GetControl<DropDownEdit>("Currency1");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            // The confirm button is kept only as a local, so the form exposes no field for it;
            // doConfirm is its sole subscriber set up here.
            Button __button1 = base.GetControl<Button>("__button1");
            PtypeMulInfoConditionAction action = (PtypeMulInfoConditionAction) base.Action;
            __button1.Click += action.doConfirm;
        }
    }
}
