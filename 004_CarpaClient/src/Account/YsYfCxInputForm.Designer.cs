using System;
using Galbenia.Windows.Controls;
using System.Windows;
using System.ComponentModel;

namespace CarpaClient.Account
{
	public class YsYfCxInputForm : Galbenia.Windows.Controls.Form
	{
		#region Windows Form Designer generated code

		#region InitializeComponent
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal Galbenia.Windows.Controls.CheckBox ShowZero;
		internal Galbenia.Windows.Controls.CheckBox ShowBtypeZero;
		internal Galbenia.Windows.Controls.Button defaultScheme;
        [System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			stypePanel = GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			stypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			ShowZero = GetControl<Galbenia.Windows.Controls.CheckBox>("ShowZero");
			ShowBtypeZero = GetControl<Galbenia.Windows.Controls.CheckBox>("ShowBtypeZero");
			defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			Button __button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");

			YsYfCxInputAction action = (YsYfCxInputAction)Action;
			
			__button1.Click += action.doConfirm;
		}
		#endregion
		#endregion
	}
}
