/*
 * Wires a scheme input dialog: it stores the title label, scheme panel, scheme grid and buttons,
 * and the stype panel and selector in fields, then routes only the OK button to
 * FlHlCxInputAction.doConfirm.
 */
namespace CarpaClient.Advantage
{
	public class FlHlCxInputForm : Galbenia.Windows.Controls.Form
	{		
		#region Auto Generated Code
		internal Galbenia.Windows.Controls.Label lbltitle;
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme, delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal Galbenia.Windows.Controls.Button defaultScheme;
		protected override void InitializeAction() {
			this.lbltitle = this.GetControl<Galbenia.Windows.Controls.Label>("lbltitle");
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			// The OK button is fetched by the name __okButton1 and held only in a local, so any
			// later access has to look it up again by that name.
			Galbenia.Windows.Controls.OkButton btnOk = this.GetControl<Galbenia.Windows.Controls.OkButton>("__okButton1");
			
			FlHlCxInputAction action = (FlHlCxInputAction)this.Action;
			// The cast above throws if Action is of another type, and it does so before this
			// handler is attached.
			btnOk.Click += new System.EventHandler(action.doConfirm);
		}
		#endregion
	}
}
