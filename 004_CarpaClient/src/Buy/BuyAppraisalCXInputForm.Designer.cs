using System;
using System.Windows;
using System.Diagnostics;
using Galbenia.Windows.Controls;

namespace CarpaClient.Buy {
	public class BuyAppraisalCXInputForm : Form {
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal DateEdit startdate;
		internal DateEdit enddate;
		internal HPanel stypePanel;
		internal XWSelectorEdit stypeFullName;
		internal RadioButtonList StatisticsType;
		internal Button defaultScheme;
	
		[DebuggerNonUserCode()]
		protected override void InitializeAction() {
 			schemePanel = GetControl<VPanel>("schemePanel");
			SchemeGrid = GetControl<DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Button>("saveAsScheme");
			delectScheme = GetControl<Button>("delectScheme");
			showScheme = GetControl<SpeedButton>("showScheme");
			startdate = GetControl<DateEdit>("startdate");
			enddate = GetControl<DateEdit>("enddate");
			stypePanel = GetControl<HPanel>("stypePanel");
			stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
			SelectorEdit __selectorEdit1 = GetControl<SelectorEdit>("__selectorEdit1");
			StatisticsType = GetControl<RadioButtonList>("StatisticsType");
			defaultScheme = GetControl<Button>("defaultScheme");
			Button __button1 = GetControl<Button>("__button1");
			BuyAppraisalCXInputAction action = (BuyAppraisalCXInputAction)Action;
			__selectorEdit1.ButtonClick += new System.EventHandler(action.doBillSelect);
			__selectorEdit1.SelectorSelected += new System.EventHandler<SelectorSelectedEventArgs>(action.doBillSelectSelected);
			__button1.Click += new System.EventHandler(action.doConfirm);

		}
	}
}
