using System;
using System.Windows;
using System.Diagnostics;
using Galbenia.Windows.Controls;

namespace CarpaClient.Coupon {
	public class CouponbillReportForm : Form {
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal DateEdit startdate;
		internal DateEdit enddate;
		internal HPanel PanalStype;
		internal XWSelectorEdit Subsite;
		internal XWSelectorEdit dealbtype;
		internal XWSelectorEdit btype;
		internal XWSelectorEdit etype;
		internal DropDownEdit billState;
		internal CheckBox rk;
		internal CheckBox ck;
		internal CheckBox db;
		internal CheckBox yh;
		internal Button defaultScheme;
		internal Button btnOk;
	
		[DebuggerNonUserCode()]
		protected override void InitializeAction() {
 			schemePanel = GetControl<VPanel>("schemePanel");
			SchemeGrid = GetControl<DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Button>("saveAsScheme");
			delectScheme = GetControl<Button>("delectScheme");
			showScheme = GetControl<SpeedButton>("showScheme");
			startdate = GetControl<DateEdit>("startdate");
			enddate = GetControl<DateEdit>("enddate");
			PanalStype = GetControl<HPanel>("PanalStype");
			Subsite = GetControl<XWSelectorEdit>("Subsite");
			dealbtype = GetControl<XWSelectorEdit>("dealbtype");
			btype = GetControl<XWSelectorEdit>("btype");
			etype = GetControl<XWSelectorEdit>("etype");
			billState = GetControl<DropDownEdit>("billState");
			rk = GetControl<CheckBox>("rk");
			ck = GetControl<CheckBox>("ck");
			db = GetControl<CheckBox>("db");
			yh = GetControl<CheckBox>("yh");
			defaultScheme = GetControl<Button>("defaultScheme");
			btnOk = GetControl<Button>("btnOk");
			CouponbillReportAction action = (CouponbillReportAction)Action;
			btnOk.Click += new System.EventHandler(action.doConfirm);

		}
	}
}
