/*
 * Gives a statistics input form typed access to its controls: a hidden ntype value, the scheme
 * panel with its grid and buttons, start and end year and month drop-downs grouped in HPanels, and
 * an SType selector inside Hstype. Only one event is wired: the unnamed button calls
 * StatSaleInfoFxInputAction.doConfirm. Every other field is only assigned here. Because the fields
 * are internal, other code in the same assembly can read them.
 */
using Carpa.Silverlight.Framework;
using CarpaClient.QP.Stat;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Stat
{
	public class StatSaleInfoFxInputForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// A hidden field carries a value on the form without displaying it.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField ntype;
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		/// <summary>
		/// Each period is a container panel plus separate year and month drop-downs, so one
		/// boundary of the range is two selections, not a single date value.
		/// </summary>
		internal Galbenia.Windows.Controls.HPanel startTime;
		internal Galbenia.Windows.Controls.DropDownEdit startYear;
		internal Galbenia.Windows.Controls.DropDownEdit startMonth;
		internal Galbenia.Windows.Controls.HPanel endTime;
		internal Galbenia.Windows.Controls.DropDownEdit endYear;
		internal Galbenia.Windows.Controls.DropDownEdit endMonth;
		internal Galbenia.Windows.Controls.HPanel Hstype;
		internal Galbenia.Windows.Controls.XWSelectorEdit SType;
		internal Galbenia.Windows.Controls.Button defaultScheme;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.ntype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ntype");
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.startTime = this.GetControl<Galbenia.Windows.Controls.HPanel>("startTime");
			this.startYear = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("startYear");
			this.startMonth = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("startMonth");
			this.endTime = this.GetControl<Galbenia.Windows.Controls.HPanel>("endTime");
			this.endYear = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("endYear");
			this.endMonth = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("endMonth");
			this.Hstype = this.GetControl<Galbenia.Windows.Controls.HPanel>("Hstype");
			this.SType = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("SType");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			// Kept as a local rather than a field, so the click subscription below is its only use
			// in this class.
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

			// The cast throws InvalidCastException if Action is another type, which leaves the
			// confirm click unwired.
			StatSaleInfoFxInputAction action = ((StatSaleInfoFxInputAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
