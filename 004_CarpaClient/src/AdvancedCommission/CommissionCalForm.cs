/*
 * Stores the date range and the two selectors by name. The unnamed __button1 then gets doCal on
 * the form's CommissionCalAction, which must be the Action's actual type or the cast throws.
 */
#pragma warning disable 109 //去除因为automation带来的warning
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.AdvancedCommission 
{
public class CommissionCalForm : Galbenia.Windows.Controls.Form
{
	internal DateEdit startdate;
	internal DateEdit enddate;
	internal HPanel StypePanel;
	internal XWSelectorEdit Stype;
	internal XWSelectorEdit Scheme;
	[System.Diagnostics.DebuggerNonUserCode]
	protected override void InitializeAction() {
		startdate = GetControl<DateEdit>("startdate");
		enddate = GetControl<DateEdit>("enddate");
		StypePanel = GetControl<HPanel>("StypePanel");
		Stype = GetControl<XWSelectorEdit>("Stype");
		Scheme = GetControl<XWSelectorEdit>("Scheme");
		Button __button1 = GetControl<Button>("__button1");
		//wire action
		CommissionCalAction action = (CommissionCalAction)(this.Action);
		// This is the only handler attached. The date and selector fields are just stored, ready
		// for whatever doCal reads.
		__button1.Click += new EventHandler(action.doCal);
	}
	public CommissionCalForm() {
	}
}
}
