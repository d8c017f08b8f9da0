/*
 * Disables warning CS0109 for the file. Looks up the query form's controls by name through
 * GetControl, keeps the named ones in internal fields, and attaches the unnamed button's Click to
 * doConfirm on the form's ArApAuditAccountInputAction. The scheme, date, selector, currency and
 * invoice controls get no handlers here. Code that reads them has to run after InitializeAction
 * has filled the fields.
 */
#pragma warning disable 109 //去除因为automation带来的warning
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account 
{
public class ArApAuditAccountInputForm : Galbenia.Windows.Controls.Form
{
	internal VPanel schemePanel;
	internal DataGrid SchemeGrid;
	internal Button saveAsScheme;
	internal Button delectScheme;
	internal SpeedButton showScheme;
	internal DateEdit startdate;
	internal DateEdit enddate;
	internal HPanel stypePanel;
	internal XWSelectorEdit stypeFullName;
	internal HPanel CPanel;
	internal DropDownEdit accurrency;
	internal HPanel Invoice;
	internal CheckBox queryinvoice;
	internal Button defaultScheme;
	/// <summary>
	/// The debugger steps over this method. Every control is looked up before any event is wired,
	/// so each handler is attached to a control already in hand.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode]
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
		CPanel = GetControl<HPanel>("CPanel");
		accurrency = GetControl<DropDownEdit>("accurrency");
		this.Invoice = GetControl<HPanel>("Invoice");
		queryinvoice = GetControl<CheckBox>("queryinvoice");
		defaultScheme = GetControl<Button>("defaultScheme");
		// __button1 lives only in a local, so after this method the class can reach it only
		// through its Click subscription.
		Button __button1 = GetControl<Button>("__button1");
		//wire action
		ArApAuditAccountInputAction action = (ArApAuditAccountInputAction)(this.Action);
		// This line depends on the cast just above it. If Action is some other type, an
		// InvalidCastException is thrown and no handler is attached.
		__button1.Click += new EventHandler(action.doConfirm);
	}
	public ArApAuditAccountInputForm() {
	}
}
}
