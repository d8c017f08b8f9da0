/*
 * Binds a query-type chooser with a scheme panel, scheme grid, scheme buttons and four radio
 * buttons, and wires only btnOk, to SaleOrderQueryTypeAction.doConfirm. The scheme and radio
 * controls are stored in internal fields, where the action and other code in the assembly can
 * reach them, but they get no handlers in this method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
    public class SaleOrderQueryTypeForm : Form {
        
        internal global::Galbenia.Windows.Controls.VPanel schemePanel;

        internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;

        internal global::Galbenia.Windows.Controls.Button saveAsScheme;

        internal global::Galbenia.Windows.Controls.Button delectScheme;

        internal global::Galbenia.Windows.Controls.SpeedButton showScheme;

        internal global::Galbenia.Windows.Controls.RadioButton rad1;

        internal global::Galbenia.Windows.Controls.RadioButton rad2;

        internal global::Galbenia.Windows.Controls.RadioButton rad3;

        internal global::Galbenia.Windows.Controls.RadioButton rad4;
        
        internal global::Galbenia.Windows.Controls.Button defaultScheme;

        internal global::Galbenia.Windows.Controls.Button btnOk;

        /// <summary>
        /// Every field must be assigned before btnOk.Click is subscribed, since a null btnOk would
        /// throw NullReferenceException at that line.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.schemePanel = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.rad1 = this.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rad1");
            this.rad2 = this.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rad2");
            this.rad3 = this.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rad3");
            this.rad4 = this.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rad4");
            this.defaultScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
            // The cast throws InvalidCastException unless Action is a SaleOrderQueryTypeAction,
            // which stops setup before the OK button is wired.
            CarpaClient.Sale.SaleOrderQueryTypeAction action = ((CarpaClient.Sale.SaleOrderQueryTypeAction)(this.Action));
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
