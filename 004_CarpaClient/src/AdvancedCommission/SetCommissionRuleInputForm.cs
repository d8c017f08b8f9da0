/*
 * Prepares the commission rule input form. It looks up a scheme panel, its grid, four scheme
 * buttons and an OK button by name. Only the OK button is wired, and its click goes to
 * SetCommissionRuleInputAction.doConfirm.
 */
using System;

namespace CarpaClient.AdvancedCommission
{
    public class SetCommissionRuleInputForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        /// <summary>
        /// showScheme is a SpeedButton rather than a Button, so its lookup uses that type argument.
        /// </summary>
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");

            // An Action of any other type makes this cast throw InvalidCastException, so the form
            // and the action class must be paired.
            SetCommissionRuleInputAction act = (SetCommissionRuleInputAction)this.Action;
            this.btnOk.Click += new EventHandler(act.doConfirm);
        }
    }
}
