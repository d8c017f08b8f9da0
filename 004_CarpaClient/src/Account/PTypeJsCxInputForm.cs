/*
 * Holds references to the controls of a query-input form: hidden fields, a scheme panel with its
 * grid and buttons, date range editors, a selector, a currency drop-down and the confirm button.
 * Only the confirm button gets a handler here. The scheme buttons, date editors and other inputs
 * are fetched and stored in internal fields, but this method wires none of their events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Account
{
    // 表单类：PTypeJsCxInput
	public class PTypeJsCxInputForm : Form
	{
        /// <summary>
        /// These two hidden fields hold values that have no visible editor; this class only assigns
        /// them.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField ntype;

        internal global::Galbenia.Windows.Controls.HiddenField btypeall;

        internal global::Galbenia.Windows.Controls.Label repLabel;

        internal global::Galbenia.Windows.Controls.VPanel schemePanel;

        internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;

        internal global::Galbenia.Windows.Controls.Button saveAsScheme;

        internal global::Galbenia.Windows.Controls.Button delectScheme;

        internal global::Galbenia.Windows.Controls.SpeedButton showScheme;

        internal global::Galbenia.Windows.Controls.DateEdit startdate;

        internal global::Galbenia.Windows.Controls.DateEdit enddate;

        internal global::Galbenia.Windows.Controls.HPanel stypePanel;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit ptypename;

        internal global::Galbenia.Windows.Controls.DropDownEdit accurrency;

        internal global::Galbenia.Windows.Controls.Button defaultScheme;

        internal global::Galbenia.Windows.Controls.Button btnOk;

        /// <summary>
        /// Each lookup passes the same string as the field name, so renaming a field does not
        /// change which control it binds to; the string itself must match the control's name on the
        /// form.
        /// </summary>
        protected override void InitializeAction()
        {
			this.ntype = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("ntype");
			this.btypeall = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("btypeall");
			this.repLabel = this.GetControl<global::Galbenia.Windows.Controls.Label>("repLabel");
			this.schemePanel = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.startdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
			this.stypePanel = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.ptypename = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ptypename");
			this.accurrency = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("accurrency");
			this.defaultScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
			this.btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
            // Only the confirm click is routed to the action; the save-as, delete, show and
            // default scheme buttons get no Click handler in this method.
            PTypeJsCxInputAction action = (PTypeJsCxInputAction)this.Action;
            this.btnOk.Click += action.doConfirm;
        }
	}
}
