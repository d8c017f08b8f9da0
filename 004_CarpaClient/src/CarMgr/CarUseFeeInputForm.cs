/*
 * Binds a form holding a scheme panel, a date range and a plate number selector, and connects two
 * events to a CarUseFeeInputAction. Pressing Enter in the plate number selector runs doSearch, and
 * clicking __button1 runs doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.CarMgr
{
	public class CarUseFeeInputForm : Form
	{
		internal VPanel  schemePanel;
		internal DataGrid  SchemeGrid;
		internal Button  saveAsScheme;
		internal Button  delectScheme;
		internal SpeedButton  showScheme;
		/// <summary>
		/// The start and end date edits are stored but get no handlers in this method.
		/// </summary>
		internal DateEdit  startdate;
		internal DateEdit  enddate;
		internal HPanel  stypePanel;
		internal XWSelectorEdit  edPlatenumber;
		internal Button  defaultScheme;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.schemePanel = this.GetControl<VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Button>("delectScheme");
			this.showScheme = this.GetControl<SpeedButton>("showScheme");
			this.startdate = this.GetControl<DateEdit>("startdate");
			this.enddate = this.GetControl<DateEdit>("enddate");
			this.stypePanel = this.GetControl<HPanel>("stypePanel");
			this.edPlatenumber = this.GetControl<XWSelectorEdit>("edPlatenumber");
			this.defaultScheme = this.GetControl<Button>("defaultScheme");
			// Kept as a local rather than a field because its only use is the doConfirm
			// subscription below.
			Button  button1 = this.GetControl<Button>("__button1");

			CarUseFeeInputAction act = (CarUseFeeInputAction)this.Action;
			this.edPlatenumber.EnterPress		+= act.doSearch;
			button1.Click				+= act.doConfirm;
		}

	}

}
