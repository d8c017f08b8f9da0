/*
 * Binds an analysis input form: the scheme panel, scheme grid and scheme buttons, two selector
 * edits named stypeFullName and ptypeFullName, and one unnamed button. Only that button gets a
 * handler, SingleProductAnalyseInputAction.doConfirm. The other controls are stored in internal
 * fields for use elsewhere in the assembly.
 */
using Carpa.Silverlight.Framework;


using CarpaClient.Stat;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
	public class SingleProductAnalyseInputForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		/// <summary>
		/// No HPanel wrapper is looked up for these two selectors, unlike stypeFullName on
		/// SaleCxZxInputForm.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
		internal Galbenia.Windows.Controls.Button defaultScheme;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			this.ptypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

			// The cast throws InvalidCastException for any other action type.
			SingleProductAnalyseInputAction action = ((SingleProductAnalyseInputAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
