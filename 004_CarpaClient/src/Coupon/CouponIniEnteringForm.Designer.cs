using System;
using System.Windows;
using System.Diagnostics;
using Galbenia.Windows.Controls;

namespace CarpaClient.Coupon {
	public class CouponIniEnteringForm : Form {
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal XWSelectorEdit CouponName;
		internal HPanel stypePanel;
		internal XWSelectorEdit stypeFullName;
		internal HPanel ktypePanel;
		internal XWSelectorEdit ktypeFullName;
		internal Button defaultScheme;
	
		[DebuggerNonUserCode()]
		protected override void InitializeAction() {
 			schemePanel = GetControl<VPanel>("schemePanel");
			SchemeGrid = GetControl<DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Button>("saveAsScheme");
			delectScheme = GetControl<Button>("delectScheme");
			showScheme = GetControl<SpeedButton>("showScheme");
			CouponName = GetControl<XWSelectorEdit>("CouponName");
			stypePanel = GetControl<HPanel>("stypePanel");
			stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
			ktypePanel = GetControl<HPanel>("ktypePanel");
			ktypeFullName = GetControl<XWSelectorEdit>("ktypeFullName");
			defaultScheme = GetControl<Button>("defaultScheme");
			Button __button1 = GetControl<Button>("__button1");
			CouponIniEnteringAction action = (CouponIniEnteringAction)Action;
			__button1.Click += new System.EventHandler(action.doConfirm);

		}
	}
}
