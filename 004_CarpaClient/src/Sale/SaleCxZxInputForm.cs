/*
 * Binds a sale input form's scheme controls, plus an stypeFullName selector inside stypePanel, to
 * fields. It then attaches the only handler: the unnamed button calls
 * SaleCxZxInputAction.doConfirm. The scheme buttons and defaultScheme get no handler in this class
 * and are reachable only through their internal fields.
 */
using Carpa.Silverlight.Framework;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
	public class SaleCxZxInputForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		/// <summary>
		/// The wrapping panel and the selector are separate fields, so code can reach the container
		/// and the input on their own.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal Galbenia.Windows.Controls.Button defaultScheme;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

			// The cast throws InvalidCastException for any other action type, before the click is
			// wired.
			SaleCxZxInputAction action = ((SaleCxZxInputAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
