/*
 * Fetches the coupon consumption report's scheme, date, unit, stock, coupon-type and bill-type
 * controls by name and stores them in internal fields. It then attaches handlers from a
 * CouponConsumeReportAction. Only the bill-type selector and one unnamed button get handlers in
 * this method. The scheme buttons, date edits and check boxes are only stored.
 */
namespace CarpaClient.Coupon
{
	using System;
	using System.Windows;
	using Galbenia.Windows.Controls;
	
	public class CouponConsumeReportForm : Form
	{
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal DateEdit startdate;
		internal DateEdit enddate;
		internal HPanel stypePanel;
		internal XWSelectorEdit consumeunit;
		internal XWSelectorEdit consumestock;
		internal CheckBox Coupondjq;
		internal CheckBox Couponzkq;
		internal CheckBox Coupondhq;
		internal SelectorEdit sbillType;
		internal Button defaultScheme;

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
			this.consumeunit = this.GetControl<XWSelectorEdit>("consumeunit");
			this.consumestock = this.GetControl<XWSelectorEdit>("consumestock");
			this.Coupondjq = this.GetControl<CheckBox>("Coupondjq");
			this.Couponzkq = this.GetControl<CheckBox>("Couponzkq");
			this.Coupondhq = this.GetControl<CheckBox>("Coupondhq");
			this.sbillType = this.GetControl<SelectorEdit>("sbillType");
			this.defaultScheme = this.GetControl<Button>("defaultScheme");
			// __button1 stays a local rather than a field because it is only needed to attach
			// doConfirm below.
			Button __button1 = this.GetControl<Button>("__button1");

            CouponConsumeReportAction action = (CouponConsumeReportAction)this.Action;
			// The same selector sends its button click and its SelectorSelected event to two
			// different handlers, so these two ways of using it are handled separately.
			this.sbillType.ButtonClick += action.doBillSelect;
			this.sbillType.SelectorSelected += action.doBillSelectSelected;
			__button1.Click += action.doConfirm;
		}
	}
}
