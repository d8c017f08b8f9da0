/*
 * Binds the controls of this input form by name and hooks up its one confirm button.
 * InitializeAction fetches each named control into an internal field, casts the form's Action to
 * CentChangeInputAction, and attaches that action's doConfirm to the unnamed first button, so the
 * action class holds the behavior and this form only does the wiring.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Repair
{
    public class CentChangeInputForm : Form {

        internal global::Galbenia.Windows.Controls.VPanel schemePanel;

        internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;

        internal global::Galbenia.Windows.Controls.Button saveAsScheme;

        internal global::Galbenia.Windows.Controls.Button delectScheme;

        internal global::Galbenia.Windows.Controls.SpeedButton showScheme;

        internal global::Galbenia.Windows.Controls.HPanel stypePanel;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;

        internal global::Galbenia.Windows.Controls.Button defaultScheme;

        /// <summary>
        /// Runs during form setup, and DebuggerNonUserCode makes debuggers step over it. Every name
        /// string passed to GetControl must match the name the control was registered under,
        /// character for character.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.schemePanel = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.stypePanel = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.defaultScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
            // The first button gets no field and lives only in a local, because it is needed just
            // long enough to attach its Click handler.
            global::Galbenia.Windows.Controls.Button _button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException if Action is any other type, so this form only
            // works when paired with CentChangeInputAction.
            CarpaClient.QP.Repair.CentChangeInputAction action = ((CarpaClient.QP.Repair.CentChangeInputAction)(this.Action));
            _button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
