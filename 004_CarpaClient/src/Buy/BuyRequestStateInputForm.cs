/*
 * Binds an input form for a date range and selections: a hidden field, a scheme panel with its
 * grid and buttons, two pairs of date edits and three selectors. Only one control gets a handler
 * here: the button named __button1, whose click goes to doConfirm on the
 * BuyRequestStateInputAction. The other controls, including the scheme buttons, are only stored in
 * fields.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Buy
{
	public class BuyRequestStateInputForm : Form
	{
		internal HiddenField  pcid;
		internal VPanel  schemePanel;
		internal DataGrid  SchemeGrid;
		internal Button  saveAsScheme;
		internal Button  delectScheme;
		internal SpeedButton  showScheme;
		internal DateEdit  startdate;
		internal DateEdit  enddate;
		internal DateEdit  requeststartdate;
		internal DateEdit  requestenddate;
		internal HPanel  stypePanel;
		internal XWSelectorEdit  stypeFullName;
		internal XWSelectorEdit  selectptypecategory;
		internal XWSelectorEdit  ptype;
		internal Button  defaultScheme;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.pcid = this.GetControl<HiddenField>("pcid");
			this.schemePanel = this.GetControl<VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Button>("delectScheme");
			this.showScheme = this.GetControl<SpeedButton>("showScheme");
			this.startdate = this.GetControl<DateEdit>("startdate");
			this.enddate = this.GetControl<DateEdit>("enddate");
			this.requeststartdate = this.GetControl<DateEdit>("requeststartdate");
			this.requestenddate = this.GetControl<DateEdit>("requestenddate");
			this.stypePanel = this.GetControl<HPanel>("stypePanel");
			this.stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
			this.selectptypecategory = this.GetControl<XWSelectorEdit>("selectptypecategory");
			this.ptype = this.GetControl<XWSelectorEdit>("ptype");
			this.defaultScheme = this.GetControl<Button>("defaultScheme");
			// This button is not kept in a field; after the lookup it is used once, to attach
			// doConfirm.
			Button  button1 = this.GetControl<Button>("__button1");

			// The cast throws InvalidCastException when the form's Action is not a
			// BuyRequestStateInputAction.
			BuyRequestStateInputAction act = (BuyRequestStateInputAction)this.Action;
			button1.Click				+= act.doConfirm;
		}

	}

}
