/*
 * Fetches the report form's labels, RFGrid, print button and ReportAction by name into fields. It
 * then routes btnQuery to doQuery and the unnamed __button1 to doJsGc, both on the form's
 * NotCompeletJsArApAction.
 */
#pragma warning disable 109 //去除因为automation带来的warning
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account 
{
public class NotCompeletJsArApForm : Galbenia.Windows.Controls.Form
{
	internal Label startdate;
	internal Label enddate;
	internal Label cfullname;
	internal CarpaClient.Controls.RFGrid grid;
	internal XWPrintButton btnPrint;
	internal ReportAction report;
	internal Button btnQuery;
	[System.Diagnostics.DebuggerNonUserCode]
	protected override void InitializeAction() {
		startdate = GetControl<Label>("startdate");
		enddate = GetControl<Label>("enddate");
		cfullname = GetControl<Label>("cfullname");
		grid = GetControl<CarpaClient.Controls.RFGrid>("grid");
		btnPrint = GetControl<XWPrintButton>("btnPrint");
		report = GetControl<ReportAction>("report");
		btnQuery = GetControl<Button>("btnQuery");
		Button __button1 = GetControl<Button>("__button1");
		//wire action
		NotCompeletJsArApAction action = (NotCompeletJsArApAction)(this.Action);
		btnQuery.Click += new EventHandler(action.doQuery);
		// __button1 stays in a local, so this subscription is its only link to the form once
		// InitializeAction returns.
		__button1.Click += new EventHandler(action.doJsGc);
	}
	public NotCompeletJsArApForm() {
	}
}
}
