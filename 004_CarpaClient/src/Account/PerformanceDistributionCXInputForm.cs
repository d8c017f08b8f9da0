/*
 * Fetches the controls of a query input form by name into internal fields, then attaches one
 * handler: the confirm button's click goes to PerformanceDistributionCXInputAction.doConfirm. The
 * scheme panel, scheme grid and scheme buttons, the date range, the selector edit, the check box
 * and the default scheme button are only looked up, and none of them gets a handler in this
 * method. Every lookup runs before the cast of Action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Account
{
	public class PerformanceDistributionCXInputForm : Galbenia.Windows.Controls.Form
	{
        /// <summary>
        /// Internal access lets any code in the same assembly reach these controls. Each field
        /// stays null until InitializeAction assigns it.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.CheckBox IsNotDisplayZero;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.IsNotDisplayZero = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IsNotDisplayZero");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The confirm button is fetched under its generated name and kept as a local, because
            // it is used only to attach the click handler.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // Throws InvalidCastException if Action is another type. The fields above are already
            // assigned by then.
            PerformanceDistributionCXInputAction action = (PerformanceDistributionCXInputAction)Action;
            button1.Click += new EventHandler(action.doConfirm);
        }
	}
}
