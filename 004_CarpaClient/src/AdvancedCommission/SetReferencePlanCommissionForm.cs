/*
 * Binds the list form's grid, print controls and bill buttons by name. Every grid and button event
 * is then routed to a method on the form's SetReferencePlanCommissionAction. Two buttons are
 * looked up only into locals, in between the named ones, and are reached only through their
 * handlers. The labels, print button and spacer are stored but not wired.
 */
#pragma warning disable 109 //去除因为automation带来的warning
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.AdvancedCommission 
{
public class SetReferencePlanCommissionForm : Galbenia.Windows.Controls.Form
{
	internal Label startdate;
	internal Label enddate;
	internal XWGrid grid;
	internal XWPrintButton btnPrint;
	internal HSpacer printPannel;
	internal Button addbill;
	internal Button Copyaddbill;
	internal Button editbill;
	internal Button delbill;
	internal Button ReceiptAudi;
	internal Button NoReceiptAudit;
	internal Button btnDisable;
	internal Button btnEnable;
	[System.Diagnostics.DebuggerNonUserCode]
	protected override void InitializeAction() {
		startdate = GetControl<Label>("startdate");
		enddate = GetControl<Label>("enddate");
		grid = GetControl<XWGrid>("grid");
		btnPrint = GetControl<XWPrintButton>("btnPrint");
		printPannel = GetControl<HSpacer>("printPannel");
		// The lookup order interleaves locals with fields. Since GetControl finds controls by
		// name, this order does not affect which control each field gets.
		Button __button1 = GetControl<Button>("__button1");
		addbill = GetControl<Button>("addbill");
		Copyaddbill = GetControl<Button>("Copyaddbill");
		Button __button2 = GetControl<Button>("__button2");
		editbill = GetControl<Button>("editbill");
		delbill = GetControl<Button>("delbill");
		ReceiptAudi = GetControl<Button>("ReceiptAudi");
		NoReceiptAudit = GetControl<Button>("NoReceiptAudit");
		btnDisable = GetControl<Button>("btnDisable");
		btnEnable = GetControl<Button>("btnEnable");
		//wire action
		SetReferencePlanCommissionAction action = (SetReferencePlanCommissionAction)(this.Action);
		grid.RowDoubleClick += new EventHandler(action.doShowBill);
		// RowMouseEnter passes DataGridRowMouseEnterEventArgs, so doMouseEnter must accept that
		// argument type. Plain EventHandler cannot be used for this event.
		grid.RowMouseEnter += new EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doMouseEnter);
		__button1.Click += new EventHandler(action.doInput);
		addbill.Click += new EventHandler(action.doAddBill);
		Copyaddbill.Click += new EventHandler(action.doCopyAddBill);
		// __button2 and a grid double-click both call doShowBill. The two ways of opening a bill
		// therefore always behave alike, apart from what the handler reads from the sender.
		__button2.Click += new EventHandler(action.doShowBill);
		editbill.Click += new EventHandler(action.doEditBill);
		delbill.Click += new EventHandler(action.doDelBill);
		ReceiptAudi.Click += new EventHandler(action.doReceiptAudit);
		NoReceiptAudit.Click += new EventHandler(action.doNoReceiptAudit);
		btnDisable.Click += new EventHandler(action.doDisable);
		btnEnable.Click += new EventHandler(action.doEnable);
	}
	public SetReferencePlanCommissionForm() {
	}
}
}
