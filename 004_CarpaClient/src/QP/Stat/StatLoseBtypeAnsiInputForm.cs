/*
 * Fetches the scheme panel, scheme grid and scheme buttons by name into fields, then wires only
 * the unnamed button to StatLoseBtypeAnsiInputAction.doConfirm. saveAsScheme, delectScheme,
 * showScheme and defaultScheme get no handler in this class. Their internal fields give other code
 * in the assembly typed access to them.
 */
using Carpa.Silverlight.Framework;
using CarpaClient.QP.Stat;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Stat
{
	public class StatLoseBtypeAnsiInputForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.Button defaultScheme;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

			// The explicit cast throws InvalidCastException when Action is not a
			// StatLoseBtypeAnsiInputAction, so the click below is never wired in that case.
			StatLoseBtypeAnsiInputAction action = ((StatLoseBtypeAnsiInputAction)(this.Action));
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
