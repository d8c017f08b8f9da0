/*
 * Looks up fifteen named controls and stores each in a typed field. It also fetches one more
 * button under "__button1", keeps it only in a local, and makes its Click run doConfirm on the
 * form's InOutStockTotalInputAction. The steps run in a fixed order: first the lookups, then the
 * cast of this.Action, then the single subscription. No other event is hooked here.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Diagnostics;

namespace CarpaClient.Repair
{
	public class InOutStockTotalInputForm : Form
	{
		/// <summary>
		/// InitializeAction fills each field from the control found by a string equal to the
		/// field's name. The lookup uses only that string, so renaming a field alone still gets the
		/// same control.
		/// </summary>
		internal Galbenia.Windows.Controls.CheckBox chk;
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit endTime;
		internal Galbenia.Windows.Controls.HPanel stypePanl;
		internal Galbenia.Windows.Controls.XWSelectorEdit pfullname;
		internal Galbenia.Windows.Controls.XWSelectorEdit kfullname;
		internal Galbenia.Windows.Controls.XWSelectorEdit efullname;
		internal Galbenia.Windows.Controls.RadioButton jt;
		internal Galbenia.Windows.Controls.RadioButton dl;
		internal Galbenia.Windows.Controls.Button defaultScheme;

		/// <summary>
		/// DebuggerNonUserCode marks the method as non-user code, so a debugger running with Just
		/// My Code steps over it.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.chk = this.GetControl<Galbenia.Windows.Controls.CheckBox>("chk");
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.endTime = this.GetControl<Galbenia.Windows.Controls.DateEdit>("endTime");
			this.stypePanl = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanl");
			this.pfullname = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("pfullname");
			this.kfullname = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("kfullname");
			this.efullname = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("efullname");
			this.jt = this.GetControl<Galbenia.Windows.Controls.RadioButton>("jt");
			this.dl = this.GetControl<Galbenia.Windows.Controls.RadioButton>("dl");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			// This button lives only in a local, so the Click subscription below is the one place
			// it is wired.
			Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			// If the form's Action is of another type, this explicit cast throws
			// InvalidCastException, and the method stops before doConfirm is attached.
			InOutStockTotalInputAction action = (InOutStockTotalInputAction)this.Action;

			button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
