/*
 * Fetches a condition form's scheme panel, scheme grid, scheme buttons, a panel with its
 * XWSelectorEdit and a default-scheme button by name into fields. Only the unnamed __button1 is
 * wired, and it calls doConfirm on the form's VipIniCzInputAction.
 */
using CarpaClient.Nvip;
namespace SelneFen.Nvip
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class VipIniCzInputForm : Form
    {

        internal VPanel schemePanel;

        internal DataGrid SchemeGrid;

        internal Button saveAsScheme;

        internal Button delectScheme;

        internal SpeedButton showScheme;

        internal HPanel stypePanel;

        internal XWSelectorEdit stypeFullName;

        internal Button defaultScheme;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.schemePanel= this.GetControl<VPanel>("schemePanel");

            this.SchemeGrid= this.GetControl<DataGrid>("SchemeGrid");

            this.saveAsScheme= this.GetControl<Button>("saveAsScheme");

            this.delectScheme= this.GetControl<Button>("delectScheme");

            this.showScheme= this.GetControl<SpeedButton>("showScheme");

            this.stypePanel= this.GetControl<HPanel>("stypePanel");

            this.stypeFullName= this.GetControl<XWSelectorEdit>("stypeFullName");

            this.defaultScheme= this.GetControl<Button>("defaultScheme");
            // __button1 is a local, so this class keeps no reference to the confirm button apart
            // from the subscription.
            Button __button1 = this.GetControl<Button>("__button1");
            VipIniCzInputAction action = ((VipIniCzInputAction)(this.Action));

            // This is the only event hooked up here. The scheme buttons are stored but not
            // subscribed in this method.
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
