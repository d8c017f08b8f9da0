/*
 * Wires a year-end mode dialog with a title label and two radio choices to YearEndModeAction. The
 * first unnamed button calls confirm and the second calls DoExplain; the radio buttons get no
 * handlers here and are exposed only as fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class YearEndModeForm : Form {
        
        internal global::Galbenia.Windows.Controls.Label lblTitle;
        
        internal global::Galbenia.Windows.Controls.RadioButton dobill;
        
        internal global::Galbenia.Windows.Controls.RadioButton dobalance;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.lblTitle = this.GetControl<global::Galbenia.Windows.Controls.Label>("lblTitle");
            this.dobill = this.GetControl<global::Galbenia.Windows.Controls.RadioButton>("dobill");
            this.dobalance = this.GetControl<global::Galbenia.Windows.Controls.RadioButton>("dobalance");
            global::Galbenia.Windows.Controls.Button _button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            global::Galbenia.Windows.Controls.Button _button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            // The cast throws InvalidCastException if Action is another type, before either button
            // is wired.
            CarpaClient.Service.YearEndModeAction action = ((CarpaClient.Service.YearEndModeAction)(this.Action));
            _button1.Click += new System.EventHandler(action.confirm);
            _button2.Click += new System.EventHandler(action.DoExplain);
        }
    }
}
