/*
 * Prepares an input form for collecting combination sale orders. InitializeAction resolves each
 * named control into a field: a hidden field, a report label, a scheme panel with its grid and
 * buttons, start and end date editors, and six selector editors. Of all these controls, btnOk
 * alone gets a handler here, routed to doConfirm on the action taken from this.Action.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Vch.Combination
{
	public class CombinationSaleOrderCollectInputForm:Form
	{
		internal HiddenField pcid;
		internal Label lblReport;
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal DateEdit startData;
		internal DateEdit endData;
		internal HPanel stypePanel;
		internal XWSelectorEdit stype;
		internal XWSelectorEdit ptype;
		internal XWSelectorEdit btype;
		internal XWSelectorEdit etype;
		internal XWSelectorEdit ktype;
		internal XWSelectorEdit dtype;
		internal Button defaultScheme;
		internal Button btnOk;

		protected override void InitializeAction()
		{
			this.pcid = this.GetControl<HiddenField>("pcid");
			this.lblReport = this.GetControl<Label>("lblReport");
			this.schemePanel = this.GetControl<VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
			// GetControl works by name, so each string must match the control's name in the form
			// layout exactly, whatever the field itself is called.
			this.delectScheme = this.GetControl<Button>("delectScheme");
			this.showScheme = this.GetControl<SpeedButton>("showScheme");
			this.startData = this.GetControl<DateEdit>("startData");
			this.endData = this.GetControl<DateEdit>("endData");
			this.stypePanel = this.GetControl<HPanel>("stypePanel");
			this.stype = this.GetControl<XWSelectorEdit>("stype");
			this.ptype = this.GetControl<XWSelectorEdit>("ptype");
			this.btype = this.GetControl<XWSelectorEdit>("btype");
			this.etype = this.GetControl<XWSelectorEdit>("etype");
			this.ktype = this.GetControl<XWSelectorEdit>("ktype");
			this.dtype = this.GetControl<XWSelectorEdit>("dtype");
			this.defaultScheme = this.GetControl<Button>("defaultScheme");
			this.btnOk = this.GetControl<Button>("btnOk");
			// This cast ties the form to CombinationSaleOrderCollectInputAction. Any other Action
			// type throws InvalidCastException here, before btnOk is wired.
			CombinationSaleOrderCollectInputAction action = (CombinationSaleOrderCollectInputAction)this.Action;
			this.btnOk.Click += new EventHandler(action.doConfirm);
		}
	}
}
