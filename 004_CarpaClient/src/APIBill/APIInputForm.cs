/*
 * Looks up a filter form's controls by name and stores them in typed fields: a scheme grid with
 * its buttons, a date range, text filters and a bill-state check-box list. It then routes the
 * confirm button to the form's action object. The action is read from this.Action inside
 * InitializeAction, so it must be set before that method runs.
 */
namespace CarpaClient.APIBill
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class APIInputForm : Form
	{
		/// <summary>
		/// Each field keeps its default null until InitializeAction assigns it from the control
		/// whose name matches the string given to GetControl. Renaming a control therefore means
		/// changing that string too.
		/// </summary>
		internal Galbenia.Windows.Controls.Label titleLb;
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.HPanel timePanel;
		internal Galbenia.Windows.Controls.DateEdit startTime;
		internal Galbenia.Windows.Controls.DateEdit endTime;
		internal Galbenia.Windows.Controls.TextEdit appid;
		internal Galbenia.Windows.Controls.TextEdit CompanyName;
		internal Galbenia.Windows.Controls.TextEdit ContactName;
		internal Galbenia.Windows.Controls.TextEdit ContactNum;
		internal Galbenia.Windows.Controls.CheckBoxList BillState;
		internal Galbenia.Windows.Controls.Button defaultScheme;
		internal Galbenia.Windows.Controls.Button btnOk;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.titleLb = base.GetControl<Galbenia.Windows.Controls.Label>("titleLb");
			this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.timePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("timePanel");
			this.startTime = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startTime");
			this.endTime = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endTime");
			this.appid = base.GetControl<Galbenia.Windows.Controls.TextEdit>("appid");
			this.CompanyName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("CompanyName");
			this.ContactName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ContactName");
			this.ContactNum = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ContactNum");
			this.BillState = base.GetControl<Galbenia.Windows.Controls.CheckBoxList>("BillState");
			this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			// The cast throws InvalidCastException when the form's Action is of any other type, so
			// this form works only with an APIInputAction.
			APIInputAction action = ((APIInputAction)(this.Action));
			// btnOk is the one control this method subscribes to; a click runs doConfirm on the
			// action.
			this.btnOk.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
