/*
 * Binds the BindbtypeInputForm's scheme panel, scheme grid and scheme buttons to fields, and wires
 * only the __button1 click to BindbtypeInputAction.doConfirm.
 */
#pragma warning disable 1591

namespace CarpaClient.Belvovel {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// BindbtypeInputForm
    /// </summary>
    public class BindbtypeInputForm : Form {
        
        internal VPanel schemePanel;
        
        internal DataGrid SchemeGrid;
        
        internal Button saveAsScheme;
        
        internal Button delectScheme;
        
        internal SpeedButton showScheme;
        
        internal Button defaultScheme;
        
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            // The scheme controls are kept as fields, but this method attaches no handlers to any
            // of them.
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            // __button1 is needed only to subscribe doConfirm, so it stays a local and is not
            // stored.
            Button _button1 = this.GetControl<Button>("__button1");
            BindbtypeInputAction action = ((BindbtypeInputAction)(this.Action));
            _button1.Click += new EventHandler(action.doConfirm);
        }
    }
}

#pragma warning restore 1591
