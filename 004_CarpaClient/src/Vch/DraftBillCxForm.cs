/*
 * Connects a draft-bill list form to DraftBillCxAction. All controls are fetched by name before
 * any subscription. Then form loading, the select-all box, grid binding and row events, the
 * multi-select column and the buttons are routed to the action. The select column and six buttons
 * are held only in locals, so outside this method they are reached only through their
 * subscriptions.
 */
#pragma warning disable 108, 114
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using Widgets = Galbenia.Windows.Controls;
#nullable disable
namespace CarpaClient.Vch;

public class DraftBillCxForm : Form
{
	internal HiddenField xgtrcg;

	internal HiddenField myid;

	internal CheckBox selall;

	internal RFGrid grid;

	internal HSpacer printPannel;

	internal Button btnCopyBill;

	internal Button btnPass;

	internal Button btnImportBill;

	internal Button btnDelBill;

	internal Button btnReverseAudit;

	internal Button btnPrintAll;

	[DebuggerNonUserCode]
	protected override void InitializeAction()
	{
		xgtrcg = GetControl<HiddenField>("xgtrcg");
		myid = GetControl<HiddenField>("myid");
		selall = GetControl<CheckBox>("selall");
		grid = GetControl<RFGrid>("grid");
		// The select column belongs to grid but is fetched by its own control name; its Change
		// goes to doChange, apart from selall's doSelAll.
		MultiSelectColumn selectColumn = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
		printPannel = GetControl<HSpacer>("printPannel");
		Button inputButton = GetControl<Button>("__button1");
		Button sortButton = GetControl<Button>("__button2");
		Button queryCheckeButton = GetControl<Button>("__button3");
		Button filterAuditButton = GetControl<Button>("__button4");
		Button auditHistoryButton = GetControl<Button>("__button5");
		btnCopyBill = GetControl<Button>("btnCopyBill");
		Button openBillButton = GetControl<Button>("__button6");
		btnPass = GetControl<Button>("btnPass");
		btnImportBill = GetControl<Button>("btnImportBill");
		btnDelBill = GetControl<Button>("btnDelBill");
		btnReverseAudit = GetControl<Button>("btnReverseAudit");
		btnPrintAll = GetControl<Button>("btnPrintAll");
		DraftBillCxAction draftBillCxAction = (DraftBillCxAction)base.Action;
		base.Loading += draftBillCxAction.doFormLoading;
		selall.Change += draftBillCxAction.doSelAll;
		grid.RowDoubleClick += draftBillCxAction.doBillDouble;
		// grid has two binding handlers: doBindHistoryData on BeforeDataBind and doAfterDataBind
		// on AfterDataBind.
		grid.BeforeDataBind += draftBillCxAction.doBindHistoryData;
		grid.AfterDataBind += draftBillCxAction.doAfterDataBind;
		selectColumn.Change += draftBillCxAction.doChange;
		inputButton.Click += draftBillCxAction.doInput;
		sortButton.Click += draftBillCxAction.doSort;
		queryCheckeButton.Click += draftBillCxAction.doQueryChecke;
		filterAuditButton.Click += draftBillCxAction.doFilterAudit;
		auditHistoryButton.Click += draftBillCxAction.doShowAuditHistory;
		btnCopyBill.Click += draftBillCxAction.doCopyBill;
		// openBillButton reuses doBillDouble, so that handler runs both from a button Click and
		// from a grid RowDoubleClick and must cope with either sender.
		openBillButton.Click += draftBillCxAction.doBillDouble;
		btnPass.Click += draftBillCxAction.doBatchPass;
		btnImportBill.Click += draftBillCxAction.doImportBill;
		btnDelBill.Click += draftBillCxAction.doBatDelDraft;
		btnReverseAudit.Click += draftBillCxAction.doReverseAudit;
		btnPrintAll.Click += draftBillCxAction.doPrintAll11;
	}
}
